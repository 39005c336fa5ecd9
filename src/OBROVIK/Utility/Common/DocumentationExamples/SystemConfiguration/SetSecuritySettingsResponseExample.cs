/*
 * Supplies a sample set-security-settings response for the API docs, whose Error field carries a
 * placeholder message.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.SystemConfiguration
{
    public class SetSecuritySettingsResponseExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new SetSecuritySettingsResponse
            {
                Error = "Message",
            };
        }
    }
}
