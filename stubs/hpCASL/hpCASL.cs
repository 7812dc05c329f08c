// Stand-in for hpCASL, the platform layer (a COM library) that talks to the BIOS and firmware.
// It holds only the members that SyreZa.CaslWrapper calls. Its state is the folder named by the
// environment variable CASL_STUB_DIR, read on every call:
// - a call that returns an XmlDocument loads <CallName>.xml from there;
// - system values are one small text file each (SystemID.txt, CaslVersion.txt, PowerSource.txt,
//   ALSState.txt, PanelBrightness<unit>.txt), so a Set is seen by the next Get;
// - a missing file gives ENUM_NOT_AVAILABLE; a missing folder throws, as a platform layer that is
//   not installed does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Xml;

namespace hpCASL
{
    public enum enReturnCode
    {
        ENUM_SUCCESS,
        ENUM_NOT_AVAILABLE,
        ENUM_NOT_REGISTERED
    }

    public enum enEventType
    {
        ENUM_PMC
    }

    public enum enEventID
    {
        ENUM_PMC_ID
    }

    internal static class Store
    {
        private const string Namespace = "schemas-hp-com.casl";

        private static string PathOf(string name)
        {
            string folder = Environment.GetEnvironmentVariable("CASL_STUB_DIR");
            if (folder == null || !Directory.Exists(folder))
            {
                throw new InvalidOperationException("The platform layer is not installed (CASL_STUB_DIR)");
            }
            return Path.Combine(folder, name);
        }

        public static enReturnCode Read(string name, out string value)
        {
            string file = PathOf(name + ".txt");
            value = File.Exists(file) ? File.ReadAllText(file).Trim() : null;
            return value == null ? enReturnCode.ENUM_NOT_AVAILABLE : enReturnCode.ENUM_SUCCESS;
        }

        public static enReturnCode Read(string name, out uint value)
        {
            string text;
            enReturnCode ret = Read(name, out text);
            value = ret == enReturnCode.ENUM_SUCCESS ? uint.Parse(text) : 0;
            return ret;
        }

        public static enReturnCode Write(string name, object value)
        {
            File.WriteAllText(PathOf(name + ".txt"), value.ToString());
            return enReturnCode.ENUM_SUCCESS;
        }

        public static enReturnCode Load(string callName, out XmlDocument document)
        {
            string file = PathOf(callName + ".xml");
            document = null;
            if (!File.Exists(file))
            {
                return enReturnCode.ENUM_NOT_AVAILABLE;
            }
            document = new XmlDocument();
            document.Load(file);
            return enReturnCode.ENUM_SUCCESS;
        }

        public static void Save(string callName, XmlDocument document)
        {
            document.Save(PathOf(callName + ".xml"));
        }

        public static XmlNodeList Elements(XmlDocument document, string localName)
        {
            return document.GetElementsByTagName(localName, Namespace);
        }

        public static string Value(XmlDocument document, string localName)
        {
            return Elements(document, localName)[0].InnerText;
        }

        public static void AppendLine(string name, string line)
        {
            File.AppendAllText(PathOf(name + ".txt"), line + Environment.NewLine);
        }

        public static int LineCount(string name)
        {
            return File.ReadAllLines(PathOf(name + ".txt")).Length;
        }
    }

    public interface IhpCaslSystem
    {
        enReturnCode GetCapabilities(out XmlDocument response);
        enReturnCode GetSystemID(out string systemID);
        enReturnCode GetCaslVersion(out string version);
        enReturnCode GetPowerSource(out string source);
        enReturnCode SetPowerSource(string source);
        enReturnCode GetALSState(out uint state);
        enReturnCode SetALSState(uint state);
        enReturnCode GetPanelBrightness(uint unit, out uint value);
        enReturnCode SetPanelBrightness(uint unit, uint value);
        enReturnCode GetPanelBrightnessTables(out XmlDocument tables);
    }

    public class ChpCaslSystem : IhpCaslSystem
    {
        public enReturnCode GetCapabilities(out XmlDocument response) { return Store.Load("GetCapabilities", out response); }
        public enReturnCode GetSystemID(out string systemID) { return Store.Read("SystemID", out systemID); }
        public enReturnCode GetCaslVersion(out string version) { return Store.Read("CaslVersion", out version); }
        public enReturnCode GetPowerSource(out string source) { return Store.Read("PowerSource", out source); }
        public enReturnCode SetPowerSource(string source) { return Store.Write("PowerSource", source); }
        public enReturnCode GetALSState(out uint state) { return Store.Read("ALSState", out state); }
        public enReturnCode SetALSState(uint state) { return Store.Write("ALSState", state); }
        public enReturnCode GetPanelBrightness(uint unit, out uint value) { return Store.Read("PanelBrightness" + unit, out value); }
        public enReturnCode SetPanelBrightness(uint unit, uint value) { return Store.Write("PanelBrightness" + unit, value); }
        public enReturnCode GetPanelBrightnessTables(out XmlDocument tables) { return Store.Load("GetPanelBrightnessTables", out tables); }
    }

