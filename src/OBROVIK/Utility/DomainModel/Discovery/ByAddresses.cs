using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Search of the given IP addresses and host names.
    /// </summary>
    [DataContract(Name = "byAddresses")]
    public class ByAddresses
    {
        [DataMember(Name = "addresses")]
        public IEnumerable<string> Addresses { get; set; }
    }
}
