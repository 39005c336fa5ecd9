/*
 * Holds the main profile settings bound by data-contract serialization, combining scalar options
 * with nested settings objects such as Quartz, Security and StartupConfiguration.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Main.Bootstrapper.Types
{
    [DataContract]
    public class ProfileMain
    {
        [DataMember]
        public IEnumerable<HostProcess> processes { get; set; }

        [DataMember]
        public string gaTrackingId { get; set; }

        [DataMember]
        public int workersLimit { get; set; }

        [DataMember(Name = "startupConfiguration")]
        public StartupConfiguration startupConfiguration { get; set; }

        /// <summary>
        /// The serialized key is "capabilities", so input that uses the property name
        /// capabilityConfiguration as its key will not fill this property.
        /// </summary>
        [DataMember(Name = "capabilities")]
        public CapabilityConfiguration capabilityConfiguration { get; set; }

        [DataMember]
        public Security security { get; set; }

        [DataMember]
        public Quartz quartz { get; set; }

        [DataMember]
        public string dordalixUrlPattern { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays null and can be told apart from zero, unlike
        /// workersLimit, which stays 0.
        /// </summary>
        [DataMember]
        public int? dordalixConnectionPort { get; set; }

        [DataMember]
        public IEnumerable<AdLdapSettings> adLdap { get; set; }

        [DataMember]
        public AdGroupsSettings adGroups { get; set; }

        [DataMember]
        public bool disableSmartDiscovery { get; set; }

        [DataMember]
        public bool disableWindowsAuthentication { get; set; }

        [DataMember]
        public int LDACustomPort { get; set; }
    }
}
