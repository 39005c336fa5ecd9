/*
 * XML element giving a product's name and absolute_name; DeviceProperties uses it for its
 * product_name child.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class ProductName
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
    }
}
