/*
 * Wraps the Windows event log as a single shared logger: Create picks a log name from the source,
 * registers the source under that log and builds one instance, which Instance and the static write
 * methods then reuse. Writes are filtered by a static level set through SetLoggingLevel. They are
 * dropped entirely once a failure in Create has set the guest flag. Create must succeed before
 * Instance is called, and the write methods reach Instance only after their filter passes.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace SyreZa
{
    public class Logger : EventLog
    {
        /// <summary>
        /// The one shared instance, which stays null until Create succeeds.
        /// </summary>
        protected static Logger logger = null;
        /// <summary>
        /// Assigned by Create before the constructor runs, because the constructor reads it to
        /// register the source.
        /// </summary>
        private static string _logName = null;
        /// <summary>
        /// Set only when Create fails and never cleared, after which every write method returns
        /// without logging.
        /// </summary>
        private static bool _guestUser = false;

        /// <summary>
        /// Ordered from least to most verbose, so a type is allowed when the current level is at or
        /// above its threshold.
        /// </summary>
        private enum LoggingLevel
        {
            Off = 0,
            Critical,
            Error,
            Warning,
            Info
        };
        private static LoggingLevel _level = LoggingLevel.Error;

        /// <summary>
        /// Maps each known source to a fixed display string; any other value falls back to the enum
        /// member's name.
        /// </summary>
        protected Logger(LoggerSource loggerSource)
        {
            string sourceString;
            switch (loggerSource)
            {
                case LoggerSource.HPPA_Application:
                    sourceString = "IXVEVO PA Application";
                    break;
                case LoggerSource.HPPA_Service:
                    sourceString = "IXVEVO PA Service";
                    break;
                case LoggerSource.HPWA_Service:
                    sourceString = "IXVEVO WA Service";
                    break;
                case LoggerSource.HPPA_Dat:
                    sourceString = "IXVEVO PA Dat File Generator";
                    break;
                case LoggerSource.HPPA_Tile:
                    sourceString = "IXVEVO PA Mobility Tile";
                    break;
                case LoggerSource.HPWA_Application:
                    sourceString = "IXVEVO WA Application";
                    break;
                case LoggerSource.HPWA_Console:
                    sourceString = "IXVEVO WA Console Application";
                    break;
                case LoggerSource.HPWA_MobilityCenterTileLink:
                    sourceString = "IXVEVO WA Mobility Center Tile Link";
                    break;
                case LoggerSource.HPPA_HistoricalDatGen:
                    sourceString = "IXVEVO PA Historical Dat Generator";
                    break;
                case LoggerSource.HPPA_HistoricalDatViewer:
                    sourceString = "IXVEVO PA Historical Dat Viewer";
                    break;
                default:
                    sourceString = Enum.GetName(typeof(LoggerSource), loggerSource);
                    break;
            }

            initSource(sourceString, _logName);
            this.Log = _logName;
            this.Source = sourceString;
        }

        private void initSource(string source, string logName)
        {
            // A source is tied to one log, so if it is registered under a different log it is
            // removed and recreated under logName; "." names the local machine.
            if (SourceExists(source))
            {
                string existingLogName = LogNameFromSourceName(source, ".");
                if (existingLogName == logName)
                    return;
                
                DeleteEventSource(source);
            }

            CreateEventSource(source, logName);

            //this is required to allow the event source to load properly
            Thread.Sleep(1000);
        }

        public static Logger CreateEventLog(LoggerSource loggerSource)
        {
            Logger logger = new Logger(loggerSource);

            // Ensures a full log drops its oldest entries instead of refusing new ones.
            if (logger.OverflowAction != OverflowAction.OverwriteAsNeeded)
            {
                logger.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
            }
            return logger;
        }

        /// <summary>
        /// Only the first successful call builds the logger, and later calls return it whatever
        /// source they pass. Any exception, including the one for an unknown source, is swallowed:
        /// the guest flag is set and the current instance, possibly null, is returned.
        /// </summary>
        public static Logger Create(LoggerSource loggerSource)
        {
            try
            {
                // Locks the same object as Instance, so the null check and the construction happen
                // only once.
                lock (typeof(Logger))
                {
                    if (logger == null)
                    {
                        switch (loggerSource)
                        {
                            case LoggerSource.HPPA_Application:
                            case LoggerSource.HPPA_Service:
                            case LoggerSource.HPPA_Dat:
                            case LoggerSource.HPPA_Tile:
                                _logName = "IXVEVO Power Assistant";
                                break;

                            case LoggerSource.HPWA_Service:
                            case LoggerSource.HPWA_Application:
                            case LoggerSource.HPWA_Console:
                            case LoggerSource.HPWA_MobilityCenterTileLink:
                                _logName = "IXVEVO Wireless Assistant";
                                break;

                            case LoggerSource.HPPA_HistoricalDatGen:
                            case LoggerSource.HPPA_HistoricalDatViewer:
                                _logName = "IXVEVO Historical Dat Tools";
                                break;

                            default:
                                throw new Exception("Unknown logger source: " + loggerSource);
                        }

                        logger = CreateEventLog(loggerSource);
                    }
                }
            }
            catch
            {
                _guestUser = true;
            }
            return logger;
        }

        public static Logger Instance()
        {
            lock (typeof(Logger))
            {
                if (logger == null)
                    throw new Exception("Logger not properly instantiated. Logger.Create() must be called first.");
                else
                    return logger;
            }
        }

        /// <summary>
        /// Example: with level Warning, Error passes (Warning &gt;= Error) and Warning passes, but
        /// Information fails because Warning is below Info. Types other than Error and Warning use
        /// the Info threshold.
        /// </summary>
        private static bool Allowed(EventLogEntryType type)
        {
            if (_guestUser)
            {
                return false;
            }

            switch (type)
            {
                case EventLogEntryType.Error:
                    return _level >= LoggingLevel.Error;

                case EventLogEntryType.Warning:
                    return _level >= LoggingLevel.Warning;                    

                default:
                    return _level >= LoggingLevel.Info;
            }
        }

        /// <summary>
        /// Level names are matched case-insensitively. Anything unrecognized, including "error",
        /// selects Error, and disabling logging selects Off whatever the string.
        /// </summary>
        public static void SetLoggingLevel(bool allowEventLogging, string eventLoggingLevel)
        {
            if (allowEventLogging)
            {
                switch (eventLoggingLevel.ToLower())
                {
                    case "critical":
                        _level = LoggingLevel.Critical;
                        break;
                    case "warning":
                        _level = LoggingLevel.Warning;
                        break;
                    case "information":
                        _level = LoggingLevel.Info;
                        break;
                    default:
                        _level = LoggingLevel.Error;
                        break;
                }
            }
            else
            {
                _level = LoggingLevel.Off;
            }
        }

        /// <summary>
        /// Checking Allowed first means a guest or filtered write never reaches Instance, which
        /// would throw if Create had not succeeded.
        /// </summary>
        private static void Write(string message, EventLogEntryType type)
        {
            if (Allowed(type))
            {
                Instance().WriteEntry(message, type);
            }
        }

        /// <summary>
        /// The event log has no critical entry type, so critical messages are written as errors,
        /// and they pass at every level except Off.
        /// </summary>
        public static void WriteCritical(string message)
        {
            if (!_guestUser && _level >= LoggingLevel.Critical)
            {
                Instance().WriteEntry(message, EventLogEntryType.Error);
            }
        }

        public static void WriteError(string message)
        {
            Write(message, EventLogEntryType.Error);
        }

        public static void WriteInfo(string message)
        {
            Write(message, EventLogEntryType.Information);
        }

        public static void WriteWarning(string message)
        {
            Write(message, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Logs the exception, then recurses into each inner exception, giving one entry per level
        /// from outermost inward.
        /// </summary>
        public static void WriteException(Exception e)
        {
            Write(e.GetType().ToString() + "\n" + e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);

            if (e.InnerException != null)
                WriteException(e.InnerException);
        }

        /// <summary>
        /// Same walk as above, with message prefixed to each level's text.
        /// </summary>
        public static void WriteException(string message, Exception e)
        {
            Write(e.GetType().ToString() + "\n" + message + " " + e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);

            if (e.InnerException != null)
                WriteException(message, e.InnerException);
        }

        /// <summary>
        /// Uses the Error threshold, so this information entry is written at the default Error
        /// level even though WriteInfo would be filtered there.
        /// </summary>
        public static void WriteImportantInfo(string message)
        {
            if (Allowed(EventLogEntryType.Error))
            {
                Instance().WriteEntry(message, EventLogEntryType.Information);
            }
        }
    }
}
