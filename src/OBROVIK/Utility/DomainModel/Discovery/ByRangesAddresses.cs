/*
 * Holds the address ranges searched by one discovery task, as the byRangesAddresses member of
 * DiscoveryDetails.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Search of IP address ranges.
    /// </summary>
    [DataContract(Name = "byRangesAddresses")]
    public class ByRangesAddresses
    {
        /// <summary>
        /// Each entry gives both ends as strings.
        /// </summary>
        [DataMember(Name = "rangesAddresses")]
        public IEnumerable<RangeAddress> RangesAddresses { get; set; }
    }
}
