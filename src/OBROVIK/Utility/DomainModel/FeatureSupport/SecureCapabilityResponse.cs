using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An object that contains the response from SecureCapability 
    /// </summary>
    [DataContract]
    public class SecureCapabilityResponse
    {
        /// <summary>
        /// Gets or sets the enabled features .
        /// </summary>
        /// <value>
        /// The enabled features.
        /// </value>
        [DataMember(Name = "EnabledFeatures")]
        public List<EnabledFeature> EnabledFeatures { get; set; }
    }
}
