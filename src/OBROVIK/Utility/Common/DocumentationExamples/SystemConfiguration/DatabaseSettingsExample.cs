/*
 * Supplies the sample database connection settings shown in the API docs, with a loopback server
 * address, port 1433 and placeholder credentials.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.SystemConfiguration
{
    public class DatabaseSettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new DatabaseSettings
            {
                Server = "127.0.0.1",
                PortNumber = 1433,
                UserID = "DbAdmin",
                Password = "password",
            };
        }
    }
}
