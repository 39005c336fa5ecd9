namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums
{
    /// <summary>
    /// Values 0 to 28 are fixed and Unknown sits apart at 100, so new columns can go in between
    /// without reaching it. Renumbering changes any stored or mapped column ids, and the Restr
    /// entries run from 17 to 28.
    /// </summary>
    public enum DeviceUserCsvColumnType
    {
        /// <summary>
        /// UserName
        /// </summary>
        UserName = 0,

        /// <summary>
        /// UserLogin
        /// </summary>
        UserLogin = 1,

        /// <summary>
        /// UserPassword
        /// </summary>
        UserPassword = 2,

        /// <summary>
        /// UserEmail
        /// </summary>
        UserEmail = 3,

        /// <summary>
        /// UserAuthority
        /// </summary>
        UserAuthority = 4,

        /// <summary>
        /// UserAccountCode
        /// </summary>
        UserAccountCode = 5,

        /// <summary>
        /// UserNewLogin
        /// </summary>
        UserNewLogin = 6,

        /// <summary>
        /// UserNameKana
        /// </summary>
        UserNameKana = 7,

        /// <summary>
        /// IsChangePassword
        /// </summary>
        IsChangePassword = 8,

        /// <summary>
        /// IsDefaultAdmin
        /// </summary>
        IsDefaultAdmin = 9,

        /// <summary>
        /// UserLanguage
        /// </summary>
        UserLanguage = 10,

        /// <summary>
        /// UserDefaultOperation
        /// </summary>
        UserDefaultOperation = 11,

        /// <summary>
        /// UserDefaultAddressBook
        /// </summary>
        UserDefaultAddressBook = 12,

        /// <summary>
        /// UserDefaultExternalAddressBook
        /// </summary>
        UserDefaultExternalAddressBook = 13,

        /// <summary>
        /// UserSendDefaultOperation
        /// </summary>
        UserSendDefaultOperation = 14,

        /// <summary>
        /// UserIdCardInformation
        /// </summary>
        UserIdCardInformation = 15,

        /// <summary>
        /// UserDefaultApplication
        /// </summary>
        UserDefaultApplication = 16,

        /// <summary>
        /// RestrPrintBlackAndWhite
        /// </summary>
        RestrPrintBlackAndWhite = 17,

        /// <summary>
        /// RestrPrintFullColor
        /// </summary>
        RestrPrintFullColor = 18,

        /// <summary>
        /// RestrCopyBlackAndWhite
        /// </summary>
        RestrCopyBlackAndWhite = 19,

        /// <summary>
        /// RestrCopySingleColor
        /// </summary>
        RestrCopySingleColor = 20,

        /// <summary>
        /// RestrCopyFullColor
        /// </summary>
        RestrCopyFullColor = 21,

        /// <summary>
        /// RestrDuplex
        /// </summary>
        RestrDuplex = 22,

        /// <summary>
        /// RestrCombine
        /// </summary>
        RestrCombine = 23,

        /// <summary>
        /// RestrEcoPrint
        /// </summary>
        RestrEcoPrint = 24,

        /// <summary>
        /// RestrFaxTX
        /// </summary>
        RestrFaxTX = 25,

        /// <summary>
        /// RestrSend
        /// </summary>
        RestrSend = 26,

        /// <summary>
        /// RestrStoreInBox
        /// </summary>
        RestrStoreInBox = 27,

        /// <summary>
        /// RestrStoringInMemory
        /// </summary>
        RestrStoringInMemory = 28,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 100,
    }
}
