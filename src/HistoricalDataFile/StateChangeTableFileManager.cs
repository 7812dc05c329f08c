using System;
using System.Collections.Generic;
using System.IO;

namespace HistoricalDataFile
{
    /// <summary>
    /// State change table file. After the header it holds one record per state change: its start
    /// date in ticks, the settings, and where its device states and raw rows start in their files.
    /// A state change owns the raw rows written after it up to the next state change row.
    /// </summary>
    class StateChangeTableFileManager : HDFileManager
    {
        #region Fields
        private HistoricalDataAccess _historicalDataAccess;
        #endregion
        #region Constructors
        public StateChangeTableFileManager(HistoricalDataAccess historicalDataAccess)
            : base()
        {
            _historicalDataAccess = historicalDataAccess;
        }

        public StateChangeTableFileManager(HistoricalDataAccess historicalDataAccess, string path)
        {
            _historicalDataAccess = historicalDataAccess;
            folder = path;
        }
        #endregion
        #region Overrides
        protected override string FileName
        {
            get { return "StateChangeTable.his"; }
        }

        protected override string Signature
        {
            get { return "HPHDSTCH"; }
        }

        protected override UInt64 RecordSize
        {
            // 8 (start date) + 7 (settings) + 4 (panel power) + 1 (ALS) + 8 (raw row id)
            // + 1 (device state count) + 8 (device state row id) = 37 bytes per record.
            get { return 37; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Writes the state change and its device states, unless its state equals the last one
        /// written.
        /// </summary>
        public void WriteToFileIfDifferent(StateChange stateChange)
        {
            if (stateChange.StateEquals(ReadLastFromFile()))
            {
                return;
            }

            DeviceStateTableFileManager deviceStateTableFileManager = _historicalDataAccess.DeviceStateTableFileManager;
            stateChange._rawRowId = _historicalDataAccess.RawDataTableFileManager.RecordCount;
            stateChange._deviceStateRowId = deviceStateTableFileManager.RecordCount;
            stateChange._deviceStateCount = (byte)stateChange.DeviceStatesTable.Count;
            deviceStateTableFileManager.WriteToFile(stateChange.DeviceStatesTable);

            AppendBW.Write(stateChange.StartDate.Ticks);
            AppendBW.Write((byte)stateChange.SystemState);
            AppendBW.Write((byte)stateChange.MonitoringState);
            AppendBW.Write((byte)stateChange.DataSource);
            AppendBW.Write((byte)stateChange.PowerSource);
            AppendBW.Write((byte)stateChange.BatteryState);
            AppendBW.Write((byte)stateChange.PowerPlan);
            AppendBW.Write((byte)stateChange.Aero);
            AppendBW.Write(stateChange.PanelPower);
            AppendBW.Write(stateChange.ALS);
            AppendBW.Write(stateChange._rawRowId);
            AppendBW.Write(stateChange._deviceStateCount);
            AppendBW.Write(stateChange._deviceStateRowId);
            AppendBW.Flush();
        }

        /// <summary>
        /// The state changes whose start date lies in the range, both ends included; a null end
        /// leaves that side open. Raw rows and device states are filled in by their managers.
        /// </summary>
        public HistoricalData GetHistoricalData(DateTime? startDate, DateTime? endDate)
        {
            List<StateChange> stateChanges = ReadFromFile(0, RecordCount);
            UInt64 rawRowCount = _historicalDataAccess.RawDataTableFileManager.RecordCount;
            List<StateChange> stateChangeTable = new List<StateChange>();

            for (int i = 0; i < stateChanges.Count; ++i)
            {
                StateChange stateChange = stateChanges[i];
                UInt64 nextRawRowId = (i + 1 < stateChanges.Count) ? stateChanges[i + 1]._rawRowId : rawRowCount;
                stateChange._rawRowCount = nextRawRowId - stateChange._rawRowId;

                if ((startDate == null || stateChange.StartDate >= startDate) && (endDate == null || stateChange.StartDate <= endDate))
                {
                    stateChangeTable.Add(stateChange);
                }
            }

            return new HistoricalData(_historicalDataAccess.DeviceTableFileManager.GetDeviceTableFromFile(), stateChangeTable);
        }

        public DateTime? GetStartDate()
        {
            if (RecordCount == 0)
            {
                return null;
            }
            return ReadFromFile(0, 1)[0].StartDate;
        }

        /// <summary>
        /// Returns the last state change with its device states, or null when there is none.
        /// </summary>
        public StateChange ReadLastFromFile()
        {
            UInt64 recordCount = RecordCount;
            if (recordCount == 0)
            {
                return null;
            }

            List<StateChange> last = ReadFromFile(recordCount - 1, 1);
            _historicalDataAccess.DeviceStateTableFileManager.ReadFromFile(new HistoricalData(null, last));
            return last[0];
        }

        /// <summary>
        /// Drops the state change rows whose raw rows start, or whose device states end, past the
        /// end of their files. Row ids only grow, so the first such row and all after it go.
        /// </summary>
        public void FixMissingCollectionElements()
        {
            UInt64 rawRowCount = _historicalDataAccess.RawDataTableFileManager.RecordCount;
            UInt64 deviceStateCount = _historicalDataAccess.DeviceStateTableFileManager.RecordCount;

            int firstMissing = ReadFromFile(0, RecordCount).FindIndex(stateChange =>
                stateChange._rawRowId > rawRowCount ||
                stateChange._deviceStateRowId + stateChange._deviceStateCount > deviceStateCount);

            if (firstMissing >= 0)
            {
                using (FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    fileStream.SetLength((long)(HeaderSize + (UInt64)firstMissing * RecordSize));
                }
            }
        }
        #endregion
        #region Private Methods
        private List<StateChange> ReadFromFile(UInt64 firstRow, UInt64 rowCount)
        {
            List<StateChange> stateChanges = new List<StateChange>();

            using (BinaryReader reader = OpenReaderAt(firstRow))
            {
                for (UInt64 row = 0; row < rowCount; ++row)
                {
                    StateChange stateChange = new StateChange(new DateTime(reader.ReadInt64()), null,
                        (SystemState)reader.ReadByte(), (MonitoringState)reader.ReadByte(), (DataSource)reader.ReadByte(),
                        (PowerSource)reader.ReadByte(), (BatteryState)reader.ReadByte(), (PowerPlan)reader.ReadByte(),
                        (Aero)reader.ReadByte(), reader.ReadUInt32(), reader.ReadBoolean(), null);
                    stateChange._rawRowId = reader.ReadUInt64();
                    stateChange._deviceStateCount = reader.ReadByte();
                    stateChange._deviceStateRowId = reader.ReadUInt64();
                    stateChanges.Add(stateChange);
                }
            }

            return stateChanges;
        }
        #endregion
    }
}
