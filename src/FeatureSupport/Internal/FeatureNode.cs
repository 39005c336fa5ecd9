/*
 * One feature and the function nodes nested under it, with enabled and visible flags taken from
 * the constructor's configured and capability-supported arguments. Only AddFunction can change the
 * node after construction. Append wraps the current sequence in a new lazy one rather than adding
 * to the stored list.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.FeatureSupport;

namespace FeatureSupport.Internal;

internal class FeatureNode
{
	private Feature feature;

	private IEnumerable<FunctionNode> functions;

	private bool isEnabled;

	private bool isVisible;

	public FeatureNode(Feature feature, IEnumerable<FunctionNode> supportedFunctions, bool isConfigured, bool isSystemCapabilitySupported)
	{
		SetFeature(feature);
		SetFunctions(supportedFunctions);
		SetEnabled(isConfigured);
		SetVisible(isSystemCapabilitySupported);
	}

	public Feature GetFeature()
	{
		return feature;
	}

	public void SetFeature(Feature feature)
	{
		this.feature = feature;
	}

	public IEnumerable<FunctionNode> GetFunctions()
	{
		return functions;
	}

	private void SetFunctions(IEnumerable<FunctionNode> supportedFunctions)
	{
		functions = supportedFunctions;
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

	public void AddFunction(FunctionNode item)
	{
		SetFunctions(GetFunctions().Append(item));
	}
}
