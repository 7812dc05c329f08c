/*
 * Defines two value types kept per state change. RawData is a sample of average power and charge
 * rate with its time. DeviceState ties a device's row number in a DeviceTable to a boolean state.
 */
using System;

namespace HistoricalDataFile
{
    public struct RawData
    {
        /// <summary>
        /// Calling this() first assigns the whole struct, which is required before its
        /// auto-properties can be set.
        /// </summary>
        public RawData( uint averagePower, uint chargeRate, DateTime sampleTime ) : this()
        {
            AveragePower = averagePower;
            ChargeRate = chargeRate;
            SampleTime = sampleTime;
        }

        public UInt32 AveragePower { get; private set; }
        public UInt32 ChargeRate { get; private set; }
        public DateTime SampleTime { get; private set; }
    }

    public struct DeviceState
    {
        private UInt64 deviceRowId;
        private bool state;

        public DeviceState(UInt64 deviceRowId, bool state)
        {
            this.deviceRowId = deviceRowId;
            this.state = state;
        }

        public DeviceState(DeviceTable deviceTable, string devicePath, bool state)
        {
            // Looks up the path's row number; a path that is not in the table throws
            // KeyNotFoundException.
            this.deviceRowId = deviceTable[devicePath];
            this.state = state;
        }

        public UInt64 DeviceRowId
        {
            get
            {
                return deviceRowId;
            }
        }

        public bool State
        {
            get
            {
                return state;
            }
        }
    }
}
