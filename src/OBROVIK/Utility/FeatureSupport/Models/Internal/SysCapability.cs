/*
 * Pairs a capability with its state. FeatureManager treats a missing pair as Disabled.
 */
namespace OBROVIK.Utility.FeatureSupport.Models.Internal;

public class SysCapability
{
	public Capability Name { get; set; }

	public CapabilityState State { get; set; }
}
