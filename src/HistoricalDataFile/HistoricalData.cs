/*
 * Defines the byte-sized enums that describe each recorded system state. It also defines
 * HistoricalData, which pairs a DeviceTable with the ordered list of StateChange rows read from
 * the history files. The public view of the rows is read-only, while internal members let
 * HistoricalDataAccess merge newly read rows and swap in a newer device table.
 */
using System.Collections.Generic;

namespace HistoricalDataFile
{
    public enum MonitoringState : byte
    {
        Monitored,
        Unmonitored,
        Off,
        Error
    }

    public enum DataSource : byte
    {
        Battery,
        PMC,
        Unknown
    }

    public enum PowerSource : byte
    {
        AC,
        DC,
        Unknown
    }

    public enum BatteryState : byte
    {
        NotPresent,
        Discharging,
        Charging,
        Charged,
        Unknown
    }

    public enum PowerPlan : byte
    {
        MaxBattery,
        MaxPerformance,
        HPOptimized,
        Other,
        Unknown
    }

    public enum Aero : byte
    {
        Unsupported,
        Enabled,
        Disabled,
        Unknown
    }

    public enum SystemState : byte
    {
        S0,
        S3,
        S4,
        S5,
        Unknown
    }

    public class HistoricalData
    {
        #region Fields
        private DeviceTable deviceTable;
        private List<StateChange> stateChangeTable;
        private CalibrationDataTable calibrationTable;
        #endregion
        #region Constructors
        public HistoricalData(DeviceTable deviceTable, List<StateChange> stateChangeTable)
        {
            this.deviceTable = deviceTable;
            this.stateChangeTable = stateChangeTable;
        }
        #endregion
        #region Public Methods
        #endregion
        #region Private Methods
        #endregion

        public DeviceTable DeviceTable
        {
            get
            {
                return deviceTable;
            }
        }

        /// <summary>
        /// AsReadOnly wraps the live list, so later internal changes show through a collection that
        /// was already returned.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<StateChange> StateChangeTable
        {
            get
            {
                return stateChangeTable.AsReadOnly();
            }
        }

        /// <summary>
        /// Used by HistoricalDataAccess.Add to drop a repeated boundary row and append newly read
        /// rows.
        /// </summary>
        internal List<StateChange> ModifiableStateChangeTable
        {
            get
            {
                return stateChangeTable;
            }
        }

        /// <summary>
        /// Replaces the table by reference, so merged data carries the device table of the newer
        /// read.
        /// </summary>
        internal void SetDeviceTable(DeviceTable deviceTable)
        {
            this.deviceTable = deviceTable;
        }
    }
}
