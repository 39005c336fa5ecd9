/*
 * Holds one device user's account data in mutable fields: login and password, names, email,
 * authority level, account code, per-user default screens and application, and a set of function
 * restriction flags and strings. Instances come from one of four field constructors, the copy
 * constructor or Clone. There are two comparisons. Equals checks a fixed subset of five fields,
 * while AreEqual checks every field, so the one a caller picks decides whether password or
 * restriction changes count as differences.
 */
namespace OBROVIK.AccessDevice.UserController.ValueObjects
{
    using System;

    /// <summary>
    /// Every string field except userNewLogin and userIdCardInformation starts as string.Empty, so
    /// those two stay null until they are set or copied.
    /// </summary>
    public class UserValue
    {
        public const string NOT_SUPPORTED = "N/A";
        /// <summary>
        /// Stays 0 under every constructor that does not take an authority argument.
        /// </summary>
        private int userAuthority;
        private string userNewLogin;
        private bool isChangePassword;
        private bool isDefaultAdmin;
        private string userIdCardInformation;
        private string userName = string.Empty;
        private string userLogin = string.Empty;
        private string userPassword = string.Empty;
        private string userEmail = string.Empty;
        private string userAccountCode = string.Empty;
        private string userNameKana = string.Empty;
        private string userLanguage = string.Empty;
        private string userDefaultOperation = string.Empty;
        private string userDefaultAdressBook = string.Empty;
        private string userDefaultExternalAdressBook = string.Empty;
        private string userSendDefaultOperation = string.Empty;
        private string userDefaultApplication = string.Empty;
        /// <summary>
        /// The three restriction strings start empty, not holding any named setting.
        /// </summary>
        private string restrDuplex = string.Empty;
        private string restrCombine = string.Empty;
        private string restrEcoPrint = string.Empty;
        /// <summary>
        /// All nine boolean restriction flags start true. Only the copy constructor or a setter
        /// changes them.
        /// </summary>
        private bool restrPrintBlackAndWhite = true;
        private bool restrPrintFullColor = true;
        private bool restrCopyBlackAndWhite = true;
        private bool restrCopySingleColor = true;
        private bool restrCopyFullColor = true;
        private bool restrFaxTX = true;
        private bool restrSend = true;
        private bool restrStoreInBox = true;
        private bool restrStoringInMemory = true;

        /// <summary>
        /// Leaves every field at its initializer value. The two flag assignments repeat the bool
        /// default of false.
        /// </summary>
        public UserValue()
        {
            this.isChangePassword = false;
            this.isDefaultAdmin = false;
        }

        /// <summary>
        /// The user controller factory builds its admin value with this form from the adaptor's
        /// login name and password. Every other field keeps its initializer value, and passing null
        /// stores null in place of the empty default.
        /// </summary>
        public UserValue(
            string userLogin,
            string userPassword)
        {
            this.userLogin = userLogin;
            this.userPassword = userPassword;
            this.isChangePassword = false;
            this.isDefaultAdmin = false;
        }

        /// <summary>
        /// Sets the seven basic account fields. Language, default screens, new login, ID card data
        /// and restrictions keep their initial values, and both flags are false.
        /// </summary>
        public UserValue(
            string userName,
            string userLogin,
            string userPassword,
            string userEmail,
            int userAuthority,
            string userAccountCode,
            string userNameKana)
        {
            this.userName = userName;
            this.userLogin = userLogin;
            this.userPassword = userPassword;
            this.userEmail = userEmail;
            this.userAuthority = userAuthority;
            this.userAccountCode = userAccountCode;
            this.userNameKana = userNameKana;
            this.isChangePassword = false;
            this.isDefaultAdmin = false;
        }

