/*
 * Base for MVC action filters that gate requests on feature, function or capability state. The
 * state provider is fetched from the IoC container in the constructor, so it must be registered
 * before any derived attribute is created. Capability checks treat every state except Enabled as
 * off.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

public abstract class FunctionAccessAttribute : ActionFilterAttribute
{
	protected IFeatureStateProvider FeatureStateProvider { get; private set; }

	public FunctionAccessAttribute()
	{
		FeatureStateProvider = global::OBROVIK.Utility.Ioc.IoC.Instance().Get<IFeatureStateProvider>();
	}

	protected bool IsFeatureEnabled(Feature obrovikFeature)
	{
		return FeatureStateProvider.IsFeatureEnabled(obrovikFeature);
	}

	protected bool IsFunctionEnabled(Function obrovikFunction)
	{
		return FeatureStateProvider.IsFunctionEnabled(obrovikFunction);
	}

	protected bool IsCapabilityEnabled(Capability obrovikCapability)
	{
		return FeatureStateProvider.GetCapabilityState(obrovikCapability) == CapabilityState.Enabled;
	}
}
