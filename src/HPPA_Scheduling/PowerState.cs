/*
 * Three power states: running, standby and hibernation.
 */
namespace HPPA_Scheduling {
    public enum PowerState {
        On,
        Standby,
        Hibernate
    }
}
