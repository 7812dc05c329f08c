/*
 * Records state changes, samples and device states with HistoricalDataAccess into a fresh folder
 * per test and checks what reads back. The checks cover which rows exist and own which samples,
 * range selection, end dates, refresh and caching, calibration records, and repair of damaged
 * table files. T fixes everything but the minute, and Samples derives each sample's values from
 * its minute, so a value read back names its sample. The file sizes checked count an 8-byte start
 * of each table file plus fixed-size records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HistoricalDataFile;
using Xunit;

namespace Tests
{
    public class HistoricalDataTests
    {
        private const string DeviceA = @"PCI\VEN_8086&DEV_4229";
        private const string DeviceB = @"USB\VID_03F0&PID_1D1D";

        /// <summary>
        /// Each test gets a new folder and its own access object; only the cache test also uses the
        /// shared HistoricalDataAccess.Instance.
        /// </summary>
        private readonly string _folder = Suite.NewFolder();
        private readonly HistoricalDataAccess _access = new HistoricalDataAccess();

        private static DateTime T(int minute)
        {
            return new DateTime(2026, 1, 1, 10, minute, 0);
        }

        private static List<RawData> Samples(params int[] minutes)
        {
            // Power is 1000 plus the minute, so the 1003 checked below is the sample at minute 3.
            return minutes.Select(m => new RawData((uint)(1000 + m), (uint)m, T(m))).ToList();
        }

        /// <summary>
        /// The device states look up _access.DeviceTable, so State is called only after
        /// OpenForAppend.
        /// </summary>
        private StateChange State(int minute, PowerSource powerSource, bool deviceBOn, List<RawData> samples)
        {
            List<DeviceState> deviceStates = new List<DeviceState>
            {
                new DeviceState(_access.DeviceTable, DeviceA, true),
                new DeviceState(_access.DeviceTable, DeviceB, deviceBOn)
            };
            return new StateChange(T(minute), samples, SystemState.S0, MonitoringState.Monitored, DataSource.PMC,
                powerSource, BatteryState.Charging, PowerPlan.HPOptimized, Aero.Enabled, 42, true, deviceStates);
        }

        /// <summary>
        /// Rows at 10:01 (owning the samples of 10:02 to 10:04), 10:04 (none) and 10:06 (10:07).
        /// </summary>
        private void Record()
        {
            _access.ResetPath(_folder);
            _access.OpenForAppend(new List<string> { DeviceA, DeviceB });
            // Samples handed in with a monitored measurement are filed under the row current
            // before it, so minute 0 has no row. Minute 2 repeats minute 1's power source and
            // device states and adds no row. Minutes 3 and 4 go to row 1, not to the new DC row at
            // 4.
            _access.AddMeasurement(State(1, PowerSource.AC, true, Samples(0)));
            _access.AddMeasurement(State(2, PowerSource.AC, true, Samples(2)));
            _access.AddMeasurement(State(4, PowerSource.DC, true, Samples(3, 4)));
            // An unmonitored or error measurement keeps its own samples, so minute 7 belongs to
            // row 6.
            _access.AddUnmonitoredOrErrorMeasurement(State(6, PowerSource.DC, false, Samples(7)));
            _access.CloseForAppend();
        }

        private static string Minutes(HistoricalData data)
        {
            return string.Join(" ", data.StateChangeTable.Select(s => s.StartDate.Minute));
        }

        [Fact]
        public void RecordedMeasurementsReadBackOnTheirRows()
        {
            Record();

            HistoricalData data = _access.GetHistoricalData(null, null);

            Assert.Equal("1 4 6", Minutes(data));
            Assert.Equal(new[] { 2, 3, 4 }, data.StateChangeTable[0].RawDataTable.Select(r => r.SampleTime.Minute));
            Assert.Equal(1003u, data.StateChangeTable[0].RawDataTable[1].AveragePower);
            Assert.Empty(data.StateChangeTable[1].RawDataTable);
            Assert.Equal(new[] { 7 }, data.StateChangeTable[2].RawDataTable.Select(r => r.SampleTime.Minute));
            Assert.Equal(PowerSource.DC, data.StateChangeTable[1].PowerSource);
            Assert.Equal(42u, data.StateChangeTable[1].PanelPower);
            Assert.Equal(new[] { true, false }, data.StateChangeTable[2].DeviceStatesTable.Select(d => d.State));
            Assert.Equal(DeviceB, data.DeviceTable[data.StateChangeTable[2].DeviceStatesTable[1].DeviceRowId]);
            Assert.Equal(T(1), _access.GetHistoricalDataStartDate());
            Assert.Equal((ulong)2, _access.GetDeviceTable().Count);
        }

        [Fact]
        public void RangeIncludesBothEndsAndNullLeavesASideOpen()
        {
            Record();

            // Rows are chosen by start date with both ends included. Row 1 begins before T(2), so
            // the open range from T(2) leaves it out.
            Assert.Equal("1 4", Minutes(_access.GetHistoricalData(T(1), T(4))));
            Assert.Equal("1", Minutes(_access.GetHistoricalData(null, T(3))));
            Assert.Equal("4 6", Minutes(_access.GetHistoricalData(T(2), null)));
            // A row in range comes with all its samples, even those after the end.
            Assert.Equal(new[] { 2, 3, 4 }, _access.GetHistoricalData(T(1), T(1)).StateChangeTable[0].RawDataTable.Select(r => r.SampleTime.Minute));
        }

        [Fact]
        public void EndDateIsTheNewerOfLastSampleAndLastStateChange()
        {
            _access.ResetPath(_folder);
            Assert.Null(_access.GetHistoricalDataEndDate());

            _access.OpenForAppend(new List<string> { DeviceA, DeviceB });
            _access.AddMeasurement(State(5, PowerSource.AC, true, Samples(4)));
            // The end date is the later of the last sample and the last state change, the latter
            // counted 1 ms after its start. T(5) + 1 ms beats the sample at 4, the sample at 9
            // beats the row at 6, and T(10) + 1 ms beats the sample at 10.
            Assert.Equal(T(5).AddMilliseconds(1), _access.GetHistoricalDataEndDate());

            _access.AddUnmonitoredOrErrorMeasurement(State(6, PowerSource.DC, true, Samples(9)));
            Assert.Equal(T(9), _access.GetHistoricalDataEndDate());

            _access.AddMeasurement(State(10, PowerSource.AC, true, Samples(10)));
            Assert.Equal(T(10).AddMilliseconds(1), _access.GetHistoricalDataEndDate());
            _access.CloseForAppend();
        }

        [Fact]
        public void RefreshAddsOlderAndNewerRowsOnce()
        {
            Record();
            HistoricalData held = _access.GetHistoricalData(T(4), T(4));

            // The held data has row 4 only. Refreshing to the wider range adds rows 1 and 6 around
            // it without repeating row 4, and row 6 arrives with its sample.
            _access.RefreshHistoricalData(ref held, T(0), T(10));

            Assert.Equal("1 4 6", Minutes(held));
            Assert.Equal(new[] { 7 }, held.StateChangeTable[2].RawDataTable.Select(r => r.SampleTime.Minute));

            // With the raw rows gone, both reads fail and the held rows stay.
            File.WriteAllText(Path.Combine(_folder, "RawDataTable.his"), "HPHDRAWD");
            _access.RefreshHistoricalData(ref held, T(0), T(10));
            Assert.Equal("1 4 6", Minutes(held));
        }

        [Fact]
        public void CacheRefreshesAWiderRangeAndRereadsANarrowerOne()
        {
            Record();
            // The cache reads through HistoricalDataAccess.Instance, so that instance is pointed
            // at the folder Record wrote.
            HistoricalDataAccess.Instance.ResetPath(_folder);

            HistoricalData first = CachedHistoricalDataAccess.GetHistoricalData(T(1), T(4));
            // A range wider than the cached one is refreshed into the cached data, keeping the row
            // objects of the first read. A narrower range is read afresh and gives new objects.
            HistoricalData wider = CachedHistoricalDataAccess.GetHistoricalData(T(0), T(10));
            StateChange kept = wider.StateChangeTable[0];
            HistoricalData narrower = CachedHistoricalDataAccess.GetHistoricalData(T(1), T(1));

            Assert.Equal("1 4 6", Minutes(wider));
            Assert.Same(first.StateChangeTable[0], kept);
            Assert.Equal("1", Minutes(narrower));
            Assert.NotSame(kept, narrower.StateChangeTable[0]);
        }

        [Fact]
        public void CalibrationAppendsOnlyOnChangeAndClears()
        {
            _access.ResetPath(_folder);
            string file = Path.Combine(_folder, "CalibrationDataTable.his");

            // Calibration can be written before OpenForAppend. Each record is 24 bytes, and
            // repeating the last values appends nothing, so 1.5/0.25 twice and then 1.5/0.5 give
            // two records.
            _access.SetCalibrationData(1.5, 0.25);
            _access.OpenForAppend(new List<string> { DeviceA });
            _access.SetCalibrationData(1.5, 0.25);
            _access.SetCalibrationData(1.5, 0.5);
            Assert.Equal(8 + 2 * 24, new FileInfo(file).Length);

            // Clearing without deleting leaves only the 8-byte start and forgets the last values,
            // so writing 1.5/0.5 again appends.
            _access.ClearCalibrationData(false);
            Assert.Equal(8, new FileInfo(file).Length);
            _access.SetCalibrationData(1.5, 0.5);
            Assert.Equal(8 + 24, new FileInfo(file).Length);

            // Clearing with true deletes the file; the next write creates it anew with one record.
            _access.ClearCalibrationData(true);
            Assert.False(File.Exists(file));
            _access.SetCalibrationData(2, 0);
            Assert.Equal(8 + 24, new FileInfo(file).Length);

            string other = Suite.NewFolder();
            // After ResetPath, writes go to the new folder and the old file keeps its size.
            _access.ResetPath(other);
            _access.SetCalibrationData(3, 0);
            Assert.Equal(8 + 24, new FileInfo(file).Length);
            Assert.Equal(8 + 24, new FileInfo(Path.Combine(other, "CalibrationDataTable.his")).Length);
        }

        [Fact]
        public void CalibrationWithoutResetPathUsesTheDefaultFolder()
        {
            HistoricalDataAccess access = new HistoricalDataAccess();

            access.SetCalibrationData(1.5, 0.25);

            // The path is joined by plain concatenation, so DefaultHistoricalDataDir ends with a
            // separator.
            Assert.True(File.Exists(SyreZa.Utils.DefaultHistoricalDataDir + "CalibrationDataTable.his"));
            access.ClearCalibrationData(true);
        }

        [Fact]
        public void OpenForAppendRepairsPartialRecordsAndMissingCollectionElements()
        {
            Record();
            string raw = Path.Combine(_folder, "RawDataTable.his");
            string deviceStates = Path.Combine(_folder, "DeviceStateTable.his");
            long rawLength = new FileInfo(raw).Length;
            using (FileStream stream = new FileStream(raw, FileMode.Append))
            {
                // Five stray bytes after the last raw record make a partial record.
                stream.Write(new byte[5], 0, 5);
            }
            using (FileStream stream = new FileStream(deviceStates, FileMode.Open))
            {
                // Three rows of two device states are six 9-byte records, 54 bytes after the
                // start. Cutting 13 leaves four whole records and 5 bytes of the fifth.
                stream.SetLength(stream.Length - 9 - 4);
            }

            // Opening trims each table to its last whole record: raw data back to its earlier
            // length and device states to 8 + 4 × 9. Row 6 has lost its device states and no
            // longer reads back.
            _access.OpenForAppend(new List<string> { DeviceA, DeviceB });
            _access.CloseForAppend();

            Assert.Equal(rawLength, new FileInfo(raw).Length);
            Assert.Equal(8 + 4 * 9, new FileInfo(deviceStates).Length);
            Assert.Equal("1 4", Minutes(_access.GetHistoricalData(null, null)));
        }

        [Fact]
        public void CheckForFilesRecreatesABadFileAndRecreateFilesEmptiesAll()
        {
            Record();
            string deviceTable = Path.Combine(_folder, "DeviceTable.his");
            // Nine bytes of text in place of the device table make it unreadable.
            File.WriteAllText(deviceTable, "NOTATABLE");

            // Only the bad file is rebuilt, empty at 8 bytes; the other tables still give three
            // rows.
            _access.CheckForFiles();
            Assert.Equal(8, new FileInfo(deviceTable).Length);
            Assert.Equal("1 4 6", Minutes(_access.GetHistoricalData(null, null)));

            // RecreateFiles empties every table, so no row and no start date remain.
            _access.RecreateFiles();
            Assert.Empty(_access.GetHistoricalData(null, null).StateChangeTable);
            Assert.Null(_access.GetHistoricalDataStartDate());
        }

        [Fact]
        public void AddMissingDeviceAppendsToTheTable()
        {
            _access.ResetPath(_folder);
            _access.OpenForAppend(new List<string> { DeviceA });

            // A device not yet in the table gets the next row id, 1 after DeviceA. A device
            // already listed is not added twice.
            _access.AddMissingDevice(DeviceB);
            _access.AddMissingDevice(DeviceA);
            _access.CloseForAppend();

            Assert.Equal((ulong)1, _access.DeviceTable[DeviceB]);
            Assert.Equal((ulong)2, _access.GetDeviceTable().Count);
            Assert.Equal(DeviceB, _access.GetDeviceTable()[1]);
        }
    }
}
