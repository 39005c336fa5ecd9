/*
 * One function entry in a feature node. Its function, enabled flag and visible flag are set only
 * through the constructor, because the setters are private.
 */
using OBROVIK.Utility.FeatureSupport;

namespace FeatureSupport.Internal;

internal class FunctionNode
{
	private Function function;

	private bool isEnabled;

	private bool isVisible;

	public FunctionNode(Function function, bool isConfigured, bool isSystemCapabilitySupported)
	{
		SetFunction(function);
		SetEnabled(isConfigured);
		SetVisible(isSystemCapabilitySupported);
	}

	public Function GetFunction()
	{
		return function;
	}

	private void SetFunction(Function function)
	{
		this.function = function;
	}

	public bool IsEnabled()
	{
		return isEnabled;
	}

	private void SetEnabled(bool isConfigured)
	{
		isEnabled = isConfigured;
	}

	public bool IsVisible()
	{
		return isVisible;
	}

	private void SetVisible(bool isSystemCapabilitySupported)
	{
		isVisible = isSystemCapabilitySupported;
	}
}
