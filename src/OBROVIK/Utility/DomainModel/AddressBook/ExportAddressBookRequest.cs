/*
 * Export request that carries only the selected entry ids, serialized as "selectedIds".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract]
    public class ExportAddressBookRequest
    {
        [DataMember(Name = "selectedIds")]
        public List<int> SelectedIds { get; set; }
    }
}
