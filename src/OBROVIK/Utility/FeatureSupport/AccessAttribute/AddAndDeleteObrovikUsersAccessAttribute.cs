/*
 * Fixes the function checked by the inherited value-independent filter to
 * AddAndDeleteObrovikUsers. It takes no arguments.
 */
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute;

public class AddAndDeleteObrovikUsersAccessAttribute : ValueIndependentFunctionAccessAttribute
{
	public AddAndDeleteObrovikUsersAccessAttribute()
		: base(Function.AddAndDeleteObrovikUsers)
	{
	}
}
