/*
 * Numbers group address properties; 33 to 37 continue past PersonalAddressProperties' highest
 * value, 32.
 */
namespace OBROVIK.Utility.DomainModel.AddressBook.Enums
{
    public enum GroupAddressProperties
    {
        Id = 1,
        DisplayName = 2,
        DisplayNameKana = 3,
        IdFTP = 33,
        IdSMB = 34,
        IdFAX = 35,
        IdMail = 36,
        IdIFax = 37,
    }
}
