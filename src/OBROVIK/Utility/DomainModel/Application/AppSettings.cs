/*
 * Groups startup settings into one mutable bag: connection and database settings, scheduler
 * key/value pairs, URL patterns, ports, directory and group settings, and switches. It holds no
 * logic or validation, so unset strings and objects stay null and unset flags stay false.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.DomainModel.Application
{
    public class AppSettings
    {
        public string ConnectionString { get; set; }

        public DatabaseSettings DatabaseSettings { get; set; }

        public NameValueCollection QuartzSettings { get; set; }

        public string DORDALIXUrlPattern { get; set; }

        public string UIProcessUrl { get; set; }

        public FeatureSet FeatureSet { get; set; }

        public Brand Branding { get; set; }

        public string HttpPort { get; set; }

        public string HttpsPort { get; set; }

        public string TrustedCertificatesThumbprintsRegistryKey { get; set; }

        /// <summary>
        /// Null means no port was given, which a plain int could not tell apart from zero.
        /// </summary>
        public int? DORDALIXConnectionPort { get; set; }

        public IEnumerable<AdLdapSettings> AdLdap { get; set; }

        public AdGroupsSettings AdGroups { get; set; }

        public DateTime ObrovikStartTime { get; set; }

        public bool DisableSmartDiscovery { get; set; }

        public bool DisableWindowsAuthentication { get; set; }

        public int LDACustomPort { get; set; }

        /// <summary>
        /// Nullable, so it has three states: true, false, and null for not set.
        /// </summary>
        public bool? IsSecureMode { get; set; }
    }
}
