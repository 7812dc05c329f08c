/*
 * Describes one radio device: power state, status, type, device id, power source, whether it is
 * logical, and its friendly name. It can be built from individual values or copied from another
 * instance. Only RadioStatus and FriendlyName have public setters, so those two are the only
 * properties callers can change after construction.
 */
using System;

namespace PAProgramAccess
{

    /// <summary>
    /// IXVEVO Radio Hardware
    /// </summary>
    [Serializable]
    public class RadioHardware
    {
        /// <summary>
        /// No argument is validated; null strings and any byte value for powerSource are stored as
        /// given.
        /// </summary>
        public RadioHardware(bool powered, DeviceStatus deviceStatus, RadioType radioType, string deviceId, byte powerSource, bool logicalDevice, string friendlyName)
        {
            this.Powered = powered;
            this.Type = radioType;
            this.DeviceId = deviceId;            
            this.PowerSource = powerSource;
            this.RadioStatus = deviceStatus;
            this.IsLogicalDevice = logicalDevice;
            this.FriendlyName = friendlyName;
        }


        /// <summary>
        /// Copies every property value into a new object, so later assignments to RadioStatus or
        /// FriendlyName on either instance do not show on the other. rh must not be null, since its
        /// properties are read directly.
        /// </summary>
        public RadioHardware(RadioHardware rh)
        {
            this.Powered = rh.Powered;
            this.Type = rh.Type;
            this.DeviceId = rh.DeviceId;          
            this.PowerSource = rh.PowerSource;
            this.RadioStatus = rh.RadioStatus;
            this.IsLogicalDevice = rh.IsLogicalDevice;
            this.FriendlyName = rh.FriendlyName;
        }

        /// <summary>
        /// The radio powered
        /// <value>True if the radio is powered</value>
        /// </summary>
        public bool Powered { get; private set; }

        /// <summary>
        /// The radio status
        /// <value>The current radio status</value>
        /// </summary>
        public DeviceStatus RadioStatus { get; set; }

        /// <summary>
        /// The radio type
        /// <value>TheRadioType</value> of this object (i.e. WWAN, WLAN, Bluetooth)
        /// </summary>
        public RadioType Type { get; private set; }
        
        /// <summary>
        /// Device ID
        /// <value>The device id</value>
        /// </summary>
        public string DeviceId { get; private set; }

        /// <summary>
        /// Power Source(AC(0) / Battery(1))
        /// <value>The Power Source that this device comes from. (AC(0) / Battery(1))</value>
        /// </summary>
        public byte PowerSource { get; private set; }

        /// <summary>
        /// The device substrate
        /// <value>True if the device is logical.(i.e. it's not a physical device, but managed by an adapter or an embedded driver).</value>
        /// </summary>
        public bool IsLogicalDevice { get; private set; }

        /// <summary>
        /// The friendly device name (WMI friendly name)
        /// <value>The friendly name of the device as it is seen in the device manager</value>
        /// </summary>
        public string FriendlyName { get; set; }
    }
}
