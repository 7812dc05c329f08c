/*
 * Represents one row of state change history. A row holds the time a system state began, the
 * settings in force (system and monitoring state, data source, power source, battery, plan, Aero,
 * panel power and ALS), the raw samples taken during it and the states of the tracked devices. The
 * constructor turns null sample or device lists into empty ones, so the read-only views never wrap
 * null. Internal setters and bookkeeping fields let the history file code attach tables and row
 * positions after construction. StateEquals tells whether two rows describe the same state,
 * regardless of time and samples.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HistoricalDataFile
{
    public class StateChange
    {
        #region Fields
        /// <summary>
        /// Held by reference, not copied: the list given to the constructor or to SetRawDataTable
        /// is the one exposed.
        /// </summary>
        private List<RawData> _rawDataTable;

        private SystemState _systemState;
        private MonitoringState _monitoringState;
        private DataSource _dataSource;
        private PowerSource _powerSource;
        private BatteryState _batteryState;
        private PowerPlan _powerPlan;
        private Aero _aero;
        private UInt32 _panelPower;
        private bool _ALS;

        private List<DeviceState> _deviceStatesTable;

        /// <summary>
        /// These fields are used solely for bookkeeping relative to the state change table write
        /// </summary>
        internal UInt64 _rawRowCount;

        internal UInt64 _rawRowId;
        /// <summary>
        /// A byte, so this count can only range from 0 to 255.
        /// </summary>
        internal byte _deviceStateCount;
        internal UInt64 _deviceStateRowId;
        /// <summary>
        /// StateEquals ignores this value; HistoricalDataAccess uses it to choose read ranges and
        /// to spot a repeated row when merging.
        /// </summary>
        private DateTime _startDate;
        #endregion

        #region Properties

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
        }

        /// <summary>
        /// Each call wraps whichever list is current, so a view taken before SetRawDataTable keeps
        /// showing the old list.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<RawData> RawDataTable
        {
            get
            {
                return _rawDataTable.AsReadOnly();
            }
        }

        public SystemState SystemState
        {
            get
            {
                return _systemState;
            }
        }

        public MonitoringState MonitoringState
        {
            get
            {
                return _monitoringState;
            }
        }

        public DataSource DataSource
        {
            get
            {
                return _dataSource;
            }
        }

        public PowerSource PowerSource
        {
            get
            {
                return _powerSource;
            }
        }

        public BatteryState BatteryState
        {
            get
            {
                return _batteryState;
            }
        }

        public PowerPlan PowerPlan
        {
            get
            {
                return _powerPlan;
            }
        }

        public Aero Aero
        {
            get
            {
                return _aero;
            }
        }

        public UInt32 PanelPower
        {
            get
            {
                return _panelPower;
            }
        }

        public bool ALS
        {
            get
            {
                return _ALS;
            }
        }
        public System.Collections.ObjectModel.ReadOnlyCollection<DeviceState> DeviceStatesTable
        {
            get
            {
                return _deviceStatesTable.AsReadOnly();
            }
        }
        #endregion
        #region Constructors

        public StateChange(DateTime startDate, List<RawData> rawDataTable, SystemState systemState, MonitoringState monitoringState,
            DataSource dataSource, PowerSource powerSource, BatteryState batteryState, PowerPlan powerPlan, Aero aero,
            UInt32 panelPower, bool ALS, List<DeviceState> deviceStatesTable)
        {
            // Substituting empty lists keeps RawDataTable, DeviceStatesTable and StateEquals from
            // failing on null.
            if (rawDataTable == null)
            {
                rawDataTable = new List<RawData>(0);
            }

            if (deviceStatesTable == null)
            {
                deviceStatesTable = new List<DeviceState>(0);
            }

            this._startDate = startDate;
            this._rawDataTable = rawDataTable;
            this._systemState = systemState;
            this._monitoringState = monitoringState;
            this._dataSource = dataSource;
            this._powerSource = powerSource;
            this._batteryState = batteryState;
            this._powerPlan = powerPlan;
            this._aero = aero;
            this._panelPower = panelPower;
            this._ALS = ALS;
            this._deviceStatesTable = deviceStatesTable;
        }
        #endregion

        #region Private/Internal Methods

        /// <summary>
        /// Replaces the whole list by reference, without copying it.
        /// </summary>
        internal void SetRawDataTable(List<RawData> rawDataTable)
        {
            _rawDataTable = rawDataTable;
        }

        internal void SetDeviceStatesTable(List<DeviceState> deviceStatesTable)
        {
            _deviceStatesTable = deviceStatesTable;
        }

        /// <summary>
        /// Compares every setting field and the device states but not StartDate or raw samples, so
        /// two rows at different times with different samples still count as equal. A null argument
        /// gives false.
        /// </summary>
        public bool StateEquals(StateChange that)
        {
            if (that == null)
            {
                return false;
            }

            if (this.SystemState != that.SystemState)
                return false;
            if (this.MonitoringState != that.MonitoringState)
                return false;

            if (this.DataSource != that.DataSource)
                return false;
            if (this.PowerSource != that.PowerSource)
                return false;
            if (this.BatteryState != that.BatteryState)
                return false;

            if (this.PowerPlan != that.PowerPlan)
                return false;

            if (this.Aero != that.Aero)
                return false;

            if (PanelPower != that.PanelPower)
                return false;
            if (ALS != that.ALS)
                return false;

            // Device states must match in count and in order, so the same devices listed in
            // another order differ, e.g. rows 0 then 1 against rows 1 then 0.
            if (DeviceStatesTable.Count != that.DeviceStatesTable.Count)
                return false;
            for (int i = 0; i < DeviceStatesTable.Count; ++i)
            {
                DeviceState deviceState = DeviceStatesTable[i];
                if (deviceState.DeviceRowId != that.DeviceStatesTable[i].DeviceRowId)
                    return false;
                if (deviceState.State != that.DeviceStatesTable[i].State)
                    return false;
            }

            return true;
        } 
        #endregion
    }
}
