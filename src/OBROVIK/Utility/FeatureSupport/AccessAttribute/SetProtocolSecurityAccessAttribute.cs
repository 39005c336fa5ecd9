/*
 * Turns an action into a 400 Bad Request when the extracted HttpsMode is Off and the
 * HttpConnection capability is not Enabled. Any other mode passes without checking the capability.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute;

public class SetProtocolSecurityAccessAttribute : ValueDependentFunctionAccessAttribute
{
	protected override Type ExpectedPropertyType => typeof(HttpsMode);

	public SetProtocolSecurityAccessAttribute(Type protocolSecurityAccessor)
		: base(protocolSecurityAccessor)
	{
	}

	public override void OnActionExecuting(ActionExecutingContext context)
	{
		// A capability missing from the manager's list counts as Disabled, so with no
		// HttpConnection entry every Off request is rejected.
		if (ExtractPropertyValue<HttpsMode>(context) == HttpsMode.Off && !IsCapabilityEnabled(Capability.HttpConnection))
		{
			context.Result = new BadRequestObjectResult("Unencrypted HTTP connections are disabled in this configuration");
		}
	}
}
