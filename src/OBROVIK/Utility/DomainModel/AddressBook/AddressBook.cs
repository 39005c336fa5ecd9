/*
 * Serializable address book holding contacts, groups and one-touch keys as three sequences.
 * IsEmpty and BackupIds both walk all three, so none of them may be null when either is called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract(Name = "addressBook")]
    public class AddressBook
    {
        [DataMember(Name = "contacts")] public IEnumerable<PersonalAddressValue> Contacts { get; set; }

        [DataMember(Name = "groups")] public IEnumerable<GroupAddressValue> Groups { get; set; }

        [DataMember(Name = "keys")] public IEnumerable<OneTouchKeyValue> Keys { get; set; }

        public bool IsEmpty()
        {
            return !Contacts.Any() && !Groups.Any() && !Keys.Any();
        }

        /// <summary>
        /// Stores each item's current Id as its submitted id, so the ids sent can still be read
        /// after Id changes.
        /// </summary>
        public void BackupIds()
        {
            foreach (var contact in Contacts)
                contact.BackupId();

            foreach (var group in Groups)
                group.BackupId();

            foreach (var oneTouchKeyValue in Keys)
                oneTouchKeyValue.BackupId();
        }
    }
}
