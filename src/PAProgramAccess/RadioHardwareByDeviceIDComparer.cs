/*
 * Matches radios by exact, case-sensitive DeviceId; the hash is constant, so hashed collections
 * decide equality through Equals alone.
 */
using System.Collections.Generic;

namespace PAProgramAccess
{
    public class RadioHardwareByDeviceIDComparer : IEqualityComparer<RadioHardware>
    {
        public bool Equals(RadioHardware x, RadioHardware y)
        {
            return x.DeviceId == y.DeviceId;
        }

        public int GetHashCode(RadioHardware x)
        {
            return 0;
        }
    }
}