        /// <summary>
        /// Same as the seven-argument form, but it also sets the change-password and default-admin
        /// flags.
        /// </summary>
        public UserValue(
            string userName,
            string userLogin,
            string userPassword,
            string userEmail,
            int userAuthority,
            string userAccountCode,
            string userNameKana,
            bool isChangePassword,
            bool isDefaultAdmin)
        {
            this.userName = userName;
            this.userLogin = userLogin;
            this.userPassword = userPassword;
            this.userEmail = userEmail;
            this.userAuthority = userAuthority;
            this.userAccountCode = userAccountCode;
            this.userNameKana = userNameKana;
            this.isChangePassword = isChangePassword;
            this.isDefaultAdmin = isDefaultAdmin;
        }

        /// <summary>
        /// Copies all 29 properties through their setters, so the copy is AreEqual to the source. A
        /// null source throws NullReferenceException on the first read. Every field is a string,
        /// bool or int, so the copy shares no mutable state with the source. For example, setting
        /// RestrSend to false on the copy leaves the source's RestrSend true.
        /// </summary>
        public UserValue(UserValue user)
        {
            this.UserName = user.UserName;
            this.UserLogin = user.UserLogin;
            this.UserPassword = user.UserPassword;
            this.UserEmail = user.UserEmail;
            this.UserAuthority = user.UserAuthority;
            this.UserAccountCode = user.UserAccountCode;
            this.UserNewLogin = user.UserNewLogin;
            this.UserNameKana = user.UserNameKana;
            this.IsChangePassword = user.IsChangePassword;
            this.IsDefaultAdmin = user.IsDefaultAdmin;
            this.UserLanguage = user.UserLanguage;
            this.UserDefaultOperation = user.UserDefaultOperation;
            this.UserDefaultAddressBook = user.UserDefaultAddressBook;
            this.UserDefaultExternalAddressBook = user.UserDefaultExternalAddressBook;
            this.UserSendDefaultOperation = user.UserSendDefaultOperation;
            this.UserIdCardInformation = user.UserIdCardInformation;
            this.UserDefaultApplication = user.UserDefaultApplication;
            this.RestrPrintBlackAndWhite = user.RestrPrintBlackAndWhite;
            this.RestrPrintFullColor = user.RestrPrintFullColor;
            this.RestrCopyBlackAndWhite = user.RestrCopyBlackAndWhite;
            this.RestrCopySingleColor = user.RestrCopySingleColor;
            this.RestrCopyFullColor = user.RestrCopyFullColor;
            this.RestrDuplex = user.RestrDuplex;
            this.RestrCombine = user.RestrCombine;
            this.RestrEcoPrint = user.RestrEcoPrint;
            this.RestrFaxTX = user.RestrFaxTX;
            this.RestrSend = user.RestrSend;
            this.RestrStoreInBox = user.RestrStoreInBox;
            this.RestrStoringInMemory = user.RestrStoringInMemory;
        }

        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// UserListValue finds users by this value with case-sensitive String.Equals, and a null
        /// login on a list entry throws when that entry is reached.
        /// </summary>
        public string UserLogin
        {
            get
            {
                return this.userLogin;
            }

            set
            {
                this.userLogin = value;
            }
        }

        /// <summary>
        /// Compared only by AreEqual; Equals ignores it.
        /// </summary>
        public string UserPassword
        {
            get
            {
                return this.userPassword;
            }

            set
            {
                this.userPassword = value;
            }
        }

        public string UserEmail
        {
            get
            {
                return this.userEmail;
            }

            set
            {
                this.userEmail = value;
            }
        }

        /// <summary>
        /// Plain int with no range check here.
        /// </summary>
        public int UserAuthority
        {
            get
            {
                return this.userAuthority;
            }

            set
            {
                this.userAuthority = value;
            }
        }

        public string UserAccountCode
        {
            get
            {
                return this.userAccountCode;
            }

            set
            {
                this.userAccountCode = value;
            }
        }

        /// <summary>
        /// Null unless set or copied. AreEqual compares it and Equals ignores it.
        /// </summary>
        public string UserNewLogin
        {
            get
            {
                return this.userNewLogin;
            }

            set
            {
                this.userNewLogin = value;
            }
        }

