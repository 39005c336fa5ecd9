/*
 * Returns a fixed TaskStaticticsInformation with 5 active and 10 scheduled tasks for the API
 * documentation.
 */
using OBROVIK.Utility.DomainModel.Dashboard;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.Dashboard
{
    /// <summary>
    /// TaskStaticticsInformation example
    /// </summary>
    public sealed class TaskStaticticsInformationExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            return new TaskStaticticsInformation()
            {
                ActiveTaskCount = 5,
                ScheduledTaskCount = 10,
            };
        }
    }
}
