/*
 * Numbers contact properties 1 to 32 without gaps; the names match PersonalAddressValue
 * properties, and the password fields have no entry.
 */
namespace OBROVIK.Utility.DomainModel.AddressBook.Enums
{
    /// <summary>
    /// Represents the Address Book Contact's visible properties.
    /// </summary>
    public enum PersonalAddressProperties
    {
        Id = 1,
        DisplayName = 2,
        /// <summary>
        /// SendKeisyou takes 3 here, so DisplayNameKana is 4, unlike its 3 in
        /// GroupAddressProperties.
        /// </summary>
        SendKeisyou = 3,

        DisplayNameKana = 4,
        MailAddress = 5,
        SendCorpName = 6,
        SendPostName = 7,
        SendAddrName = 8,

        SmbHostName = 9,
        SmbPath = 10,
        SmbLoginName = 11,
        SmbPort = 12,
        FtpPath = 13,
        FtpHostName = 14,
        FtpLoginName = 15,
        FtpPort = 16,

        FaxNumber = 17,
        FaxSubaddress = 18,
        FaxCommSpeed = 19,
        FaxECM = 20,
        FaxEncryptKeyNumber = 21,
        FaxEncryption = 22,
        FaxEncryptBoxEnabled = 23,
        FaxEncryptBoxID = 24,

        InetFAXAddr = 25,
        InetFAXMode = 26,
        InetFAXResolution = 27,
        InetFAXFileType = 28,
        IFaxSendModeType = 29,
        InetFAXDataSize = 30,
        /// <summary>
        /// Both enum-typed members are views: 31 reads InetFAXResolution (27), and 32 reads
        /// InetFAXDataSize (30).
        /// </summary>
        InetFAXResolutionEnum = 31,
        InetFAXPaperSizeEnum = 32,
    }
}
