/*
 * Fixes the capability checked by the inherited value-independent filter to AnalyticsReporting. It
 * takes no arguments.
 */
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute;

public class ChangeDataReportingSettingsAccessAttribute : ValueIndependentCapabilityAccessAttribute
{
	public ChangeDataReportingSettingsAccessAttribute()
		: base(Capability.AnalyticsReporting)
	{
	}
}
