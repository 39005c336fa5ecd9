/*
 * Gives the documentation a sample properties response: one device whose property dictionary,
 * keyed by DevicePropertiesEnum, holds only its IP address.
 */
using System.Collections.Generic;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.Common.Device.Examples
{
    /// <summary>
    /// Sample of the properties of a list of devices (POST devices/properties).
    /// </summary>
    public sealed class PropertyRowCollectionExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new List<PropertyRow>
            {
                new PropertyRow
                {
                    // The id and address match the other device samples, so all the documents
                    // describe the same device.
                    DeviceId = "PD_SN0001",
                    Properties = new Dictionary<DevicePropertiesEnum, string> { { DevicePropertiesEnum.IpAddress, "10.0.0.1" } }
                }
            };
        }
    }
}
