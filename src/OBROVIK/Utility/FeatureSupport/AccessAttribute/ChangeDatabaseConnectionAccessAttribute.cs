/*
 * Fixes the function checked by the inherited value-independent filter to
 * ChangeDatabaseConnection. It takes no arguments.
 */
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute;

public class ChangeDatabaseConnectionAccessAttribute : ValueIndependentFunctionAccessAttribute
{
	public ChangeDatabaseConnectionAccessAttribute()
		: base(Function.ChangeDatabaseConnection)
	{
	}
}