    public interface IhpCaslPMC
    {
        enReturnCode GetPMCCapabilities(out XmlDocument response);
        enReturnCode GetPMCData(out XmlDocument response);
        enReturnCode GetPMCCalibrationData(out XmlDocument response);
        enReturnCode SetPMCConfiguration(XmlDocument request);
    }

    public class ChpCaslPMC : IhpCaslPMC
    {
        public enReturnCode GetPMCCapabilities(out XmlDocument response) { return Store.Load("GetPMCCapabilities", out response); }
        public enReturnCode GetPMCData(out XmlDocument response) { return Store.Load("GetPMCData", out response); }
        public enReturnCode GetPMCCalibrationData(out XmlDocument response) { return Store.Load("GetPMCCalibrationData", out response); }

        /// <summary>
        /// The requested sample rate becomes the S0 sample rate of the next GetPMCData reply.
        /// </summary>
        public enReturnCode SetPMCConfiguration(XmlDocument request)
        {
            XmlDocument data;
            enReturnCode ret = Store.Load("GetPMCData", out data);
            if (ret == enReturnCode.ENUM_SUCCESS)
            {
                XmlNode s0Record = Store.Elements(data, "S0Record")[0];
                s0Record["SampleRate", s0Record.NamespaceURI].InnerText = Store.Value(request, "SampleRate");
                Store.Save("GetPMCData", data);
            }
            return ret;
        }
    }

    public interface IhpCaslWireless
    {
        enReturnCode GetDeviceInfo(out XmlDocument response);
        enReturnCode SetDeviceState(XmlDocument request);
    }

    public class ChpCaslWireless : IhpCaslWireless
    {
        public enReturnCode GetDeviceInfo(out XmlDocument response) { return Store.Load("GetDeviceInfo", out response); }

        /// <summary>
        /// Sets the current state of every radio on the requested power source.
        /// </summary>
        public enReturnCode SetDeviceState(XmlDocument request)
        {
            XmlDocument devices;
            enReturnCode ret = Store.Load("GetDeviceInfo", out devices);
            if (ret == enReturnCode.ENUM_SUCCESS)
            {
                string powerSource = Store.Value(request, "PowerSource");
                foreach (XmlNode device in Store.Elements(devices, "Device"))
                {
                    if (device["PowerSource", device.NamespaceURI].InnerText == powerSource)
                    {
                        device["CurrentState", device.NamespaceURI].InnerText = Store.Value(request, "RequestedState");
                    }
                }
                Store.Save("GetDeviceInfo", devices);
            }
            return ret;
        }
    }

    public interface IhpCaslToaster
    {
        enReturnCode SendDesktopNotification(ref uint identity, XmlDocument request);
    }

    public class ChpCaslToaster : IhpCaslToaster
    {
        /// <summary>
        /// Appends the title and text to Notifications.txt; the identity handed back is the
        /// notification's number there.
        /// </summary>
        public enReturnCode SendDesktopNotification(ref uint identity, XmlDocument request)
        {
            Store.AppendLine("Notifications", Store.Value(request, "Title") + "\t" + Store.Value(request, "Text"));
            identity = (uint)Store.LineCount("Notifications");
            return enReturnCode.ENUM_SUCCESS;
        }
    }

    public interface IhpCaslEvents
    {
        enReturnCode Register(enEventType type, enEventID id, EventArrivedEventHandler handler);
        enReturnCode UnRegister(enEventID id);
    }

    public class ChpCaslEvents : IhpCaslEvents
    {
        private readonly Dictionary<enEventID, EventArrivedEventHandler> _handlers = new Dictionary<enEventID, EventArrivedEventHandler>();

        public enReturnCode Register(enEventType type, enEventID id, EventArrivedEventHandler handler)
        {
            _handlers[id] = handler;
            return enReturnCode.ENUM_SUCCESS;
        }

        public enReturnCode UnRegister(enEventID id)
        {
            return _handlers.Remove(id) ? enReturnCode.ENUM_SUCCESS : enReturnCode.ENUM_NOT_REGISTERED;
        }
    }
}
