/*
 * Writes three measurements to the historical data files in the folder named by the first
 * argument, reads every row back and prints it with its samples and device states, then sets the
 * simulated power source to DC through CaslWrapper and prints the power source, the PMC power in
 * milliwatts and each radio. All writing sits between OpenForAppend and CloseForAppend. The device
 * ids given to OpenForAppend are the ones the device states name.
 */
using System;
using System.Collections.Generic;
using HistoricalDataFile;
using PAProgramAccess;
using SyreZa;

namespace Example
{
    /// <summary>
    /// Uses the library as the suite's programs do: records three measurements in the folder given
    /// as the argument and reads them back, then talks to the platform through CaslWrapper.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Builds one monitored S0 state change that is fixed except for its start, power source
        /// and samples. The first device is always on and the second only on AC, so the DC
        /// measurement also differs in its device states.
        /// </summary>
        static StateChange Measurement(DateTime start, PowerSource powerSource, DeviceTable devices, params RawData[] samples)
        {
            List<DeviceState> deviceStates = new List<DeviceState>
            {
                new DeviceState(devices, @"PCI\VEN_8086&DEV_4229", true),
                new DeviceState(devices, @"USB\VID_03F0&PID_1D1D", powerSource == PowerSource.AC)
            };
            return new StateChange(start, new List<RawData>(samples), SystemState.S0, MonitoringState.Monitored, DataSource.PMC,
                powerSource, BatteryState.Charging, PowerPlan.HPOptimized, Aero.Enabled, 3200, false, deviceStates);
        }

        static void Main(string[] args)
        {
            Logger.Create(LoggerSource.HPPA_HistoricalDatViewer);

            HistoricalDataAccess access = new HistoricalDataAccess();
            // args[0] must be given; without an argument this throws before anything is written.
            access.ResetPath(args[0]);
            access.OpenForAppend(new List<string> { @"PCI\VEN_8086&DEV_4229", @"USB\VID_03F0&PID_1D1D" });
            DateTime t = DateTime.Now;
            // HistoricalDataTests expects samples handed in with a measurement to be filed under
            // the row that was current before it. This first sample has no earlier row, so it is
            // not expected back.
            access.AddMeasurement(Measurement(t, PowerSource.AC, access.DeviceTable, new RawData(15000, 0, t.AddMinutes(-1))));
            access.AddMeasurement(Measurement(t.AddMinutes(1), PowerSource.AC, access.DeviceTable, new RawData(14000, 0, t), new RawData(14500, 0, t.AddMinutes(1))));
            access.AddMeasurement(Measurement(t.AddMinutes(2), PowerSource.DC, access.DeviceTable, new RawData(16000, 0, t.AddMinutes(2))));
            access.CloseForAppend();

            // Null for both ends reads every row.
            HistoricalData data = access.GetHistoricalData(null, null);
            foreach (StateChange stateChange in data.StateChangeTable)
            {
                Console.WriteLine("{0:T} {1}", stateChange.StartDate, stateChange.PowerSource);
                foreach (RawData sample in stateChange.RawDataTable)
                {
                    Console.WriteLine("  sample {0:T} {1} mW", sample.SampleTime, sample.AveragePower);
                }
                foreach (DeviceState deviceState in stateChange.DeviceStatesTable)
                {
                    // DeviceRowId indexes the data's DeviceTable, which gives back the device id
                    // string.
                    Console.WriteLine("  device {0} {1}", data.DeviceTable[deviceState.DeviceRowId], deviceState.State ? "on" : "off");
                }
            }

            CaslWrapper casl = CaslWrapper.instance();
            // The tests expect DC to be stored on the platform as Forced_DC and read back as DC.
            casl.SetPowerSource(SimulatedPowerSource.DC);
            Console.WriteLine("Power source: " + casl.GetPowerSource());

            caslSchemas.GetPMCDataOutput pmc;
            PMCCalibrationData calibration;
            casl.GetPMCData(out pmc);
            casl.GetPMCCalibrationData(out calibration);
            caslSchemas.GetPMCDataOutputOutputDataS0Record s0 = pmc.Output.Data.S0Record;
            // PowerData and SamplesCollected arrive as text and are parsed here, so a non-numeric
            // reply throws FormatException.
            PMCData pmcData = new PMCData(int.Parse(s0.PowerData), int.Parse(s0.SamplesCollected), s0.SampleRate,
                pmc.Output.Data.CalibrationStatus, !pmc.Output.Data.F10BIOSSettingStateEnabled, s0.TravelAdapterAttached);
            // The tests expect PowerData over SamplesCollected, then, with calibration, division
            // by the gain and subtraction of the offset. For example, 5000 over 4 samples gives
            // 1250, or 990 with 1.25 and 10. A null calibration, which a failed
            // GetPMCCalibrationData gives, uses the plain average.
            Console.WriteLine("PMC: {0} mW", pmcData.GetMilliWatts(calibration));

            List<RadioHardware> radios;
            casl.GetDeviceInfo(out radios);
            foreach (RadioHardware radio in radios)
            {
                Console.WriteLine("Radio {0} {1} {2}", radio.Type, radio.DeviceId, radio.RadioStatus);
            }
        }
    }
}
