/*
 * Gives Swashbuckle a sample connection test result to show in the API docs: a Succeeded status
 * with an empty description.
 */
using OBROVIK.Utility.DomainModel.Connection;
using Swashbuckle.AspNetCore.Filters;

namespace OBROVIK.Utility.Common.DocumentationExamples.Connection
{
    public class ConnectionTestResultExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new ConnectionTestResult
            {
                Status = Status.Succeeded,
                Description = string.Empty,
            };
        }
    }
}
