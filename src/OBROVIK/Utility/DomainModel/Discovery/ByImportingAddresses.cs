using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Search of the addresses imported from a file.
    /// </summary>
    [DataContract(Name = "byImportingAddresses")]
    public class ByImportingAddresses
    {
        [DataMember(Name = "addresses")]
        public IEnumerable<string> Addresses { get; set; }
    }
}
