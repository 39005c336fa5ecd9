/*
 * Supplies the sample body of the get-security-settings response for the API docs, with the HTTPS
 * mode set to None.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.SystemConfiguration
{
    public class GetSecuritySettingsResponseExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new GetSecuritySettingsResponse
            {
                Https = HttpsMode.None,
            };
        }
    }
}
