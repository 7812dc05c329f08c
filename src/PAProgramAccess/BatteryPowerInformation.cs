/*
 * Describes one battery's full and current capacity, consumption rate and online state, and
 * derives charge percentages and remaining runtime from them. The instance property covers a
 * single battery, while the static helpers sum the figures across a list before computing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PAProgramAccess
{
    [Serializable]
    public class BatteryPowerInformation
    {
        private int _fullCapacity;
        private int _capacity;
        private int _consumptionRate;
        private bool _online;

        public BatteryPowerInformation(int fullCapacity, int capacity, int consumptionRate, bool online)
        {
            this._fullCapacity = fullCapacity;
            this._capacity = capacity;
            this._consumptionRate = consumptionRate;
            this._online = online;
        }

        public BatteryPowerInformation()
        {
        }

        public int FullCapacity
        {
            get
            {
                return this._fullCapacity;
            }
            set
            {
                this._fullCapacity = value;
            }
        }

        public int Capacity
        {
            get
            {
                return this._capacity;
            }
            set
            {
                this._capacity = value;
            }
        }

        public int ConsumptionRate
        {
            get
            {
                return this._consumptionRate;
            }
            set
            {
                this._consumptionRate = value;
            }
        }

        public bool Online
        {
            get
            {
                return this._online;
            }
            set
            {
                this._online = value;
            }
        }

        /// <summary>
        /// Integer percentage, truncated: capacity 4500 of 6000 gives 450000 / 6000 = 75. A
        /// FullCapacity of zero throws DivideByZeroException, which the catch turns into 0.
        /// </summary>
        public int Level
        {
            get
            {
                try
                {
                    return this.Capacity * 100 / this.FullCapacity;
                }
                catch (System.Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Divides summed capacity by summed full capacity, so larger batteries weigh more: 3000 of
        /// 4000 plus 1000 of 4000 gives 4000 * 100 / 8000 = 50. An empty list sums to zero and
        /// yields 0 through the catch.
        /// </summary>
        public static int GetCombinedLevel(List<BatteryPowerInformation> batteries)
        {
            int capacity = batteries.Sum(b => b.Capacity);
            int fullCapacity = batteries.Sum(b => b.FullCapacity);

            try
            {
                return capacity * 100 / fullCapacity;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returning lifetime in seconds.
        /// </summary>
        public static int GetLifetimeInSeconds(List<BatteryPowerInformation> batteries)
        {
            double consumptionRateWatts = batteries.Sum(b => b.ConsumptionRate);
            double batteryCapacityWatts = batteries.Sum(b => b.Capacity);

            // Only a negative summed rate yields a runtime: capacity 30000 with rate -15000 gives
            // 2 hours, times 3600 = 7200 seconds. Zero or positive rates return 0.
            if (consumptionRateWatts < 0)
                return (int)(batteryCapacityWatts / -consumptionRateWatts * 60 * 60);
            else
                return 0;
        }
    }
}
