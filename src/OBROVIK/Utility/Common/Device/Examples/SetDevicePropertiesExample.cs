using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.Common.Device.Examples
{
    /// <summary>
    /// Sample request of the devices/general-properties routes: the tags to set.
    /// </summary>
    public sealed class SetDevicePropertiesExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new SetDevicePropertiesRequest { Tags = new DeviceTags { Tags = new[] { "floor-2" } } };
        }
    }
}
