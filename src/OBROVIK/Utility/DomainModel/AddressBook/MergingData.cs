using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract(Name = "mergingData")]
    public class MergingData<T>
    {
        /// <summary>
        /// Serialized as "keys" although the property is Items; renaming either side breaks
        /// existing payloads.
        /// </summary>
        [DataMember(Name = "keys")]
        public IEnumerable<T> Items { get; set; }

        [DataMember(Name = "mergingOption")]
        public MergingOptions MergingOption { get; set; }
    }
}
