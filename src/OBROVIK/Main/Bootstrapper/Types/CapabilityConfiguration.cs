using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;

namespace OBROVIK.Main.Bootstrapper.Types
{
    /// <summary>
    /// The "capabilities" section of the profile; a missing switch stays false, so the capability
    /// reads as disabled.
    /// </summary>
    [DataContract]
    public class CapabilityConfiguration
    {
        [DataMember]
        public bool httpConnection { get; set; }

        [DataMember]
        public bool analyticsReporting { get; set; }

        /// <summary>
        /// The capability set handed to the feature manager.
        /// </summary>
        public IEnumerable<SysCapability> ToSysCapabilities()
        {
            return new List<SysCapability>
            {
                new SysCapability { Name = Capability.HttpConnection, State = httpConnection ? CapabilityState.Enabled : CapabilityState.Disabled },
                new SysCapability { Name = Capability.AnalyticsReporting, State = analyticsReporting ? CapabilityState.Enabled : CapabilityState.Disabled }
            };
        }
    }
}
