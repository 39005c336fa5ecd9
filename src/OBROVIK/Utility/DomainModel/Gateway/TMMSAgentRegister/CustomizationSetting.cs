using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Customizing Settings
    /// </summary>
    public class CustomizationSetting
    {
        /// <summary>
        /// Application Name
        /// </summary>
        [XmlElement(ElementName = "application_name")]
        public string ApplicationName { get; set; }

        /// <summary>
        /// company Logo URL
        /// </summary>
        [XmlElement(ElementName = "company_logo_url")]
        public string CompanyLogoURL { get; set; }

        /// <summary>
        /// Logo Update Time
        /// </summary>
        [XmlElement(ElementName = "logo_update_time")]
        public long LogoUpdateTime { get; set; }

        /// <summary>
        /// Character Color
        /// </summary>
        [XmlElement(ElementName = "character_color")]
        public string CharacterColor { get; set; }

        /// <summary>
        /// Background Color
        /// </summary>
        [XmlElement(ElementName = "background_color")]
        public string BackgroundColor { get; set; }
    }
}
