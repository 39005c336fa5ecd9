namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Represents an address book entry such as contact, contact group, 
    /// <see cref="PersonalAddressValue"/> for details.
    /// </summary>
    public interface IAddressBookItem
    {
        /// <summary>
        /// Gets or sets the identifier of the item.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// The identifier of the item after processing.
        /// </summary>
        int SubmittedId { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        string DisplayName { get; set; }
    }
}
