using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace HistoricalDataFile
{
    /// <summary>
    /// Device table file. After the header it holds one fixed-size record per device path, the
    /// path in UTF-16 padded with zeros; a record's position is the device's row id.
    /// </summary>
    class DeviceTableFileManager : HDFileManager
    {
        #region Constructors
        public DeviceTableFileManager()
            : base()
        {
        }

        public DeviceTableFileManager(string path)
        {
            folder = path;
        }
        #endregion
        #region Overrides
        protected override string FileName
        {
            get { return "DeviceTable.his"; }
        }

        protected override string Signature
        {
            get { return "HPHDDEVT"; }
        }

        protected override UInt64 RecordSize
        {
            // 256 UTF-16 characters.
            get { return 512; }
        }
        #endregion
        #region Public Methods
        public DeviceTable GetDeviceTableFromFile()
        {
            DeviceTable deviceTable = new DeviceTable();
            UInt64 recordCount = RecordCount;

            using (BinaryReader reader = OpenReaderAt(0))
            {
                for (UInt64 record = 0; record < recordCount; ++record)
                {
                    deviceTable.Add(Encoding.Unicode.GetString(reader.ReadBytes((int)RecordSize)).TrimEnd('\0'));
                }
            }

            return deviceTable;
        }

        /// <summary>
        /// Appends the paths not yet stored and returns the whole table. The append stream must
        /// already be open.
        /// </summary>
        public DeviceTable UpdateDeviceTable(List<string> devicePaths)
        {
            DeviceTable deviceTable = GetDeviceTableFromFile();

            foreach (string devicePath in devicePaths)
            {
                if (!deviceTable.Contains(devicePath))
                {
                    byte[] record = new byte[RecordSize];
                    byte[] path = Encoding.Unicode.GetBytes(devicePath);
                    Array.Copy(path, record, Math.Min(path.Length, record.Length));
                    AppendBW.Write(record);
                    deviceTable.Add(devicePath);
                }
            }
            AppendBW.Flush();

            return deviceTable;
        }
        #endregion
    }
}
