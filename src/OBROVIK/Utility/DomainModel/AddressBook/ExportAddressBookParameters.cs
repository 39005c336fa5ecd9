/*
 * Export parameters that carry the ids of the selected entries as "selectedIds" and the user's
 * language as "userLanguage".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract]
    public class ExportAddressBookParameters
    {
        [DataMember(Name = "selectedIds")]
        public List<int> SelectedIds { get; set; }

        [DataMember(Name = "userLanguage")]
        public string UserLanguage { get; set; }
    }
}
