/*
 * XML element describing duplex and color support, black-and-white and color print speeds, and a
 * tdrs_device switch. The two nullable members are written only when they hold a value, through
 * the ShouldSerialize methods below.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class DeviceCapability
    {
        [XmlElement("duplex")]
        public OnOffType DuplexSupport { get; set; }
        [XmlElement("color")]
        public OnOffType ColorSupport { get; set; }
        [XmlElement("print_speed_bw")]
        public int PrintSpeedBW { get; set; }
        [XmlElement("print_speed_color")]
        public int? PrintSpeedColor { get; set; }
        [XmlElement("tdrs_device")]
        public OnOffType? TdrsDevice { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name, and when it returns false for a null value
        /// the print_speed_color element is left out of the output.
        /// </summary>
        public bool ShouldSerializePrintSpeedColor()
        {
            return PrintSpeedColor != null;
        }

        public bool ShouldSerializeTdrsDevice()
        {
            return TdrsDevice != null;
        }
    }
}
