/*
 * Checks CaslWrapper against platform replies that each test writes into a fresh folder. The
 * constructor points CASL_STUB_DIR at that folder. The Value helpers write and read the one-value
 * text files, and Reply and Devices write the XML that a call loads. xUnit builds a new instance
 * of the class for every test, so each test starts with an empty folder of its own. The platform
 * classes read the environment variable on every call, so changing it mid-test, as
 * WithoutThePlatformCaslIsUnavailable does, takes effect at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PAProgramAccess;
using SyreZa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// CaslWrapper over the hpCASL stand-in, each test with platform replies of its own.
    /// </summary>
    public class CaslWrapperTests
    {
        private readonly string _folder = Suite.NewFolder();
        private readonly CaslWrapper _casl = CaslWrapper.instance();

        public CaslWrapperTests()
        {
            // Set before any wrapper call, because every platform call looks the folder up anew.
            Environment.SetEnvironmentVariable("CASL_STUB_DIR", _folder);
        }

        /// <summary>
        /// The two Value overloads write and read the text file that holds one system value, such
        /// as PowerSource.txt.
        /// </summary>
        private void Value(string name, string value)
        {
            File.WriteAllText(Path.Combine(_folder, name + ".txt"), value);
        }

        private string Value(string name)
        {
            return File.ReadAllText(Path.Combine(_folder, name + ".txt"));
        }

        /// <summary>
        /// Puts every element in the default namespace that the platform classes search by, since
        /// elements outside it would not be found.
        /// </summary>
        private void Reply(string call, string root, string body)
        {
            File.WriteAllText(Path.Combine(_folder, call + ".xml"),
                "<" + root + " xmlns=\"schemas-hp-com.casl\">" + body + "</" + root + ">");
        }

        /// <summary>
        /// Builds one radio element. The first four characters of id become VendorID and the rest
        /// DeviceID, and wmi, f10 and button are the last requested states that
        /// RadioStatusFollowsItsPriority varies.
        /// </summary>
        private static string Device(string technology, string bus, string id, int powerSource, string current,
            string wmi = "on", string f10 = "on", string button = "on", string features = "")
        {
            return "<Device><TechnologyType>" + technology + "</TechnologyType><BusType>" + bus + "</BusType>" +
                "<VendorID>" + id.Substring(0, 4) + "</VendorID><DeviceID>" + id.Substring(4) + "</DeviceID>" +
                "<PowerSource>" + powerSource + "</PowerSource><CurrentState>" + current + "</CurrentState>" +
                "<LastRequestedState><WMI>" + wmi + "</WMI><F10>" + f10 + "</F10><HardwareButton>" + button +
                "</HardwareButton></LastRequestedState>" + features + "</Device>";
        }

        private void Devices(params string[] devices)
        {
            Reply("GetDeviceInfo", "GetWirelessDeviceInfoOutput", "<Output><Data><Devices>" + string.Concat(devices) + "</Devices></Data></Output>");
        }

        [Fact]
        public void SystemValuesComeFromThePlatform()
        {
            Value("CaslVersion", "3.1");
            Value("SystemID", "1521");
            Value("PanelBrightness2", "250");
            string version;
            string systemID;

            _casl.GetCaslVersion(out version);
            _casl.GetSystemID(out systemID);

            Assert.True(_casl.IsCaslAvailable);
            Assert.Equal("3.1", version);
            Assert.Equal("1521", systemID);
            // The unit's number is the suffix of the value file, so Nits must map to unit 2 to
            // read PanelBrightness2. PWM has no file and gives null.
            Assert.Equal(250u, _casl.GetPanelBrightness(CaslWrapper.PanelBrightnessUnit.Nits));
            Assert.True(_casl.SetPanelBrightness(CaslWrapper.PanelBrightnessUnit.Percent, 70));
            Assert.Equal(70u, _casl.GetPanelBrightness(CaslWrapper.PanelBrightnessUnit.Percent));
            Assert.Null(_casl.GetPanelBrightness(CaslWrapper.PanelBrightnessUnit.PWM));
        }

        [Fact]
        public void WithoutThePlatformCaslIsUnavailable()
        {
            // With a folder that does not exist, every platform call throws, and the wrapper is
            // expected to report this as unavailable rather than pass the exception on.
            Environment.SetEnvironmentVariable("CASL_STUB_DIR", Path.Combine(_folder, "missing"));

            Assert.False(_casl.IsCaslAvailable);
        }

        [Fact]
        public void SystemIDLongerThanFourCharactersBecomesZeros()
        {
            // An id of five characters is not accepted; the wrapper is expected to hand back four
            // zeros instead.
            Value("SystemID", "15210");
            string systemID;

            _casl.GetSystemID(out systemID);

            Assert.Equal("0000", systemID);
        }

        [Fact]
        public void PowerSourceStringsBothWaysAndUnknownNeverReachesThePlatform()
        {
            // DC is stored as Forced_DC and parsed back; AC and Normal are expected to round-trip
            // the same way.
            _casl.SetPowerSource(SimulatedPowerSource.DC);
            Assert.Equal("Forced_DC", Value("PowerSource"));
            Assert.Equal(SimulatedPowerSource.DC, _casl.GetPowerSource());
            _casl.SetPowerSource(SimulatedPowerSource.AC);
            Assert.Equal(SimulatedPowerSource.AC, _casl.GetPowerSource());
            _casl.SetPowerSource(SimulatedPowerSource.Normal);
            Assert.Equal(SimulatedPowerSource.Normal, _casl.GetPowerSource());

            // Unknown leaves the file as the previous Set wrote it, Normal.
            _casl.SetPowerSource(SimulatedPowerSource.Unknown);
            Assert.Equal("Normal", Value("PowerSource"));

            // Parsing is case-sensitive, so lower-case text reads as Unknown. A missing file must
            // throw an Exception of exactly that type, as Assert.Throws requires.
            Value("PowerSource", "forced_ac");
            Assert.Equal(SimulatedPowerSource.Unknown, _casl.GetPowerSource());
            File.Delete(Path.Combine(_folder, "PowerSource.txt"));
            Assert.Throws<Exception>(() => _casl.GetPowerSource());
        }

        [Fact]
        public void ALSReadsOneAsOnWritesZeroBackAndStopsAfterAFailure()
        {
            Assert.True(_casl.SetALSState(true));
            Assert.Equal(true, _casl.GetALSState());

            // The file's write time is set back so the test can see that reading 0 (off) makes the
            // wrapper write the file again.
            Value("ALSState", "0");
            string file = Path.Combine(_folder, "ALSState.txt");
            File.SetLastWriteTime(file, new DateTime(2020, 1, 1));
            Assert.Equal(false, _casl.GetALSState());
            Assert.NotEqual(new DateTime(2020, 1, 1), File.GetLastWriteTime(file));

            // Once a read fails, the wrapper is expected to stop asking: the value restored
            // afterwards still gives null.
            File.Delete(file);
            Assert.Null(_casl.GetALSState());
            Value("ALSState", "1");
            Assert.Null(_casl.GetALSState());
        }

        [Fact]
        public void BrightnessTablesAreCachedOnlyOnSuccess()
        {
            // With no reply file the result is null, and that failure is not kept, so the next
            // call reads again. A success is kept, so deleting the file afterwards still returns
            // the same object.
            Assert.Null(_casl.GetPanelBrightnessTables());

            Reply("GetPanelBrightnessTables", "GetPanelBrightnessPowerTablesOutput", "<Output><Data/></Output>");
            caslSchemas.GetPanelBrightnessPowerTablesOutputOutputData tables = _casl.GetPanelBrightnessTables();
            File.Delete(Path.Combine(_folder, "GetPanelBrightnessTables.xml"));

            Assert.NotNull(tables);
            Assert.Same(tables, _casl.GetPanelBrightnessTables());
        }

        [Fact]
        public void CapabilitiesFieldsComeFromTheCapabilitiesOfTheSameName()
        {
            // Capabilities are matched by their Name attribute. Other matches no field and is
            // ignored, and ModelName, which is absent, is expected as an empty string rather than
            // null.
            Reply("GetCapabilities", "GetSystemCapabilitiesOutput",
                "<Capability Name=\"Manufacturer\">Maker</Capability><Capability Name=\"SystemID\">1521</Capability>" +
                "<Capability Name=\"BIOSVersion\">F.20</Capability><Capability Name=\"Other\">x</Capability>");
            CaslWrapper.Capabilities capabilities;

            _casl.GetCapabilities(out capabilities);

            Assert.Equal("Maker", capabilities.manufacturer);
            Assert.Equal("1521", capabilities.systemID);
            Assert.Equal("F.20", capabilities.BIOSVersion);
            Assert.Equal("", capabilities.modelName);
        }

        [Fact]
        public void PMCDataCapabilitiesCalibrationAndSampleRate()
        {
            Reply("GetPMCCapabilities", "GetPMCCapabilitiesOutput", "<Output><Data><MaximumACValue>90000</MaximumACValue></Data></Output>");
            Reply("GetPMCCalibrationData", "GetPMCCalibrationDataOutput", "<Output><Data><CalibrationStatus>true</CalibrationStatus><Gain>1.25</Gain><Offset>3</Offset></Data></Output>");
            Reply("GetPMCData", "GetPMCDataOutput", "<Output><Data><S0Record><SampleRate>1</SampleRate><PowerData>5000</PowerData><SamplesCollected>4</SamplesCollected></S0Record></Data></Output>");
            PMCCapabilities capabilities;
            PMCCalibrationData calibration;
            caslSchemas.GetPMCDataOutput data;

            _casl.GetPMCCapabilities(out capabilities);
            _casl.GetPMCCalibrationData(out calibration);
            // The platform copies the requested rate into the S0 SampleRate of GetPMCData.xml, so
            // 3 shows in the next read. SampleRate comes back as a number, while PowerData stays
            // text.
            _casl.SetPMCConfiguration(3);
            _casl.GetPMCData(out data);

            Assert.Equal(90000, capabilities.MaximumACValue);
            Assert.Equal(1.25, calibration.Gain);
            Assert.True(calibration.IsCalibrated);
            Assert.Equal("5000", data.Output.Data.S0Record.PowerData);
            Assert.Equal(3, data.Output.Data.S0Record.SampleRate);
            Assert.Throws<Exception>(() => _casl.SetPMCConfiguration(4));
        }

        [Fact]
        public void PMCCalibrationFailureGivesNull()
        {
            PMCCalibrationData calibration;

            _casl.GetPMCCalibrationData(out calibration);

            Assert.Null(calibration);
        }

        [Fact]
        public void RadiosComeWithStatusAndHardwareIdAndTheirStateCanBeSet()
        {
            Devices(Device("WLAN", "PCI", "80864229", 0, "on"), Device("Bluetooth", "USB", "03F01D", 1, "on"));
            List<RadioHardware> radios;

            // The request names power source 1, and the platform sets CurrentState only on devices
            // whose PowerSource text matches, so only the Bluetooth radio turns Off.
            _casl.SetDeviceState(1, false);
            _casl.GetDeviceInfo(out radios);

            Assert.Equal(new[] { RadioType.WLAN, RadioType.BlueTooth }, radios.Select(r => r.Type).ToArray());
            // Hardware ids are rebuilt from the bus type. PCI gives VEN and DEV, and USB gives VID
            // and PID with the device part zero-padded to four digits, so 1D becomes 001D.
            Assert.Equal(@"PCI\VEN_8086&DEV_4229", radios[0].DeviceId);
            Assert.Equal(@"USB\VID_03F0&PID_001D", radios[1].DeviceId);
            Assert.Equal(new[] { DeviceStatus.On, DeviceStatus.Off }, radios.Select(r => r.RadioStatus).ToArray());
            Assert.False(radios[1].Powered);
            Assert.Equal(1, radios[1].PowerSource);
        }

        [Fact]
        public void RadioStatusFollowsItsPriority()
        {
            string lanSwitching = "<WLANFeatures><LANWANSwitching>true</LANWANSwitching></WLANFeatures>";
            string simAccess = "<WWANFeatures><SIMCardAccess>true</SIMCardAccess></WWANFeatures>";
            Devices(
                Device("WLAN", "PCI", "00010002", 0, "off", f10: "off", button: "off", features: lanSwitching),
                Device("WLAN", "PCI", "00010002", 0, "off", button: "off", features: lanSwitching),
                Device("WLAN", "PCI", "00010002", 0, "off", features: lanSwitching),
                Device("WLAN", "PCI", "00010002", 0, "off", wmi: "off", features: lanSwitching),
                Device("WWAN", "PCI", "00010002", 0, "off", features: simAccess),
                Device("GPS", "PCI", "00010002", 0, "on", features: simAccess));
            List<RadioHardware> radios;

            _casl.GetDeviceInfo(out radios);

            // The statuses show the priority. F10 off beats a hardware button off, which beats
            // LAN/WAN switching. A WMI request of off gives plain Off ahead of LAN/WAN switching.
            // A WWAN radio that is off with SIM access reads DisabledNoSIM, and a radio that is on
            // reads On whatever its features.
            Assert.Equal(new[] { DeviceStatus.DisabledF10, DeviceStatus.DisabledHardwareButton, DeviceStatus.DisabledLanWlanSwitching,
                DeviceStatus.Off, DeviceStatus.DisabledNoSIM, DeviceStatus.On }, radios.Select(r => r.RadioStatus).ToArray());
        }

        [Fact]
        public void UnknownTechnologyThrows()
        {
            // One unknown technology, here NFC, makes the whole read throw rather than skip that
            // radio.
            Devices(Device("WLAN", "PCI", "00010002", 0, "on"), Device("NFC", "PCI", "00010002", 0, "on"));
            List<RadioHardware> radios;

            Assert.ThrowsAny<Exception>(() => _casl.GetDeviceInfo(out radios));
        }

        [Fact]
        public void DesktopNotificationsReachThePlatformWithNewIdentities()
        {
            // The platform numbers a notification by the line count of Notifications.txt, so the
            // two calls give 1 and then 2. Only the title and text reach the file.
            uint identity = 0;

            _casl.SendDesktopNotification(ref identity, "Battery", "Low", "icon.ico", "app.exe");
            uint first = identity;
            _casl.SendDesktopNotification(ref identity, "Battery", "Charged", "icon.ico", "app.exe");

            Assert.NotEqual(first, identity);
            // Carriage returns are stripped so the check holds whatever Environment.NewLine is.
            Assert.Equal("Battery\tLow\nBattery\tCharged\n", Value("Notifications").Replace("\r", ""));
        }

        [Fact]
        public void EventsRegisterAndUnregisterOnce()
        {
            _casl.Register((sender, e) => { });
            _casl.UnRegister();

            // The second UnRegister finds no handler and gets ENUM_NOT_REGISTERED, which the
            // wrapper is expected to turn into an Exception.
            Assert.Throws<Exception>(() => _casl.UnRegister());
        }
    }
}
