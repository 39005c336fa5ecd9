/*
 * Returns a fixed DeviceStatusStatisticInformation for the API documentation, with a count for
 * each device status.
 */
using OBROVIK.Utility.DomainModel.Dashboard;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.Dashboard
{
    /// <summary>
    /// DeviceStatusStatisticInformation example
    /// </summary>
    public class DeviceStatusStatisticInformationExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // Ready is set to 10 and every other status is set to 0.
            return new DeviceStatusStatisticInformation
            {
                PaperJam = 0,
                CoverOpen = 0,
                AddToner = 0,
                AddPaper = 0,
                Offline = 0,
                NeedsAttention = 0,
                LowToner = 0,
                LowPaper = 0,
                Ready = 10,
                Printing = 0,
                CallForService = 0,
                NotConnected = 0,
                DeepSleep = 0
            };
        }
    }
}
