/*
 * Fixes the function checked by the inherited value-independent filter to
 * AddAndEditReportTemplate. It takes no arguments.
 */
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute;

public class AddAndEditReportTemplateAccessAttribute : ValueIndependentFunctionAccessAttribute
{
	public AddAndEditReportTemplateAccessAttribute()
		: base(Function.AddAndEditReportTemplate)
	{
	}
}
