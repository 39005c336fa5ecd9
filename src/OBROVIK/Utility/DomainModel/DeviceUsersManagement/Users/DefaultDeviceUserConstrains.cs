/*
 * Describes what a device allows for its users: a maximum user count, maximum field lengths, lists
 * of selectable languages, default screens, address books and apps, each paired with a flag saying
 * whether that choice is supported, plus print, copy, fax, send and storage capability flags.
 * AccountValue supplies the code-and-name pairs for the account list. Both classes are plain
 * containers with no checks of their own, and no list property is initialized, so each stays null
 * until set.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    /// <summary>
    /// Code-and-name pair; the parameterless constructor leaves both values null.
    /// </summary>
    public class AccountValue
    {
        public AccountValue()
        {
        }

        public AccountValue(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Shows the name only when a code is present: Code "A1" with Name "Sales" gives "Sales", a
        /// null or empty Code gives "" even if Name is set, and a set Code with a null Name returns
        /// null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Code))
            {
                return Name;
            }
            return "";
        }
    }

    public class DefaultDeviceUserConstrains
    {
        public int MaxUsers { get; set; }

        public List<AccountValue> Accounts { get; set; }

        public List<string> AllLanguagesList { get; set; }

        public bool IsAllLanguagesSupported { get; set; }

        public List<string> DefaultScreenList { get; set; }

        public bool IsDefaultScreenSupported { get; set; }

        public List<string> DefaultScreenForSendFaxList { get; set; }

        public bool IsDefaultScreenForSendFaxSupported { get; set; }

        public List<string> DefaultAddressBookList { get; set; }

        public bool IsDefaultAddressBookSupported { get; set; }

        public List<string> DefaultScreenForFavoritesAppList { get; set; }

        public bool IsDefaultScreenForFavoritesAppSupported { get; set; }

        public List<string> DefaultAppList { get; set; }

        public bool IsDefaultAppSupported { get; set; }

        public bool IsIdCardSupported { get; set; }

        public bool SupportPrintBlackAndWhite { get; set; }

        public bool SupportPrintFullColor { get; set; }

        public bool SupportCopyBlackAndWhite { get; set; }

        public bool SupportCopySingleColor { get; set; }

        public bool SupportCopyFullColor { get; set; }

        public bool SupportFaxTx { get; set; }

        public bool SupportSend { get; set; }

        public bool SupportStoreInBox { get; set; }

        public bool SupportStoringInMemory { get; set; }

        public bool SupportDuplex { get; set; }

        public bool SupportCombine { get; set; }

        public bool SupportEcoPrint { get; set; }

        public bool IsEmailSupported { get; set; }

        public bool IsJobAuthorizationSettingsSupported { get; set; }

        /// <summary>
        /// These maximum lengths for login, user name, password and e-mail are only stored here;
        /// nothing in this class enforces them.
        /// </summary>
        public int LoginMaxLength { get; set; }

        public int UserNameMaxLength { get; set; }

        public int UserPassMaxLength { get; set; }

        public int UserEmailMaxLength { get; set; }

        public bool IsDeleteDefaultAdminAllowed { get; set; }

        public bool IsUserNameSupported { get; set; }

        public bool IsAccountNameSupported { get; set; }

        public bool IsAccountIdSupported { get; set; }
    }
}
