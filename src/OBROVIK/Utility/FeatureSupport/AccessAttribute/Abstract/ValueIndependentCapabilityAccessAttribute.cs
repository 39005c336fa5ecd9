/*
 * Action-filter base that rejects a request with a 400 response when the capability fixed at
 * construction is not enabled according to the inherited IsCapabilityEnabled.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract
{
    public abstract class ValueIndependentCapabilityAccessAttribute : FunctionAccessAttribute
    {
        protected Capability _obrovikCapability;

        protected ValueIndependentCapabilityAccessAttribute(Capability obrovikCapability)
        {
            _obrovikCapability = obrovikCapability;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (false == IsCapabilityEnabled(_obrovikCapability))
            {
                // Setting context.Result stops the action from running. When the capability is
                // enabled, Result is left alone and the action proceeds.
                context.Result = new BadRequestObjectResult($"{_obrovikCapability} is not supported in this configuration");
                return;
            }
        }
    }
}
