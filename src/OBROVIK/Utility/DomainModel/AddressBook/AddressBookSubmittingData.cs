/*
 * Carries the items to add to an address book, with one SubmittingData for each kind of entry:
 * contacts, groups and one-touch keys. The three-collection constructor fills only AddedItems of
 * each. BackupIds reads Contacts, Groups and Keys and their AddedItems, so all of them must be set
 * before it runs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract(Name = "addressBookSubmittingData")]
    public class AddressBookSubmittingData
    {
        [DataMember(Name = "contacts")]
        public SubmittingData<PersonalAddressValue> Contacts { get; set; }

        [DataMember(Name = "groups")]
        public SubmittingData<GroupAddressValue> Groups { get; set; }

        [DataMember(Name = "keys")]
        public SubmittingData<OneTouchKeyValue> Keys { get; set; }

        /// <summary>
        /// Leaves Contacts, Groups and Keys null, so they must be assigned before BackupIds is
        /// called.
        /// </summary>
        public AddressBookSubmittingData()
        { }

        public AddressBookSubmittingData(
            IReadOnlyCollection<PersonalAddressValue> contactsToAdd,
            IReadOnlyCollection<GroupAddressValue> groupsToAdd,
            IReadOnlyCollection<OneTouchKeyValue> keysToAdd)
        {
            Contacts = new SubmittingData<PersonalAddressValue>()
            {
                AddedItems = contactsToAdd
            };

            Groups = new SubmittingData<GroupAddressValue>()
            {
                AddedItems = groupsToAdd
            };

            Keys = new SubmittingData<OneTouchKeyValue>()
            {
                AddedItems = keysToAdd
            };
        }

        /// <summary>
        /// Walks only AddedItems and copies each item's current Id into its submitted id.
        /// </summary>
        public void BackupIds()
        {
            foreach (var contact in Contacts.AddedItems)
                contact.BackupId();

            foreach (var group in Groups.AddedItems)
                group.BackupId();

            foreach (var oneTouchKeyValue in Keys.AddedItems)
                oneTouchKeyValue.BackupId();
        }
    }
}
