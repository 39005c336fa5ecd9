/*
 * Action-filter base that rejects a request with a 400 response when the function fixed at
 * construction is not enabled according to the inherited IsFunctionEnabled.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract
{
    public abstract class ValueIndependentFunctionAccessAttribute : FunctionAccessAttribute
    {
        protected Function _obrovikFunction;

        protected ValueIndependentFunctionAccessAttribute(Function obrovikFunction)
        {
            _obrovikFunction = obrovikFunction;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (false == IsFunctionEnabled(_obrovikFunction))
            {
                // Setting context.Result stops the action from running. When the function is
                // enabled, Result is left alone and the action proceeds.
                context.Result = new BadRequestObjectResult($"{_obrovikFunction} is not supported in this configuration");
                return;
            }
        }
    }
}