        public string UserNameKana
        {
            get
            {
                return this.userNameKana;
            }

            set
            {
                this.userNameKana = value;
            }
        }

        /// <summary>
        /// False unless set by the nine-argument constructor, this setter or a copy.
        /// </summary>
        public bool IsChangePassword
        {
            get
            {
                return this.isChangePassword;
            }

            set
            {
                this.isChangePassword = value;
            }
        }

        public bool IsDefaultAdmin
        {
            get
            {
                return this.isDefaultAdmin;
            }

            set
            {
                this.isDefaultAdmin = value;
            }
        }

        /// <summary>
        /// Starts empty and is not set by any constructor except the copy constructor.
        /// </summary>
        public string UserLanguage
        {
            get
            {
                return this.userLanguage;
            }

            set
            {
                this.userLanguage = value;
            }
        }

        public string UserDefaultOperation
        {
            get
            {
                return this.userDefaultOperation;
            }

            set
            {
                this.userDefaultOperation = value;
            }
        }

        public string UserDefaultAddressBook
        {
            get
            {
                return this.userDefaultAdressBook;
            }

            set
            {
                this.userDefaultAdressBook = value;
            }
        }

        public string UserDefaultExternalAddressBook
        {
            get
            {
                return this.userDefaultExternalAdressBook;
            }

            set
            {
                this.userDefaultExternalAdressBook = value;
            }
        }

        public string UserSendDefaultOperation
        {
            get
            {
                return this.userSendDefaultOperation;
            }

            set
            {
                this.userSendDefaultOperation = value;
            }
        }

        /// <summary>
        /// Null by default, like UserNewLogin.
        /// </summary>
        public string UserIdCardInformation
        {
            get
            {
                return this.userIdCardInformation;
            }

            set
            {
                this.userIdCardInformation = value;
            }
        }

        public string UserDefaultApplication
        {
            get
            {
                return this.userDefaultApplication;
            }

            set
            {
                this.userDefaultApplication = value;
            }
        }

        /// <summary>
        /// True by default, and likewise for every other boolean restriction below.
        /// </summary>
        public bool RestrPrintBlackAndWhite
        {
            get
            {
                return this.restrPrintBlackAndWhite;
            }

            set
            {
                this.restrPrintBlackAndWhite = value;
            }
        }

        public bool RestrPrintFullColor
        {
            get
            {
                return this.restrPrintFullColor;
            }

            set
            {
                this.restrPrintFullColor = value;
            }
        }

        public bool RestrCopyBlackAndWhite
        {
            get
            {
                return this.restrCopyBlackAndWhite;
            }

            set
            {
                this.restrCopyBlackAndWhite = value;
            }
        }

        public bool RestrCopySingleColor
        {
            get
            {
                return this.restrCopySingleColor;
            }

            set
            {
                this.restrCopySingleColor = value;
            }
        }

        public bool RestrCopyFullColor
        {
            get
            {
                return this.restrCopyFullColor;
            }

            set
            {
                this.restrCopyFullColor = value;
            }
        }

        /// <summary>
        /// Stored as free text with no check against any set of allowed values.
        /// </summary>
        public string RestrDuplex
        {
            get
            {
                return this.restrDuplex;
            }

            set
            {
                this.restrDuplex = value;
            }
        }

        public string RestrCombine
        {
            get
            {
                return this.restrCombine;
            }

            set
            {
                this.restrCombine = value;
            }
        }

        public string RestrEcoPrint
        {
            get
            {
                return this.restrEcoPrint;
            }

            set
            {
                this.restrEcoPrint = value;
            }
        }

        public bool RestrFaxTX
        {
            get
            {
                return this.restrFaxTX;
            }

            set
            {
                this.restrFaxTX = value;
            }
        }

        public bool RestrSend
        {
            get
            {
                return this.restrSend;
            }

            set
            {
                this.restrSend = value;
            }
        }

