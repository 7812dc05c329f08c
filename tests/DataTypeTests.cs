/*
 * Checks the arithmetic of the battery, PMC and radio value types on fixed inputs, with no files
 * or platform involved.
 */
using System.Collections.Generic;
using System.Linq;
using PAProgramAccess;
using Xunit;

namespace Tests
{
    public class DataTypeTests
    {
        [Fact]
        public void BatteryLevelsAndLifetime()
        {
            List<BatteryPowerInformation> batteries = new List<BatteryPowerInformation>
            {
                new BatteryPowerInformation(40000, 30000, -10000, false),
                new BatteryPowerInformation(60000, 20000, -5000, false)
            };

            // Level is the second value over the first as a percent, so 30000 of 40000 is 75. A
            // first value of zero gives 0 instead of a division by zero.
            Assert.Equal(75, batteries[0].Level);
            Assert.Equal(0, new BatteryPowerInformation(0, 10, 0, true).Level);
            // The combined level sums both batteries: 50000 of 100000 is 50. An empty list gives
            // 0.
            Assert.Equal(50, BatteryPowerInformation.GetCombinedLevel(batteries));
            Assert.Equal(0, BatteryPowerInformation.GetCombinedLevel(new List<BatteryPowerInformation>()));
            // 50000 over a drain of 10000 + 5000 is 3⅓, and times 3600 that is 12000 s. A positive
            // rate gives 0.
            Assert.Equal(12000, BatteryPowerInformation.GetLifetimeInSeconds(batteries));
            Assert.Equal(0, BatteryPowerInformation.GetLifetimeInSeconds(new List<BatteryPowerInformation> { new BatteryPowerInformation(1, 1, 500, true) }));
        }

        [Fact]
        public void PMCMilliWattsWithAndWithoutCalibration()
        {
            PMCData data = new PMCData(5000, 4, 1, false, false, false);

            // 5000 / 4 = 1250. With 1.25 and 10 it becomes 1250 / 1.25 − 10 = 990, and zero
            // samples give 0.
            Assert.Equal(1250, data.GetMilliWatts(null));
            Assert.Equal(990, data.GetMilliWatts(new PMCCalibrationData(1.25, 10, true)));
            Assert.Equal(0, new PMCData(0, 0, 1, false, false, false).GetMilliWatts(null));
        }

        [Fact]
        public void RadioHardwareCopiesAndComparesByDeviceId()
        {
            RadioHardware radio = new RadioHardware(true, DeviceStatus.On, RadioType.WWAN, @"PCI\VEN_1", 1, true, "Modem");
            RadioHardware copy = new RadioHardware(radio);
            RadioHardware other = new RadioHardware(false, DeviceStatus.Off, RadioType.WLAN, @"PCI\VEN_2", 0, false, "");

            Assert.Equal(new object[] { true, DeviceStatus.On, RadioType.WWAN, @"PCI\VEN_1", (byte)1, true, "Modem" },
                new object[] { copy.Powered, copy.RadioStatus, copy.Type, copy.DeviceId, copy.PowerSource, copy.IsLogicalDevice, copy.FriendlyName });
            // The comparer counts radios with the same DeviceId as one, so radio and its copy make
            // one of the two.
            Assert.Equal(2, new[] { radio, copy, other }.Distinct(new RadioHardwareByDeviceIDComparer()).Count());
        }
    }
}
