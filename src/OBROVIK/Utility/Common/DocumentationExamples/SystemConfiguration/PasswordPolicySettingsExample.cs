/*
 * Uses the default settings from PasswordPolicySettings as the password policy sample shown in the
 * API docs.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.SystemConfiguration
{
    public class PasswordPolicySettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            return PasswordPolicySettings.GetDefaulSettings();
        }
    }
}
