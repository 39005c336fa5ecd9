/*
 * An MVC authorization filter attribute that puts a form feature with raised limits on the request
 * before the form is read: no cap on multipart body length, and a per-value length cap given in
 * megabytes. It does nothing when the request already has a form feature whose form has been read.
 */
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Filters;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade.Attributes
{
    /// <summary>
    /// custom defined attribute declared to resolve FormValueCount Overflow issue
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class |
                       System.AttributeTargets.Method)]
    public class RequestFormSizeLimitAttribute : System.Attribute, IAuthorizationFilter
    {
        private readonly FormOptions _formOptions;

        public RequestFormSizeLimitAttribute(int valueCountLimit)
        {
            // The argument is in megabytes, so 4 gives 4 * 1024 * 1024 = 4194304 bytes allowed per
            // form value.
            _formOptions = new FormOptions()
            {
                MultipartBodyLengthLimit = long.MaxValue,
                ValueLengthLimit = valueCountLimit * 1024 * 1024,
            };
        }

        public void OnAuthorization(AuthorizationFilterContext context)
        {
            var features = context.HttpContext.Features;
            var formFeature = features.Get<IFormFeature>();

            if (formFeature == null || formFeature.Form == null)
            {
                features.Set<IFormFeature>(new FormFeature(context.HttpContext.Request, _formOptions));
            }
        }
    }
}
