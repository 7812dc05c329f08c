/*
 * Commands a client can send to the service. They register a callback url; change the power
 * scheme, simulated power source, radios, Aero, ALS and brightness; request data; reload the
 * schedule; or suspend the system.
 */
using PAProgramAccess;

namespace PAServiceAccess
{
    public interface Interface
    {
        bool Register(string url);
        bool SetActivePowerPersonality(PowerScheme newPowerPersonality);
        void SetPowerSource(SimulatedPowerSource newSource);
        bool EnableRadioDevice(string deviceId, bool enabled);
        void SetAeroEnabled(bool enabled);
        bool RequestDataUpdate();

        void SuspendSystem(bool hibernate);
        void ReloadSchedule();
        void SetALSState(bool enabled);
        void SetPanelBrightness(int percent);
        void ApplicationIsVisible();
    }
}
