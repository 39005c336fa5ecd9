/*
 * On/off state of a capability. Disabled is 0, so it is the default.
 */
namespace OBROVIK.Utility.FeatureSupport
{
    public enum CapabilityState
    {
        Disabled = 0,
        Enabled,
    }
}
