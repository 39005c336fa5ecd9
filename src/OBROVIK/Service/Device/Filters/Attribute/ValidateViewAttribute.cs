/*
 * Runs before a controller action and rejects it unless the view id in the named argument refers
 * to an existing view. GetViewIdFromRequest accepts either a boxed int, which keeps the target
 * type at DeviceGroup, or an automatic-configuration template. A template's first target decides
 * the target type, and its target text is parsed as the id. For example, a plain 5 is checked for
 * existence, while a template whose first target is a Device skips validation. A DeviceGroup
 * target of "abc" yields no id and gets 400 Bad Request. An unknown id gets 404 Not Found.
 */
namespace OBROVIK.Service.Device.Filters.Attribute
{
    using System;
    using System.Linq;

    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.Extensions.Logging;

    using OBROVIK.DataAccess.Data.Abstract;

    using OBROVIK.Utility.Ioc;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.DomainModel.AutomaticConfiguration;

    public class ValidateViewAttribute : ActionFilterAttribute
    {
        private string paramName;

        private ILogger<ValidateViewAttribute> logger => this.lazyLogger.Value;

        /// <summary>
        /// Resolved lazily from the IoC container because attributes cannot receive
        /// constructor-injected services.
        /// </summary>
        private readonly Lazy<ILogger<ValidateViewAttribute>> lazyLogger =
           IoC.Instance().GetLazy<ILogger<ValidateViewAttribute>>();

        private readonly Lazy<IViewDataAccess> lazyViewDataAccess =
           IoC.Instance().GetLazy<IViewDataAccess>();

        protected IViewDataAccess viewDataAccess => this.lazyViewDataAccess.Value;

        public ValidateViewAttribute(string paramName)
        {
            this.paramName = paramName;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Defaults to DeviceGroup so that a plain integer argument is always validated; only a
            // template can change it.
            var targetType = TargetType.DeviceGroup;

            int? viewId = this.GetViewIdFromRequest(context, ref targetType);
            
            // If the target is other than device group, then passing validation
            if (targetType != TargetType.DeviceGroup)
                return;
 
            if (!viewId.HasValue)
            {
                string errDescription = "ViewId are not specified";
                this.logger.LogError($"OnActionExecuting  {errDescription}");
                context.Result = new BadRequestObjectResult(errDescription);
                return;
            }

            if (!this.viewDataAccess.IsViewExists(viewId.Value))
            {
                string errDescription = string.Format("View id not found", viewId.Value);
                this.logger.LogWarning($"OnActionExecuting(). {errDescription}");
                // The 404 body carries the argument name, not the missing id; the id appears only
                // in the log line.
                context.Result = new NotFoundObjectResult(this.paramName);
                return;
            }
        }

        protected virtual int? GetViewIdFromRequest(
            ActionExecutingContext context,
            ref TargetType operationTargetType)
        {
            object value = context.ActionArguments[this.paramName];
            // A boxed int unboxes to a nullable int here; any other type gives null and falls
            // through to the template check.
            int? viewId = value as int?;
            if (viewId.HasValue)
                return viewId;

            var asmplctmpl = value as AutomaticConfigurationTemplate;
            if (asmplctmpl?.TaskDefinitionInfo?.TaskDefinition?.Targets != null)
            {
                operationTargetType = asmplctmpl.TaskDefinitionInfo.TaskDefinition.Targets.FirstOrDefault().TargetType;
                // Only device-group targets carry a view id, so for any other type the method
                // returns null, and OnActionExecuting then passes the request.
                if (operationTargetType == TargetType.DeviceGroup)
                {
                    var id = asmplctmpl.TaskDefinitionInfo.TaskDefinition.Targets.Select(t => t.Target).FirstOrDefault();
                    // The target is stored as text, so a value such as "12" becomes view 12, while
                    // an unparseable value leaves the id null.
                    if (int.TryParse(id, out int v))
                        return v;
                }
            }

            return viewId;
        }
    }
}
