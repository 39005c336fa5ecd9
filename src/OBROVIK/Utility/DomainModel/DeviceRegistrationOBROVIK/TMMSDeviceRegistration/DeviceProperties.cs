/*
 * Describes one device's properties as XML: type, vendor, product name, versions, unique and
 * network information, capabilities, time zone, unit configuration, display language and supported
 * setting categories. Most members are nested element types. The three List members are written as
 * repeated elements with no wrapper, so a device with two network interfaces yields two
 * network_information siblings.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class DeviceProperties
    {
        [XmlElement("device_type")]
        public DeviceType DeviceType { get; set; }
        [XmlElement("vendor_name")]
        public string VendorName { get; set; }
        [XmlElement("product_name")]
        public ProductName ProductName { get; set; }
        [XmlElement("version_information")]
        public List<VersionInformation> VersionInformation { get; set; }
        [XmlElement("unique_information")]
        public UniqueInformation UniqueInformation { get; set; }
        [XmlElement("network_information")]
        public List<NetworkInformation> NetworkInformation { get; set; }
        [XmlElement("capabilities")]
        public DeviceCapability DeviceCapability { get; set; }        
        /// <summary>
        /// Plain int with no ShouldSerialize method, so time_zone is always written, and is written
        /// as 0 when it was never set.
        /// </summary>
        [XmlElement("time_zone")]
        public int TimeZone { get; set; }
        [XmlElement("unit_configuration")]
        public UnitConfiguration UnitConfiguration  { get; set; }
        [XmlElement("display_language")]
        public DisplayLanguage DisplayLanguage { get; set; }            
        [XmlElement("supported_setting_category")]
        public List<SettingCategoryInformationType> SupporttedSettingCategory { get; set; }
    }
}
