/*
 * Answers with 400 Bad Request, without running the action, when a request carries an
 * AutomaticDiscovery value but the configuration lacks the scheduling function. The constructor's
 * accessor type is handed to the base class, which uses it to pull that value from the action
 * context.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute
{
    public class ScheduleAutomaticDiscoveryAccessAttribute : ValueDependentFunctionAccessAttribute
    {
        protected override System.Type ExpectedPropertyType => typeof(AutomaticDiscovery);

        public ScheduleAutomaticDiscoveryAccessAttribute(
            System.Type scheduleAutoDiscoverAccessor) : base(scheduleAutoDiscoverAccessor){ }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // A request without such a value passes whatever the configuration.
            if (ExtractPropertyValue<AutomaticDiscovery>(context) != null && 
                !IsFunctionEnabled(Function.ScheduleAutomaticDiscovery))
            {
                context.Result = new BadRequestObjectResult("Scheduling automatic discovery tasks are not supported in this configuration");
                return;
            }
        }
    }
}
