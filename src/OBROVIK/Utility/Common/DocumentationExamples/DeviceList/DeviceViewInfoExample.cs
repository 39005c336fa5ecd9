/*
 * Gives the documentation a sample view summary: the "All devices" view with a device count of 10.
 */
using OBROVIK.Utility.DomainModel.DeviceList;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceList
{
    /// <summary>
    /// DeviceViewInfo example
    /// </summary>
    public class DeviceViewInfoExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new DeviceViewInfo
            {
                ViewName = "All devices",
                NumberOfDevices = 10
            };
        }
    }
}
