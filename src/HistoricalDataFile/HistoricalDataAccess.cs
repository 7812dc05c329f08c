using System;
using System.Collections.Generic;

namespace HistoricalDataFile
{
    /// <summary>
    /// Facade over the historical data files. It owns one file manager per table and runs each file
    /// step across all of them through _hdFileManagers. The calibration manager joins that list
    /// only when it is first created.
    /// </summary>
    public class HistoricalDataAccess
    {
        #region Fields
        private static HistoricalDataAccess _instance;

        private DeviceTableFileManager _deviceTableFileManager;
        private StateChangeTableFileManager _stateChangeTableFileManager;
        private RawDataTableFileManager _rawDataTableFileManager;
        private DeviceStateTableFileManager _deviceStateTableFileManager;
        private CalibrationTableFileManager _calibrationTableFileManager;

        private List<HDFileManager> _hdFileManagers;
        private DeviceTable _deviceTable;

        private string _path;

        #endregion
        #region Properties

        /// <summary>
        /// The shared instance is created on first access. The public constructor still allows
        /// other instances, each with its own managers.
        /// </summary>
        public static HistoricalDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HistoricalDataAccess();
                }

                return _instance;
            }
        }

        internal DeviceTableFileManager DeviceTableFileManager
        {
            get { return _deviceTableFileManager; }
        }

        internal RawDataTableFileManager RawDataTableFileManager
        {
            get { return _rawDataTableFileManager; }
        }

        internal DeviceStateTableFileManager DeviceStateTableFileManager
        {
            get { return _deviceStateTableFileManager; }
        }

        public DeviceTable DeviceTable
        {
            get { return _deviceTable; }
        }
        #endregion

        #region Constructor/Setup
        /// <summary>
        /// These managers use their default folder. ResetPath replaces them with managers rooted at
        /// a given folder, and _path is only set there.
        /// </summary>
        public HistoricalDataAccess()
        {
            _deviceTableFileManager = new DeviceTableFileManager();
            _stateChangeTableFileManager = new StateChangeTableFileManager(this);
            _rawDataTableFileManager = new RawDataTableFileManager();
            _deviceStateTableFileManager = new DeviceStateTableFileManager();

            _hdFileManagers = new List<HDFileManager>();
            _hdFileManagers.Add(_deviceTableFileManager);
            _hdFileManagers.Add(_stateChangeTableFileManager);
            _hdFileManagers.Add(_rawDataTableFileManager);
            _hdFileManagers.Add(_deviceStateTableFileManager);
        }

        /// <summary>
        /// A missing trailing backslash is added so the folder always ends in a separator, e.g.
        /// "C:\Data" becomes "C:\Data\". Open files are closed first, and the list is rebuilt with
        /// the four main managers only; the calibration manager is created again on next use.
        /// </summary>
        public void ResetPath(string newPath)
        {
            CloseForAppend();
            _calibrationTableFileManager = null;
            _hdFileManagers.Clear();
            if (!newPath.EndsWith("\\"))
            {
                newPath += "\\";
            }
            _path = newPath;

            _deviceTableFileManager = new DeviceTableFileManager(newPath);
            _stateChangeTableFileManager = new StateChangeTableFileManager(this, newPath);
            _rawDataTableFileManager = new RawDataTableFileManager(newPath);
            _deviceStateTableFileManager = new DeviceStateTableFileManager(newPath);

            _hdFileManagers = new List<HDFileManager>();
            _hdFileManagers.Add(_deviceTableFileManager);
            _hdFileManagers.Add(_stateChangeTableFileManager);
            _hdFileManagers.Add(_rawDataTableFileManager);
            _hdFileManagers.Add(_deviceStateTableFileManager);
        }

        public void CheckForFiles()
        {
            foreach (HDFileManager fileManager in _hdFileManagers)
            {
                fileManager.CheckForFile();
            }
        }
        #endregion

        #region Private Methods

        private void EnsureFilesExist()
        {
            foreach (HDFileManager fileManager in _hdFileManagers)
            {
                fileManager.EnsureFileExists();
            }
        }
        #endregion
        #region File Access Methods
        /// <summary>
        /// Opens the files on for appending mode.
        /// Is important to ensure the files are created when we pass their header and signature.
        /// This method has to always be called before appending any info to the files, otherwise the file will 
        /// be created, but its header and signature will not be written 
        /// </summary>
        public void OpenForAppend(List<string> supportedDevices)
        {
            // Order matters. Each file must exist before its incomplete trailing record is
            // removed, and both steps must finish before the streams open for append, so new
            // records do not follow a partial one.
            EnsureFilesExist();
            FixFileErrors();

            foreach (HDFileManager fileManager in _hdFileManagers)
            {
                fileManager.OpenForAppend();
            }

            // The returned table replaces the cached one exposed by DeviceTable.
            _deviceTable = _deviceTableFileManager.UpdateDeviceTable(supportedDevices);
        }

        /// <summary>
        /// Closes the file to appending mode.
        /// </summary>
        public void CloseForAppend()
        {
            foreach (HDFileManager fileManager in _hdFileManagers)
            {
                fileManager.CloseForAppend();
            }
        }

        public void RecreateFiles()
        {
            foreach (HDFileManager fileManager in _hdFileManagers)
            {
                fileManager.RecreateFile();
            }
        }
        #endregion
        #region Historical Data Access Methods

        /// <summary>
        /// Unlike AddMeasurement, the state change is written before its raw data. A state equal to
        /// the last written one is skipped, but the raw samples are always written.
        /// </summary>
        public void AddUnmonitoredOrErrorMeasurement(StateChange stateChange)
        {
            _stateChangeTableFileManager.WriteToFileIfDifferent(stateChange);
            _rawDataTableFileManager.WriteToFile(stateChange.RawDataTable);
        }

        public void AddMeasurement(StateChange stateChange)
        {
            // send the Raw Data first so that the writing process order is consistent
            // with the file checking process
            _rawDataTableFileManager.WriteToFile(stateChange.RawDataTable);
            // This is skipped when the state matches the last written one, while the raw rows
            // above are kept either way.
            _stateChangeTableFileManager.WriteToFileIfDifferent(stateChange);
        }

        /// <summary>
        /// Updates the Table by adding the passed device path to the end of the table.
        /// </summary>
        /// <param name="DevicePath">Path of the device that was not in the original List.</param>
        public void AddMissingDevice(string DevicePath)
        {
            // A one-element list reuses the batch update, and the cached table is replaced with
            // the returned one.
            List<string> devices = new List<string>();
            devices.Add(DevicePath);
            _deviceTable = _deviceTableFileManager.UpdateDeviceTable(devices);

        }

        /// <summary>
        /// Return the startdate stored in the StateChangeTable.
        /// </summary>
        /// <returns>A Date representing the start date of the stored historical data.
        /// Returns null if the system doesn't have historical data</returns>
        public DateTime? GetHistoricalDataStartDate()
        {
            // Any read failure is logged and returned as null, the same value as having no
            // history, so callers cannot tell the two apart.
            try
            {
                EnsureFilesExist();
                return _stateChangeTableFileManager.GetStartDate();
            }
            catch (Exception e)
            {
                SyreZa.Logger.WriteError("Historical data files appear corrupted and may need to be deleted manually.");
                SyreZa.Logger.WriteException(e);
                return null;
            }
        }

        /// <summary>
        /// Read the last row in the state change table and return the start date.
        /// </summary>
        /// <returns>A Date representing the start date of the last stored historical data tuple.
        /// Returns null if the system doesn't have historical data</returns>
        public DateTime? GetHistoricalDataEndDate()
        {
            StateChange lastStateChange;
            RawData? lastRawData;

            try
            {
                EnsureFilesExist();
                lastStateChange = _stateChangeTableFileManager.ReadLastFromFile();
                lastRawData = _rawDataTableFileManager.ReadLastFromFile();

                // Without a state change there is no history, even if raw samples exist.
                if (lastStateChange == null)
                {
                    return null;
                }
                else if (lastRawData != null && lastStateChange.StartDate < lastRawData.Value.SampleTime)
                {
                    // Normally, the HD files are written such that RawData end time is StateChange start time.
                    // If for some reason the files were written the other way around, we can use the larger end time.
                    return lastRawData.Value.SampleTime;
                }
                else
                {
                    // Take the state change start date and add it 1 millisecond to account for subsequent RawData entries with the same date
                    return lastStateChange.StartDate.AddMilliseconds(1);
                }
            }
            catch (Exception e)
            {
                SyreZa.Logger.WriteException("Historical data files appear corrupted and may need to be deleted manually.", e);
                return null;
            }
        }

        /// <summary>
        /// State changes in the range are read first. Raw data and device states are then filled
        /// into that same object. Any failure is logged and returns null.
        /// </summary>
        public HistoricalData GetHistoricalData(DateTime? startDate, DateTime? endDate)
        {
            HistoricalData historicalData;
            try
            {
                EnsureFilesExist();
                historicalData = _stateChangeTableFileManager.GetHistoricalData(startDate, endDate);
                _rawDataTableFileManager.ReadFromFile(historicalData);
                _deviceStateTableFileManager.ReadFromFile(historicalData);

                return historicalData;
            }
            catch (Exception e)
            {
                SyreZa.Logger.WriteException("Historical data files appear corrupted and may need to be deleted manually.", e);

                return null;
            }
        }

        public DeviceTable GetDeviceTable()
        {
            return _deviceTableFileManager.GetDeviceTableFromFile();
        }

        private void FixFileErrors()
        {
            foreach (HDFileManager fileManager in _hdFileManagers)
            {
                fileManager.DeleteIncompleteRecord();
            }

            _stateChangeTableFileManager.FixMissingCollectionElements();
        }

        /// <summary>
        /// Appends plusData's rows to historicalData and takes plusData's device table. If the last
        /// held row and the first new row share a start date, the held one is dropped so the newer
        /// copy wins. For example, 10:00, 10:05 plus 10:05, 10:10 gives 10:00, 10:05 (new), 10:10.
        /// Nothing happens if either argument is null.
        /// </summary>
        private void Add(HistoricalData historicalData, HistoricalData plusData)
        {
            if (historicalData == null || plusData == null)
                return;

            historicalData.SetDeviceTable(plusData.DeviceTable);

            int historicalDataLength = historicalData.StateChangeTable.Count;
            if (historicalDataLength > 0 && plusData.StateChangeTable.Count > 0 && historicalData.StateChangeTable[historicalDataLength - 1].StartDate == plusData.StateChangeTable[0].StartDate)
            {
                historicalData.ModifiableStateChangeTable.RemoveAt(historicalDataLength - 1);
            }
            historicalData.ModifiableStateChangeTable.AddRange(plusData.StateChangeTable);
        }

        /// <summary>
        /// Keeps the rows already held, reads older rows from startDate up to the first held row,
        /// and reads newer rows from the last held row to endDate. For example, held rows 10:00 to
        /// 11:00 with a 9:00 to 12:00 range lead to reads of 9:00 to 10:00 and 11:00 to 12:00. With
        /// no held rows, a single plain read is done. The caller's reference is replaced unless the
        /// older read fails.
        /// </summary>
        public void RefreshHistoricalData(ref HistoricalData historicalData, DateTime? startDate, DateTime? endDate)
        {
            // Two checks need to be made:
            //    1. Device Table can change, which means updating the device table and adding future elements, but do not modify the rest (and we must make sure ordering is correct).
            //    2. Historical table (which is already downgraded) can only be re-downgraded if the old table became outdated (new data was added)
            int count = historicalData.StateChangeTable.Count;
            if (count > 0)
            {
                HistoricalData oldData = GetHistoricalData(startDate, historicalData.StateChangeTable[0].StartDate);
                Add(oldData, historicalData);  // old is first because device table is actually stored in the passed historical data object, not the returned one

                // This is read from the passed object before historicalData is reassigned, because
                // count belongs to it. A failed read of the older rows keeps the held ones.
                startDate = historicalData.StateChangeTable[count - 1].StartDate;
                if (oldData != null)
                {
                    historicalData = oldData;
                }
            }

            Add(historicalData, GetHistoricalData(startDate, endDate));
        }
        #endregion

        #region Calibration Methods
        /// <summary>
        /// The calibration file is created on first use rather than in the constructor.
        /// </summary>
        public void SetCalibrationData(double gain, double offset)
        {
            if (_calibrationTableFileManager == null)
            {
                LateCreateCalibrationTable();
            }

            _calibrationTableFileManager.UpdateCalibrationTable(gain, offset);
        }

        public void ClearCalibrationData(bool deleteFile)
        {
            if (_calibrationTableFileManager == null)
            {
                LateCreateCalibrationTable();
            }

            // Deleting also drops the manager, so the next call creates the file again. Otherwise
            // the file is recreated in place.
            if (deleteFile)
            {
                _calibrationTableFileManager.DeleteFile();
                _hdFileManagers.Remove(_calibrationTableFileManager);
                _calibrationTableFileManager = null;
            }
            else
            {
                _calibrationTableFileManager.RecreateFile();
            }
        }

        /// <summary>
        /// Repeats the OpenForAppend sequence for this one file: make sure it exists, trim an
        /// incomplete record, then open it for append.
        /// </summary>
        private void LateCreateCalibrationTable()
        {
            if (_calibrationTableFileManager == null)
            {
                _calibrationTableFileManager = (_path == null) ? new CalibrationTableFileManager() : new CalibrationTableFileManager(_path);
                _hdFileManagers.Add(_calibrationTableFileManager);

                _calibrationTableFileManager.EnsureFileExists();
                _calibrationTableFileManager.DeleteIncompleteRecord();
                _calibrationTableFileManager.OpenForAppend();
            }
        } 
        #endregion
    }
}
