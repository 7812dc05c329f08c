/*
 * Maps device paths to row numbers and back. A path's number is the position at which it was
 * added, starting at 0, and both lookups stay in step only through Add.
 */
using System;
using System.Collections.Generic;

namespace HistoricalDataFile
{
    public class DeviceTable
    {
        #region Fields
        private List<string> devicePaths;
        private Dictionary<string, UInt64> indices; 
        #endregion
        #region Properties
        public string this[UInt64 index]
        {
            get
            {
                // The index is cast to int before the list is accessed.
                return devicePaths[(int)index];
            }
        }

        public UInt64 this[string devicePath]
        {
            get
            {
                // Throws KeyNotFoundException for a path that was never added; call Contains first
                // when unsure.
                return indices[devicePath];
            }
        }

        public bool Contains(string devicePath)
        {
            return indices.ContainsKey(devicePath);
        }

        public UInt64 Count
        {
            get
            {
                return (UInt64)devicePaths.Count;
            }
        }
        #endregion
        #region Constructor
        public DeviceTable()
        {
            devicePaths = new List<string>();
            indices = new Dictionary<string, UInt64>();
        }

        public void Add(string devicePath)
        {
            devicePaths.Add(devicePath);
            // Count minus one after the list add is the new path's position, e.g. the third path
            // gets 2. A path that is already present makes this Add throw ArgumentException after
            // the list add has already run.
            indices.Add(devicePath, (UInt64)devicePaths.Count - 1);
        } 
        #endregion
    }
}
