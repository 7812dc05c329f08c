using System.Collections.Generic;

namespace PAProgramAccess
{
    public enum PowerScheme
    {
        HighPerformance,
        Balanced,
        PowerSaver,
        Other
    }

    public enum SimulatedPowerSource
    {
        AC,
        DC,
        Normal,
        Unknown
    }

    public enum AeroStatus
    {
        On,
        Off,
        Unavailable
    }

    public enum RadioType
    {
        WLAN,
        WWAN,
        BlueTooth,
        GPS
    }

    /// <summary>
    /// Beyond On and Off, the members name the different ways a device can be disabled.
    /// </summary>
    public enum DeviceStatus
    {
        On,
        Off,
        DisabledF10,
        DisabledHardwareButton,
        DisabledLanWlanSwitching,
        DisabledNoSIM,
        DisabledDeviceManager,
        DisabledMobilityCenter
    }

    /// <summary>
    /// The Update methods push the latest value. The documented ones return whether it changed and
    /// still record the request time when it did not.
    /// </summary>
    public interface Interface
    {
        /// <summary>
        /// Updates the Core with the new radio device list. 
        /// </summary>
        /// <param name="radioDeviceList">Latest list of radio devices</param>
        /// <returns>True if the value was changed, false if it remains the same. Note that this
        /// function still updates the last time a value was requested</returns>
        bool UpdateAllRadioDevices(List<RadioHardware> radioDeviceList);
        /// <summary>
        /// Updates the Core with the current (latest) Aero Status.
        /// </summary>
        /// <param name="newStatus">Current Aero status.</param>
        /// <returns>True if the status was changed, false if it remains the same. Note that this
        /// function still updates the last time a value was requested</returns>
        bool UpdateAeroStatus(AeroStatus newStatus);       

        bool UpdateBatteryPowerInformation(List<BatteryPowerInformation> batteries);
        /// <summary>
        /// Updates the Core with the current (latest) Overall system Power Scheme.
        /// </summary>
        /// <param name="powerScheme">Current overall system power scheme.</param>
        /// <returns>True if the power scheme was changed, false if it remains the same. Note that this
        /// function still updates the last time a value was requested</returns>
        bool UpdatePowerSchemeInformation(PowerScheme powerScheme);

        bool UpdateSystemId(string systemId);

        bool UpdatePMCData(PMCData pmcData);

        /// <summary>
        /// Updates the Core with the current (latest) overall power collection card capabilities.
        /// </summary>
        /// <param name="capabilities">Current PMC capabilities.</param>
        /// <returns>True if the capabilities were different, false if they remain the same. Note that this
        /// function still updates the last time a value was requested</returns>
        bool UpdatePMCCapabilities(PMCCapabilities capabilities);

        /// <summary>
        /// Updates the Core with the current (latest) simulated power source.
        /// This method does NOT return whether the simulated power source has changed or not.
        /// I.E. It is very possible that there is an attempt to update the core with an AC source when
        /// the previous information was already AC --> no notification happens on this method, even
        /// if there was no real Power Source transition (our PS simulation may actually have updated
        /// on our end or by the OS).
        /// </summary>
        /// <param name="simulatedPowerSource">Current simulated power source.</param>
        void UpdateSimulatedPowerSource(SimulatedPowerSource simulatedPowerSource); // useful for restoring sim power source when program loads

        bool UpdateCaslStatus(bool enabled); // purpose is for flagging the casl status so that app can know if casl changed

        bool UpdatePMCCalibrationData(PMCCalibrationData calibration);

        bool UpdatePanelBrightness(int? percent);
        bool UpdateALSState(bool? on);
        void OnScheduleEvent(ScheduleEvent id, object info);
        void OnServiceStopping();
    }

    /// <summary>
    /// Kinds of schedule notification passed to OnScheduleEvent together with an untyped info
    /// object.
    /// </summary>
    public enum ScheduleEvent
    {
        ScheduleChanged,
        TransitionExecuted
    }
}
