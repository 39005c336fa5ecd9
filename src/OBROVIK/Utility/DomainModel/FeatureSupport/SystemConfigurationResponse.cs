/*
 * Response contract for system configuration. It holds integer feature-set and rebranding values,
 * a documentation path, an OS platform enum value and a region string, all under camel-case names.
 */
namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    using OBROVIK.Utility.DomainModel.FeatureSupport.Enums;
    using System.Runtime.Serialization;

    [DataContract]
    public class SystemConfigurationResponse
    {
        [DataMember(Name = "featureSet")]
        public int FeatureSet { get; set; }

        [DataMember(Name = "rebranding")]
        public int Rebranding { get; set; }

        [DataMember(Name = "documentationPath")]
        public string DocumentationPath { get; set; }

        /// <summary>
        /// The JSON name is "osPlatform", while the property itself is named Platform.
        /// </summary>
        [DataMember(Name = "osPlatform")]
        public OSPlatform Platform { get; set; }

        [DataMember(Name = "region")]
        public string Region { get; set; }
    }
}
