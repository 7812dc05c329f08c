using System;
using System.IO;
using SyreZa;

namespace Tests
{
    /// <summary>
    /// What every test does first, as every caller of the library does: create the logger.
    /// </summary>
    static class Suite
    {
        static Suite()
        {
            Logger.Create(LoggerSource.HPPA_Service);
        }

        /// <summary>
        /// Starts the logger, once.
        /// </summary>
        public static void Start()
        {
        }

        /// <summary>
        /// Starts the logger once and returns a new empty folder.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "syreza-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
