using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Group Information
    /// </summary>
    public class GroupInformation
    {
        /// <summary>
        /// Group Name
        /// </summary>
        [XmlElement(ElementName = "group_name")]
        public string GroupName { get; set; }

        /// <summary>
        /// Group Label
        /// </summary>
        [XmlElement(ElementName = "label")]
        public GroupLabelType GroupLabelType { get; set; }

        /// <summary>
        /// Group Description
        /// </summary>
        [XmlElement(ElementName = "description")]
        public string Description { get; set; }

    }
}
