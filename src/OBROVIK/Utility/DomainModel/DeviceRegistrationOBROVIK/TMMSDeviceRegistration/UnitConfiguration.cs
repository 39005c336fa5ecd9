using System.Collections.Generic;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Unit configuration
    /// </summary>
    public class UnitConfiguration
    {
        #region Input Information

        /// <summary>
        /// Input information
        /// </summary>
        [XmlElement("input_information")]
        public List<InputInformation> InputInformation { get; set; }

        #endregion

        #region Output Option Information

        /// <summary>
        /// Output information
        /// </summary>
        [XmlElement("output_option_information")]
        public List<OutputOptionInformation> OutputOptionInformation { get; set; }

        #endregion

        #region Toner Information

        /// <summary>
        /// Toner information
        /// </summary>
        [XmlElement("toner_information")]
        public List<TonerConfiguration> TonerInformation { get; set; }

        #endregion

        #region Scanner Information

        /// <summary>
        /// Scanner information
        /// </summary>
        [XmlElement("scanner_information")]
        public List<ScannerInformation> ScannerInformation { get; set; }

        #endregion

        #region Memory Device Information

        /// <summary>
        /// Memory device information
        /// </summary>
        [XmlElement("memory_device_information")]
        public List<MemoryDeviceInformation> MemoryDeviceInformation { get; set; }

        #endregion

        #region Functionality Information

        /// <summary>
        /// Functionnality information
        /// </summary>
        [XmlElement("funtionality_information")]
        public List<FunctionalityInformation> FunctionalityInformation { get; set; }

        #endregion

        #region USB Device Information


        /// <summary>
        /// USB Device Information
        /// </summary>
        [XmlElement("usb_device_information")]
        public List<USBDeviceType> USBDeviceInformation { get; set; }

        #endregion

        #region Default Unit Information

        /// <summary>
        /// Default Unit Information
        /// </summary>
        [XmlElement("default_unit_information")]
        public List<DefaultUnitInformation> DefaultUnitInformation { get; set; }

        #endregion
    }
}
