/*
 * Numbers address kinds 1 to 6; no member is 0, so a default value matches none.
 */
namespace OBROVIK.Utility.DomainModel.AddressBook.Enums
{
    /// <summary>
    /// The <see cref="OneTouchAddressType"/>
    /// </summary>
    public enum OneTouchAddressType
    {
        SMB = 1,
        FTP = 2,
        EMAIL = 3,
        FAX = 4,
        IFAX = 5,
        GROUP = 6
    }
}
