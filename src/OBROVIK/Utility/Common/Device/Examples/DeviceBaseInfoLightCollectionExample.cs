using System.Collections.Generic;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.Common.Device.Examples
{
    /// <summary>
    /// Sample of the base information of a list of devices (devices/baseinfo routes).
    /// </summary>
    public sealed class DeviceBaseInfoLightCollectionExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new List<DeviceBaseInfoLight>
            {
                new DeviceBaseInfoLight { DeviceId = "PD_SN0001", IpAddress = "10.0.0.1", ModelName = "ExampleModel", SerialNumber = "SN0001" }
            };
        }
    }
}