        public bool RestrStoreInBox
        {
            get
            {
                return this.restrStoreInBox;
            }

            set
            {
                this.restrStoreInBox = value;
            }
        }

        public bool RestrStoringInMemory
        {
            get
            {
                return this.restrStoringInMemory;
            }

            set
            {
                this.restrStoringInMemory = value;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of the exact runtime type. Because every field is a
        /// string, bool or int, the clone is fully independent. The caller must cast the returned
        /// object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Compares only name, login, email, authority and account code, and only when o has
        /// exactly this runtime type. A null o throws from GetType, and a null name, login, email
        /// or account code on o also throws. For example, two users that differ only in password
        /// give true here but false from AreEqual.
        /// </summary>
        public bool Equals(object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                var user = (UserValue)o;
                return user.UserName.Equals(this.userName) && user.UserLogin.Equals(this.userLogin) && user.UserEmail.Equals(this.userEmail) && user.UserAuthority == this.userAuthority && user.UserAccountCode.Equals(this.userAccountCode);
            }

            return false;
        }

        /// <summary>
        /// Compares all 29 properties. string.Compare treats two nulls as equal and ranks null
        /// below any string, so null and empty differ: a default null UserNewLogin against "" gives
        /// a nonzero result and false. The string checks are culture-sensitive and case-sensitive,
        /// and a null user throws NullReferenceException.
        /// </summary>
        public bool AreEqual(UserValue user) =>
                   string.Compare(this.UserName, user.UserName) == 0 &&
                    string.Compare(this.UserLogin, user.UserLogin) == 0 &&
                    string.Compare(this.UserPassword, user.UserPassword) == 0 &&
                    string.Compare(this.UserEmail, user.UserEmail) == 0 &&
                    this.UserAuthority == user.UserAuthority &&
                    string.Compare(this.UserAccountCode, user.UserAccountCode) == 0 &&
                    string.Compare(this.UserNewLogin, user.UserNewLogin) == 0 &&
                    string.Compare(this.UserNameKana, user.UserNameKana) == 0 &&
                    this.IsChangePassword == user.IsChangePassword &&
                    this.IsDefaultAdmin == user.IsDefaultAdmin &&
                    string.Compare(this.UserLanguage, user.UserLanguage) == 0 &&
                    string.Compare(this.UserDefaultOperation, user.UserDefaultOperation) == 0 &&
                    string.Compare(this.UserDefaultAddressBook, user.UserDefaultAddressBook) == 0 &&
                    string.Compare(this.UserDefaultExternalAddressBook, user.UserDefaultExternalAddressBook) == 0 &&
                    string.Compare(this.UserSendDefaultOperation, user.UserSendDefaultOperation) == 0 &&
                    string.Compare(this.UserIdCardInformation, user.UserIdCardInformation) == 0 &&
                    string.Compare(this.UserDefaultApplication, user.UserDefaultApplication) == 0 &&
                    this.RestrPrintBlackAndWhite == user.RestrPrintBlackAndWhite &&
                    this.RestrPrintFullColor == user.RestrPrintFullColor &&
                    this.RestrCopyBlackAndWhite == user.RestrCopyBlackAndWhite &&
                    this.RestrCopySingleColor == user.RestrCopySingleColor &&
                    this.RestrCopyFullColor == user.RestrCopyFullColor &&
                    string.Compare(this.RestrDuplex, user.RestrDuplex) == 0 &&
                    string.Compare(this.RestrCombine, user.RestrCombine) == 0 &&
                    string.Compare(this.RestrEcoPrint, user.RestrEcoPrint) == 0 &&
                    this.RestrFaxTX == user.RestrFaxTX &&
                    this.RestrSend == user.RestrSend &&
                    this.RestrStoreInBox == user.RestrStoreInBox &&
                    this.RestrStoringInMemory == user.RestrStoringInMemory;
    }
}
