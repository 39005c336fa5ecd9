using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.AddressBook.Enums
{
    /// <summary>
    /// Address book contact type.
    /// </summary>
    public enum AddressBookEntryType
    {
        /// <summary>
        /// Represents Contact.
        /// </summary>
        [LocalizationKey("str_lbl_Contact")]
        Contact = 0,

        /// <summary>
        /// Represents Group.
        /// </summary>
        [LocalizationKey("str_lbl_Group")]
        Group = 1,

        /// <summary>
        /// Represents OneTouchKey.
        /// </summary>
        [LocalizationKey("str_lbl_OneTouchKey")]
        OneTouchKey = 2,
    }
}
