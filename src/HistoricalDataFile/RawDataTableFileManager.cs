using System;
using System.Collections.Generic;
using System.IO;

namespace HistoricalDataFile
{
    /// <summary>
    /// Raw data table file. After the header it holds one record per sample: average power,
    /// charge rate and the sample time in ticks.
    /// </summary>
    class RawDataTableFileManager : HDFileManager
    {
        #region Constructors
        public RawDataTableFileManager()
            : base()
        {
        }

        public RawDataTableFileManager(string path)
        {
            folder = path;
        }
        #endregion
        #region Overrides
        protected override string FileName
        {
            get { return "RawDataTable.his"; }
        }

        protected override string Signature
        {
            get { return "HPHDRAWD"; }
        }

        protected override UInt64 RecordSize
        {
            // 4 + 4 + 8 = 16 bytes per record.
            get { return sizeof(UInt32) + sizeof(UInt32) + sizeof(long); }
        }
        #endregion
        #region Public Methods
        public void WriteToFile(IEnumerable<RawData> rawDataTable)
        {
            foreach (RawData rawData in rawDataTable)
            {
                AppendBW.Write(rawData.AveragePower);
                AppendBW.Write(rawData.ChargeRate);
                AppendBW.Write(rawData.SampleTime.Ticks);
            }
            AppendBW.Flush();
        }

        /// <summary>
        /// Gives each state change the raw rows its bookkeeping fields point at.
        /// </summary>
        public void ReadFromFile(HistoricalData historicalData)
        {
            foreach (StateChange stateChange in historicalData.StateChangeTable)
            {
                stateChange.SetRawDataTable(ReadFromFile(stateChange._rawRowId, stateChange._rawRowCount));
            }
        }

        /// <summary>
        /// Returns the last sample, or null when there is none.
        /// </summary>
        public RawData? ReadLastFromFile()
        {
            UInt64 recordCount = RecordCount;
            if (recordCount == 0)
            {
                return null;
            }
            return ReadFromFile(recordCount - 1, 1)[0];
        }
        #endregion
        #region Private Methods
        private List<RawData> ReadFromFile(UInt64 firstRow, UInt64 rowCount)
        {
            List<RawData> rawDataTable = new List<RawData>();

            using (BinaryReader reader = OpenReaderAt(firstRow))
            {
                for (UInt64 row = 0; row < rowCount; ++row)
                {
                    rawDataTable.Add(new RawData(reader.ReadUInt32(), reader.ReadUInt32(), new DateTime(reader.ReadInt64())));
                }
            }

            return rawDataTable;
        }
        #endregion
    }
}
