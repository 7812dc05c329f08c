/*
 * Wraps the CASL system, PMC, wireless, toaster and events interfaces behind one process-wide
 * object. It turns their XML replies into schema types through XmlSerializer, and their return
 * codes into exceptions, logged errors, nulls or false. A private property creates each interface
 * object the first time it is used, and every later call through the same instance reuses that
 * object. Calls that need XML input, such as PMC configuration, wireless state and notifications,
 * build schema objects that Serialize turns into an XmlDocument before the call. The instance also
 * remembers the brightness tables once they are read, and a failure flag that stops further ALS
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Management;

namespace SyreZa
{
    /// <summary>
    /// This class abstracts the CASL interface.
    /// 1. It allows us to mock the CASL interface in our unit tests
    /// 2. It adds standard error handling (exceptions) for all CASL calls
    /// </summary>
    public class CaslWrapper
    {
        #region singleton

        /// <summary>
        /// Holds the single instance handed out by instance(); it stays null until the first call.
        /// </summary>
        private static CaslWrapper _instance;

        /// <summary>
        /// Returns the shared instance and creates it on the first call; the null check and the
        /// assignment both run inside a lock on the type, so two threads making the first call
        /// together still receive the same object.
        /// </summary>
        public static CaslWrapper instance()
        {
            lock (typeof(CaslWrapper))
            {
                if (_instance == null)
                {
                    _instance = new CaslWrapper();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private so that instance() is the only way to get a wrapper, which keeps the lazily
        /// created interface objects and the cached state below shared by all callers.
        /// </summary>
        private CaslWrapper() { }

        #endregion

        #region CASL.SYSTEM

        // =====================================================================
        //                             SYSTEM
        // ---------------------------------------------------------------------

        private hpCASL.IhpCaslSystem _caslSystem;

        /// <summary>
        /// Creates the CASL system object the first time a system call needs it and reuses it
        /// afterwards.
        /// </summary>
        private hpCASL.IhpCaslSystem CaslSystem
        {
            get
            {
                if (_caslSystem == null)
                {
                    _caslSystem = new hpCASL.ChpCaslSystem();
                }
                return _caslSystem;
            }
        }
        /// <summary>
        /// This is a generic serializer that converts any object to an XmlDocument
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static XmlDocument Serialize(object o)
        {
            // The serializer is built for the runtime type of o, so any schema input class can be
            // passed; a null argument fails here, before the stream or writer is opened.
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            MemoryStream ms = new MemoryStream();
            // new UTF8Encoding() emits no byte order mark, so the bytes decoded below start
            // directly with the XML that LoadXml parses.
            XmlTextWriter writer = new XmlTextWriter(ms, new UTF8Encoding());
            // A failure from serializing or parsing is held here so that it is rethrown only after
            // the writer and stream have been closed in the finally block.
            Exception ex = null;
            try
            {
                serializer.Serialize(writer, o);
                XmlDocument x = new XmlDocument();
                // The whole buffer is decoded to text and parsed again, so the returned document
                // does not depend on the stream that is closed below.
                string xml = Encoding.UTF8.GetString(ms.ToArray());
                x.LoadXml(xml);
                return x;
            }
            catch (Exception e)
            {
                ex = e;
            }
            finally
            {
                writer.Close();
                ms.Close();

                if (ex != null)
                {
                    throw ex;
                }
            }
            return null;
        }

        /// <summary>
        /// Probes CASL by asking for its version: on success the version is logged and the result
        /// is true, while any exception, including one thrown while creating the system object, is
        /// logged and gives false.
        /// </summary>
        public bool IsCaslAvailable
        {
            get
            {
                try
                {
                    string version;
                    GetCaslVersion(out version);
                    Logger.WriteInfo("CASL ver." + version);

                    return true;
                }
                catch (Exception x)
                {
                    Logger.WriteException(x);
                    return false;
                }
            }
        }

        /// <summary>
        /// This method gets platform capabilities
        /// </summary>
        /// <param name="capabilities">If succeeded returns capabilities</param>
        public void GetCapabilities(out Capabilities capabilities)
        {
            XmlDocument response;
            // Any code other than ENUM_SUCCESS throws with the code in the message, so callers
            // never receive a partly filled Capabilities.
            hpCASL.enReturnCode ret = CaslSystem.GetCapabilities(out response);
            if (ret == hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(caslSchemas.GetSystemCapabilitiesOutput));
                caslSchemas.GetSystemCapabilitiesOutput o =
                    (caslSchemas.GetSystemCapabilitiesOutput)serializer.Deserialize(new XmlNodeReader(response));
                // Each field takes the value of the capability of the same name; a field the
                // platform doesn't report stays "".
                capabilities = new Capabilities();
                // Each reported capability is matched by name, ignoring case, against the public
                // instance fields of Capabilities, so a capability named "biosversion" fills
                // BIOSVersion; names with no matching field are skipped, and a name reported twice
                // keeps the later value.
                foreach (
                    caslSchemas.GetSystemCapabilitiesOutputCapability c in o.Capability)
                {
                    System.Reflection.FieldInfo field = typeof(Capabilities).GetField(c.Name,
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                    if (field != null)
                    {
                        field.SetValue(capabilities, c.Value);
                    }
                }
            }
            else
            {
                throw new Exception("GetCapabilities() failed : " + ret.ToString());
            }
        }

        /// <summary>
        /// This structure is the iO and SC values from CASL's GetSystemCapabilities.
        /// It's nice to be able to instanciate this in unit tests and pass this as argument
        /// to the function call instead of having to rely on real WMI calls 
        /// </summary>
        public class Capabilities
        {
            /// <summary>
            /// Field names must match the capability names CASL reports, ignoring case, because
            /// GetCapabilities fills them by reflection; renaming a field stops it from being
            /// filled.
            /// </summary>
            public string manufacturer = "";
            public string systemID = "";
            public string modelName = "";
            public string family = "";
            public string BIOSVersion = "";
            public string BIOSReleaseDate = "";
            public string KBCVersion = "";
        }


        /// <summary>
        /// This returns the system ID as a string.  Typically we use 
        /// this to determine the current chassis and which tables should 
        /// be consulted for power readings.
        /// </summary>
        /// <param name="systemID"></param>
        public void GetSystemID(out string systemID)
        {
            // Any system ID longer than four characters is replaced by "0000"; for example, a
            // reply of "12345" becomes "0000", while "12AB" is returned unchanged.
            CaslSystem.GetSystemID(out systemID);
            if (systemID.Length > 4)
            {
                systemID = "0000";
            }
        }


        /// <summary>
        /// This returns the CASL version string
        /// </summary>
        /// <param name="version"></param>
        public void GetCaslVersion(out string version)
        {
            // The return code is discarded, so IsCaslAvailable reports false only when this call,
            // or the creation of the system object, throws.
            CaslSystem.GetCaslVersion(out version);
        }


        public void GetWarrantyDate()
        {
        }

        public void SetWarrantyDate()
        {
        }




        /// <summary>
        /// Event notifications are not routed to their respective service functions if the system power state 
        /// is forced to AC or DC using the SetPowerSource function.
        /// 
        /// For this main purpose of this function in power assistant is to use this as a detection test
        /// to see if this particular computer supports the essential #5 of the commercial platform spec
        /// which is "Allow forcing power source"
        /// </summary>
        /// <returns></returns>
        public PAProgramAccess.SimulatedPowerSource GetPowerSource()
        {
            string value;
            // A failed call throws; on success the string reply is matched with exact case, and
            // anything other than the three known spellings maps to Unknown instead of throwing.
            hpCASL.enReturnCode ret = CaslSystem.GetPowerSource(out value);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                throw new Exception("GetPowerSource() failed : " + ret.ToString());
            }
            else
            {
                switch (value)
                {
                    case "Forced_AC":
                        return PAProgramAccess.SimulatedPowerSource.AC;

                    case "Forced_DC":
                        return PAProgramAccess.SimulatedPowerSource.DC;

                    case "Normal":
                        return PAProgramAccess.SimulatedPowerSource.Normal;

                    default:
                        return PAProgramAccess.SimulatedPowerSource.Unknown;
                }
            }
        }

        public void SetPowerSource(PAProgramAccess.SimulatedPowerSource newSource)
        {
            string source = null;

            // Unknown, or any other enum value, returns before CASL is called, so nothing changes
            // and no exception is raised.
            switch (newSource)
            {
                case PAProgramAccess.SimulatedPowerSource.AC:
                    source = "Forced_AC";
                    break;

                case PAProgramAccess.SimulatedPowerSource.DC:
                    source = "Forced_DC";
                    break;

                case PAProgramAccess.SimulatedPowerSource.Normal:
                    source = "Normal";
                    break;

                default:
                    // they should have never called this if they get here
                    return;
            }

            // These strings mirror the ones GetPowerSource decodes, so a value set here reads back
            // as the same enum member.
            hpCASL.enReturnCode ret = CaslSystem.SetPowerSource(source);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                throw new Exception("SetPowerSource() failed : " + ret.ToString());
            }
        }


        /// <summary>
        /// This sets the flag for ALS in the bios to turn on the ambient light sensor if this computer has one.
        /// 
        /// If not available, we'll get an error.
        /// </summary>
        private bool ALSIsUnavailable;

        /// <summary>
        /// Returns null for good once any ALS call on this instance has failed, because the flag is
        /// never cleared and the wrapper is a singleton; otherwise the result is true only for a
        /// reported state of 1.
        /// </summary>
        public bool? GetALSState()
        {
            // if something was wrong before, just don't bother checking this each time.
            if (ALSIsUnavailable)
            {
                return null;
            }

            uint state;
            hpCASL.enReturnCode ret = CaslSystem.GetALSState(out state);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                // The failure is remembered so that later calls skip CASL entirely.
                ALSIsUnavailable = true;
                return null;
            }
            else
            {
                // if we get 0 back, take one extra step to set to 0.
                if (state == 0)
                {
                    // If writing the reported 0 back fails, the sensor is treated as unavailable
                    // and null is returned instead of false.
                    ret = CaslSystem.SetALSState(0);
                    if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
                    {
                        ALSIsUnavailable = true;
                        return null;
                    }
                }
                // Any value other than 0 or 1 skips the write-back and yields false.
                return (state == 1);
            }
        }



        /// <summary>
        /// This is problematic because it can return a lot of other non-LandTLandP 
        /// return values
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool SetALSState(bool state)
        {
            // true is sent as 1 and false as 0; a failure is logged and returned as false rather
            // than thrown, and unlike GetALSState it does not set the unavailable flag.
            hpCASL.enReturnCode ret = CaslSystem.SetALSState(state ? (uint)1 : 0);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                Logger.WriteError("SetALSState failed: " + ret);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The numeric values are passed straight to CASL as the unit code, so their numbers must
        /// not change.
        /// </summary>
        public enum PanelBrightnessUnit { Percent = 0, Index = 1, Nits = 2, PWM = 3 };

        public uint? GetPanelBrightness(PanelBrightnessUnit unit)
        {
            uint result;
            // A failure is logged and returned as null, so null means the read failed, not that
            // the brightness is zero.
            hpCASL.enReturnCode ret = CaslSystem.GetPanelBrightness((uint)unit, out result);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                Logger.WriteError("CaslSystem.GetPanelBrightness returned " + ret);
                return null;
            }
            else
            {
                return result;
            }
        }

        public bool SetPanelBrightness(PanelBrightnessUnit unit, uint value)
        {
            // The value is sent in the chosen unit with no range check here; the result is true
            // only on ENUM_SUCCESS, and failures are logged, not thrown.
            hpCASL.enReturnCode ret = CaslSystem.SetPanelBrightness((uint)unit, value);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                Logger.WriteError("CaslSystem.GetPanelBrightness returned " + ret);
            }
            return ret == hpCASL.enReturnCode.ENUM_SUCCESS;
        }

        /// <summary>
        /// Cache for GetPanelBrightnessTables; it stays null until a read succeeds.
        /// </summary>
        caslSchemas.GetPanelBrightnessPowerTablesOutputOutputData _powerTables;

        /// <summary>
        /// figure this out just once and then return the cached value (these won't change)
        /// </summary>
        /// <returns></returns>
        public caslSchemas.GetPanelBrightnessPowerTablesOutputOutputData GetPanelBrightnessTables()
        {
            // Only a successful read is cached; after a failure the field is still null, so the
            // next call asks CASL again.
            if (_powerTables != null)
            {
                return _powerTables;
            }

            // Deserialization errors are caught below and become a logged null, unlike the
            // capability readers, which let such errors propagate.
            try
            {
                XmlDocument tables;
                hpCASL.enReturnCode ret = CaslSystem.GetPanelBrightnessTables(out tables);
                if (ret == hpCASL.enReturnCode.ENUM_SUCCESS)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(caslSchemas.GetPanelBrightnessPowerTablesOutput));
                    caslSchemas.GetPanelBrightnessPowerTablesOutput o =
                        (caslSchemas.GetPanelBrightnessPowerTablesOutput)serializer.Deserialize(new XmlNodeReader(tables));

                    // cache this
                    Logger.WriteInfo(tables.OuterXml);
                    // Only the Data part of the reply is kept; the raw XML was logged just above.
                    _powerTables = o.Output.Data;
                    return _powerTables;
                }
                else
                {
                    Logger.WriteError("GetPanelBrightnessTables() failed : " + ret.ToString());
                    return null;
                }
            }
            catch (Exception x)
            {
                Logger.WriteException(x);
                return null;
            }
        }
        #endregion

        #region CASL.PMC

        // =====================================================================
        //                             PMC
        // ---------------------------------------------------------------------

        private hpCASL.IhpCaslPMC _caslPMC;

        /// <summary>
        /// Creates the PMC interface object on first use and reuses it afterwards.
        /// </summary>
        private hpCASL.IhpCaslPMC CaslPMC
        {
            get
            {
                if (_caslPMC == null)
                {
                    _caslPMC = new hpCASL.ChpCaslPMC();
                }
                return _caslPMC;
            }
        }


        /// <summary>
        /// This method gets PMC's capabilities
        /// </summary>
        /// <param name="capabilities"></param>
        public void GetPMCCapabilities(out PAProgramAccess.PMCCapabilities capabilities)
        {
            XmlDocument response;
            // A failed call throws; on success only MaximumACValue is taken from the reply, cast
            // to int for the constructor and for the log line.
            hpCASL.enReturnCode ret = CaslPMC.GetPMCCapabilities(out response);
            if (ret == hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(caslSchemas.GetPMCCapabilitiesOutput));
                caslSchemas.GetPMCCapabilitiesOutput o =
                    (caslSchemas.GetPMCCapabilitiesOutput)serializer.Deserialize(new XmlNodeReader(response));

                capabilities = new PAProgramAccess.PMCCapabilities((int)o.Output.Data.MaximumACValue);

                Logger.WriteInfo("MaximumACValue = " + (int)o.Output.Data.MaximumACValue);
            }
            else
            {
                throw new Exception("GetPMCCapabilities() failed : " + ret.ToString());
            }
        }


        /// <summary>
        /// This method gets data from the PMC about the system power at the time of the request.
        /// </summary>
        /// <param name="pmcData"></param>
        public void GetPMCData(out caslSchemas.GetPMCDataOutput pmcData)
        {
            XmlDocument response;
            // The whole deserialized reply is handed back, so callers read its nested fields
            // themselves; a failed call throws.
            hpCASL.enReturnCode ret = CaslPMC.GetPMCData(out response);
            if (ret == hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(caslSchemas.GetPMCDataOutput));
                caslSchemas.GetPMCDataOutput o =
                    (caslSchemas.GetPMCDataOutput)serializer.Deserialize(new XmlNodeReader(response));

                pmcData = o;
            }
            else
            {
                throw new Exception("GetPMCData() failed : " + ret.ToString());
            }
        }


        /// <summary>
        /// This method gets PMC's calibration data
        /// Return null if this computer does not have calibration in hardware (this is current) and want to use
        /// a custom (software) calibration.
        /// </summary>
        /// <param name="calibration"></param>
        public void GetPMCCalibrationData(out PAProgramAccess.PMCCalibrationData calibration)
        {
            XmlDocument response;
            // Unlike the other PMC reads, a failed call yields a null calibration instead of an
            // exception.
            hpCASL.enReturnCode ret = CaslPMC.GetPMCCalibrationData(out response);
            if (ret == hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(caslSchemas.GetPMCCalibrationDataOutput));
                caslSchemas.GetPMCCalibrationDataOutput o =
                    (caslSchemas.GetPMCCalibrationDataOutput)serializer.Deserialize(new XmlNodeReader(response));

                // Gain, offset and calibration status are copied from the reply into the program's
                // own calibration type.
                calibration = new PAProgramAccess.PMCCalibrationData(
                    o.Output.Data.Gain, o.Output.Data.Offset, o.Output.Data.CalibrationStatus);
            }
            else
            {
                calibration = null;
            }
        }


        /// <summary>
        /// This method sets PMC's sample rate
        /// </summary>
        /// <param name="sampleRate">sample rate</param>
        public void SetPMCConfiguration(byte sampleRate)
        {
            // Only values 0 to 3 are accepted; because a byte cannot be negative, values from 4 to
            // 255 throw before any request is built.
            if (sampleRate < 0 || sampleRate > 3)
            {
                throw new Exception("SetPMCConfiguration FAILED, invalid parameter: " + sampleRate.ToString());
            }

            // Each level of the schema object is created explicitly so that the serialized request
            // contains the full Input, Data and Configuration nesting.
            caslSchemas.SetPMCConfigurationInput input = new caslSchemas.SetPMCConfigurationInput();
            input.Input = new caslSchemas.SetPMCConfigurationInputInput();
            input.Input.Data = new caslSchemas.SetPMCConfigurationInputInputData();
            input.Input.Data.Configuration = new caslSchemas.SetPMCConfigurationInputInputDataConfiguration();
            input.Input.Data.Configuration.SampleRate = sampleRate;

            // Serialize produces the XmlDocument form that the CASL call takes; any exception it
            // raises reaches the caller.
            XmlDocument request = Serialize(input);

            hpCASL.enReturnCode ret = CaslPMC.SetPMCConfiguration(request);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                throw new Exception("SetPMCConfiguration() failed : " + ret.ToString());
            }
        }

        #endregion

        #region CASL.WIRELESS
        // =====================================================================
        //                             WIRELESS
        // ---------------------------------------------------------------------

        private string ToHexString(byte[] bytes, int min)
        {
            // Produces uppercase hex, two digits per byte, with "00" pairs added in front until
            // there are min bytes: {0x0A} with min 2 gives "000A", {0x12, 0x34} gives "1234", and
            // longer arrays are never cut short.
            StringBuilder s = new StringBuilder();
            if (bytes.Length < min)
            {
                for (int i = bytes.Length; i < min; ++i)
                {
                    s.Append("00");
                }
            }
            foreach (byte b in bytes)
            {
                s.Append(b.ToString("X2"));
            }
            return s.ToString();
        }


        private hpCASL.IhpCaslWireless _caslWireless;

        /// <summary>
        /// Creates the wireless interface object on first use and reuses it afterwards.
        /// </summary>
        private hpCASL.IhpCaslWireless CaslWireless
        {
            get
            {
                if (_caslWireless == null)
                {
                    _caslWireless = new hpCASL.ChpCaslWireless();
                }
                return _caslWireless;
            }
        }

        /// <summary>
        /// This method gets device info from WCM service
        /// </summary>
        /// <param name="radioList">If succeeded returns the radio devices</param>
        public void GetDeviceInfo(out List<PAProgramAccess.RadioHardware> radioList)
        {
            // Locking on the instance lets only one device query run at a time, including building
            // the log text at the end.
            lock (this)
            {
                // Starts empty; one entry is added for each device in the reply.
                radioList = new List<PAProgramAccess.RadioHardware>();

                XmlDocument doc;
                hpCASL.enReturnCode ret = CaslWireless.GetDeviceInfo(out doc);
                if (ret == hpCASL.enReturnCode.ENUM_SUCCESS)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(caslSchemas.GetWirelessDeviceInfoOutput));
                    caslSchemas.GetWirelessDeviceInfoOutput o =
                        (caslSchemas.GetWirelessDeviceInfoOutput)serializer.Deserialize(new XmlNodeReader(doc));


                    foreach (caslSchemas.GetWirelessDeviceInfoOutputOutputDataDevice device in o.Output.Data.Devices)
                    {

                        PAProgramAccess.RadioType radioType;
                        // Only the four technology types map to a radio type; any other value
                        // throws and abandons the whole list, not just that device.
                        switch (device.TechnologyType)
                        {
                            case caslSchemas.technologyTypeValue.WLAN:
                                radioType = PAProgramAccess.RadioType.WLAN;
                                break;
                            case caslSchemas.technologyTypeValue.WWAN:
                                radioType = PAProgramAccess.RadioType.WWAN;
                                break;
                            case caslSchemas.technologyTypeValue.Bluetooth:
                                radioType = PAProgramAccess.RadioType.BlueTooth;
                                break;
                            case caslSchemas.technologyTypeValue.GPS:
                                radioType = PAProgramAccess.RadioType.GPS;
                                break;
                            default:
                                throw new Exception("Unknown TechnologyType:" + device.TechnologyType);
                        }

                        // On or off comes from CurrentState alone; the checks below pick the
                        // reason a radio is reported as disabled or off.
                        bool radioOn = (device.CurrentState == caslSchemas.onOffType.on);

                        // check to see if the device is really off
                        PAProgramAccess.DeviceStatus status;
                        // The causes are tested in a fixed order, and the F10 and hardware-button
                        // checks apply even when CurrentState is on; for example, a WWAN radio
                        // that is off and reports SIM access, with neither F10 nor the button
                        // requested off, becomes DisabledNoSIM.
                        if (device.LastRequestedState.F10 == caslSchemas.onOffType.off)
                        {
                            status = PAProgramAccess.DeviceStatus.DisabledF10;
                        }
                        else if (device.LastRequestedState.HardwareButton == caslSchemas.onOffType.off)
                        {
                            status = PAProgramAccess.DeviceStatus.DisabledHardwareButton;
                        }
                        else if (device.WLANFeatures != null && device.WLANFeatures.LANWANSwitching && !radioOn
                            && device.LastRequestedState.WMI != caslSchemas.onOffType.off)
                        {
                            // This needs the WLAN switching feature, the radio off and a last WMI
                            // request that was not off, so a radio switched off through WMI falls
                            // through to plain Off.
                            status = PAProgramAccess.DeviceStatus.DisabledLanWlanSwitching;
                        }
                        else if (device.WWANFeatures != null && device.WWANFeatures.SIMCardAccess && !radioOn)
                        {
                            // Chosen for an off radio whose WWANFeatures report SIMCardAccess as
                            // true.
                            status = PAProgramAccess.DeviceStatus.DisabledNoSIM;
                        }
                        else if (!radioOn)
                        {
                            status = PAProgramAccess.DeviceStatus.Off;
                        }
                        else
                        {
                            status = PAProgramAccess.DeviceStatus.On;
                        }

                        StringBuilder deviceId = new StringBuilder();
                        // USB devices get an ID of the form "USB\VID_xxxx&PID_xxxx", and every
                        // other bus type, not only PCI, gets "PCI\VEN_xxxx&DEV_xxxx", with each ID
                        // padded to at least four hex digits.
                        if (device.BusType == caslSchemas.busType.USB)
                        {
                            deviceId.Append("USB" + "\\");
                            deviceId.Append("VID_" + ToHexString(device.VendorID, 2));
                            deviceId.Append("&PID_" + ToHexString(device.DeviceID, 2));
                        }
                        else
                        {
                            deviceId.Append("PCI" + "\\");
                            deviceId.Append("VEN_" + ToHexString(device.VendorID, 2));
                            deviceId.Append("&DEV_" + ToHexString(device.DeviceID, 2));
                        }

                        PAProgramAccess.RadioHardware radio =
                            new PAProgramAccess.RadioHardware(radioOn, status, radioType,
                            deviceId.ToString(), device.PowerSource, false, "");


                        radioList.Add(radio);

                    }

                    // The raw reply is logged only after every device has been converted, so a
                    // reply that throws on an unknown type is not logged.
                    Logger.WriteInfo(doc.OuterXml);
                }
                else
                {
                    throw new Exception("GetDeviceInfo() failed : " + ret.ToString());
                }

                // list all radio devices that are present
                string allRadios = "Listing all radio devices detected:\n";
                // Reached only on success, since a failed call throws above; an empty reply logs
                // just the heading line.
                foreach (PAProgramAccess.RadioHardware radio in radioList)
                {
                    allRadios += radio.Type.ToString() + " -> " + radio.DeviceId + " PowerSource:" + radio.PowerSource + "\n";
                }
                Logger.WriteInfo(allRadios);
            }
        }

        /// <summary>
        /// This method sets device state via CASL's SetWirelessDeviceState function
        /// </summary>
        /// <param name="powerSource"></param>
        /// <param name="enable"></param>
        public void SetDeviceState(byte powerSource, bool enable)
        {
            // The request carries the power source value passed in and the on or off state; it is
            // serialized and sent, and any code other than ENUM_SUCCESS throws.
            caslSchemas.SetWirelessStateInput input = new caslSchemas.SetWirelessStateInput();
            input.Input = new caslSchemas.SetWirelessStateInputInput();
            input.Input.Data = new caslSchemas.SetWirelessStateInputInputData();
            input.Input.Data.PowerSource = powerSource;
            input.Input.Data.RequestedState = enable ? caslSchemas.onOffType.on : caslSchemas.onOffType.off;

            XmlDocument request = Serialize(input);

            hpCASL.enReturnCode ret = CaslWireless.SetDeviceState(request);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                throw new Exception("SetDeviceState() failed : " + ret.ToString());
            }
        }

        #endregion

        #region CASL.TOASTER

        // =====================================================================
        //                             TOASTER
        // ---------------------------------------------------------------------

        private hpCASL.IhpCaslToaster _caslToaster;

        /// <summary>
        /// Creates the notification interface object on first use and reuses it for every
        /// notification.
        /// </summary>
        private hpCASL.IhpCaslToaster CaslToaster
        {
            get
            {
                if (_caslToaster == null)
                {
                    _caslToaster = new hpCASL.ChpCaslToaster();
                }
                return _caslToaster;
            }
        }

        /// <summary>
        /// This method sends a desktop notification via CASL's SendDesktopNotficaiton function
        /// </summary>
        public void SendDesktopNotification(ref uint identity, string title,
            string text, string iconFile, string exePath)
        {
            // Title, text, icon path and executable path are copied unchanged into the request
            // before serialization.
            caslSchemas.SendWindowNotificationInput sendInput = new caslSchemas.SendWindowNotificationInput();
            sendInput.Input = new caslSchemas.SendWindowNotificationInputInput();
            sendInput.Input.Data = new caslSchemas.SendWindowNotificationInputInputData();

            sendInput.Input.Data.Title = title;
            sendInput.Input.Data.Text = text;
            sendInput.Input.Data.Icon = iconFile;
            sendInput.Input.Data.Path = exePath;

            XmlDocument request = Serialize(sendInput);

            // identity is passed through by reference, so any value CASL writes to it reaches the
            // caller.
            hpCASL.enReturnCode ret = CaslToaster.SendDesktopNotification(ref identity, request);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                // A failure is only logged as an exception, never thrown, so a failed notification
                // does not interrupt the caller.
                Logger.WriteException(new Exception("SendDesktopNotification() failed : " + ret.ToString()));
            }
        }
        #endregion

        #region CASL.EVENTS
        // =====================================================================
        //                             EVENTS
        // ---------------------------------------------------------------------

        private hpCASL.IhpCaslEvents _caslEvents;

        /// <summary>
        /// Creates the events interface object once, so UnRegister reaches the same object that
        /// Register used.
        /// </summary>
        private hpCASL.IhpCaslEvents CaslEvents
        {
            get
            {
                if (_caslEvents == null)
                {
                    _caslEvents = new hpCASL.ChpCaslEvents();
                }
                return _caslEvents;
            }
        }
        //
        //      Register
        //
        public void Register(EventArrivedEventHandler handler)
        {
            // Subscribes the handler to PMC events only; a failure throws rather than returning a
            // code.
            hpCASL.enReturnCode ret = CaslEvents.Register(hpCASL.enEventType.ENUM_PMC, hpCASL.enEventID.ENUM_PMC_ID, handler);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                throw new Exception("Register() failed : " + ret.ToString());
            }
        }

        public void UnRegister()
        {
            // Removes the PMC registration by its event ID alone, without the handler; a failure
            // throws.
            hpCASL.enReturnCode ret = CaslEvents.UnRegister(hpCASL.enEventID.ENUM_PMC_ID);
            if (ret != hpCASL.enReturnCode.ENUM_SUCCESS)
            {
                throw new Exception("UnRegister() failed : " + ret.ToString());
            }
        }

        #endregion
    }
}
