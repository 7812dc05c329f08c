using System;
using System.Collections.Generic;
using System.IO;

namespace HistoricalDataFile
{
    /// <summary>
    /// Device state table file. After the header it holds one record per device state: the
    /// device's row id and whether it was on.
    /// </summary>
    class DeviceStateTableFileManager : HDFileManager
    {
        #region Constructors
        public DeviceStateTableFileManager()
            : base()
        {
        }

        public DeviceStateTableFileManager(string path)
        {
            folder = path;
        }
        #endregion
        #region Overrides
        protected override string FileName
        {
            get { return "DeviceStateTable.his"; }
        }

        protected override string Signature
        {
            get { return "HPHDDEVS"; }
        }

        protected override UInt64 RecordSize
        {
            // 8 + 1 = 9 bytes per record.
            get { return sizeof(UInt64) + sizeof(bool); }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Writes the device states of one state change.
        /// </summary>
        public void WriteToFile(IEnumerable<DeviceState> deviceStatesTable)
        {
            foreach (DeviceState deviceState in deviceStatesTable)
            {
                AppendBW.Write(deviceState.DeviceRowId);
                AppendBW.Write(deviceState.State);
            }
            AppendBW.Flush();
        }

        /// <summary>
        /// Gives each state change the device states its bookkeeping fields point at.
        /// </summary>
        public void ReadFromFile(HistoricalData historicalData)
        {
            foreach (StateChange stateChange in historicalData.StateChangeTable)
            {
                List<DeviceState> deviceStatesTable = new List<DeviceState>();

                using (BinaryReader reader = OpenReaderAt(stateChange._deviceStateRowId))
                {
                    for (int row = 0; row < stateChange._deviceStateCount; ++row)
                    {
                        deviceStatesTable.Add(new DeviceState(reader.ReadUInt64(), reader.ReadBoolean()));
                    }
                }

                stateChange.SetDeviceStatesTable(deviceStatesTable);
            }
        }
        #endregion
    }
}
