/*
 * Uses the default settings from LoginControlSettings as the login control sample shown in the API
 * docs.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.SystemConfiguration
{
    public class LoginControlSettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            return LoginControlSettings.GetDefaulSettings();
        }
    }
}
