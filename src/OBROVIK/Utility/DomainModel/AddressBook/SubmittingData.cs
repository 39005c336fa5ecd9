using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Represents submitting devices Address Book items.
    /// </summary>
    /// <typeparam name="T">
    /// Type of address book items.
    /// </typeparam>
    [DataContract(Name = "submittingData")]
    public class SubmittingData<T>
        where T : IAddressBookItem
    {
        /// <summary>
        /// Gets or sets a collection of newly added items.
        /// </summary>
        [DataMember(Name = "added")]
        public IEnumerable<T> AddedItems { get; set; }

        /// <summary>
        /// Gets or sets a collection of edited items.
        /// </summary>
        [DataMember(Name = "edited")]
        public IEnumerable<T> EditedItems { get; set; }

        /// <summary>
        /// Gets or sets a collection of deleted items.
        /// </summary>
        [DataMember(Name = "deleted")]
        public IEnumerable<T> DeletedItems { get; set; }
    }
}
