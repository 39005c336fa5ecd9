using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceList
{
    /// <summary>
    /// Example of the device IDs of a view
    /// </summary>
    public class DeviceIdsExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new[] { "test_device1", "test_device2" };
        }
    }
}
