/*
 * Static helpers that tell the running Windows version from Environment.OSVersion, look up a
 * device's display name through WMI, and build the data, install and historical data folder paths.
 */
using System;
using System.Linq;

namespace SyreZa {    
    public class Utils {
       #region Constants
        
        /// <summary>
        /// Windows XP reports 5.1, and 5.2 is also accepted as XP; Vista is 6.0 and Windows 7 is
        /// 6.1.
        /// </summary>
        protected static readonly int OS_MAJOR_VER_XP = 5;
        protected static readonly int OS_MINOR_VER_XP = 1;
        protected static readonly int OS_MINOR_VER_XP_EXT = 2;
        
        protected static readonly int OS_MAJOR_VER_VISTA = 6;
        protected static readonly int OS_MINOR_VER_VISTA = 0;
        
        protected static readonly int OS_MAJOR_VER_WIN7 = 6;
        protected static readonly int OS_MINOR_VER_WIN7 = 1;

        #endregion
        #region Public Types
        
        public enum WindowsVersion {
            Unknown, WindowsXP, WindowsVista, Windows7
        }
        
        #endregion
        #region Public Methods
        
        /// <summary>
        /// Matches major and minor numbers exactly, so any version other than 5.1, 5.2, 6.0 and 6.1
        /// gives Unknown; e.g. 6.2 falls through to the logged error.
        /// </summary>
        public static WindowsVersion GetWindowsVersion()
        {
            WindowsVersion result = WindowsVersion.Unknown;
            OperatingSystem os = System.Environment.OSVersion;

            if (os.Version.Major.Equals(OS_MAJOR_VER_XP) &&
                (os.Version.Minor.Equals(OS_MINOR_VER_XP) || os.Version.Minor.Equals(OS_MINOR_VER_XP_EXT)))
            {
                result = WindowsVersion.WindowsXP;
            }

            else if (os.Version.Major.Equals(OS_MAJOR_VER_VISTA) && os.Version.Minor.Equals(OS_MINOR_VER_VISTA))
            {
                result = WindowsVersion.WindowsVista;
            }

            else if (os.Version.Major.Equals(OS_MAJOR_VER_WIN7) && os.Version.Minor.Equals(OS_MINOR_VER_WIN7))
            {
                result = WindowsVersion.Windows7;
            }

            else
            {
                SyreZa.Logger.WriteError("System.Environment.OSVersion gave unexpected version " + os.VersionString);
            }

            return result;
        }

        public static bool UsingVistaOrHigher()
        {
            OperatingSystem os = System.Environment.OSVersion;

            // The two parts are compared separately: 6.0 and 6.1 pass, while 5.2 fails on the
            // major number.
            if (os.Version.Major >= OS_MAJOR_VER_VISTA &&
                os.Version.Minor >= OS_MINOR_VER_VISTA)
            {
                return true;
            }

            return false;
        }

        /// for debugging only, not meant for normal usage
        public static void TestWindowsVersion()
        {
            OperatingSystem os = System.Environment.OSVersion;
        }
          
        public static string GetDeviceName(string devicePath)
        {
            // Scans every Plug and Play entity and compares its DeviceID to the path with exact,
            // case-sensitive string equality.
            using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2", "select Name, DeviceID from Win32_PnPEntity"))
            using (System.Management.ManagementObjectCollection devices = searcher.Get())
            {
                foreach (System.Management.ManagementObject device in devices)
                {
                    if (device.GetPropertyValue("DeviceID").ToString() == devicePath)
                    {
                        return device.GetPropertyValue("Name").ToString();
                    }
                }
            }

            // With no match the path itself is returned, so callers still get text to show.
            return devicePath;
        }
        #endregion

        public static string PowerAssistantDataDir
        {
            get
            {
                // Built under the all-users application data folder, with no trailing separator.
                return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\MellaDor\\IXVEVO Power Assistant";
            }
        }

        public static string InstallDir
        {
            get {
                return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            }
        }
            
        public static string DefaultHistoricalDataDir
        {
            get
            {
                // Ends with a backslash, the same form HistoricalDataAccess.ResetPath gives a
                // folder before file names are added to it.
                return PowerAssistantDataDir + "\\Historical Data\\";
            }
        }
    }
}
