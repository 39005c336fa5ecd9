/*
 * Holds what one device model supports for user management: which user fields exist and their
 * limits, which job restrictions can be set, the simple login limits, and the lists of values a
 * user can pick from. UserModelGroupHandler.LoadUserModel fills an instance from the model group
 * configuration and from device properties, and the Is...Supported methods then answer capability
 * questions from what was filled. A null FieldDescription means the model does not list that
 * field, so null checks act as feature flags. Any collection or property the loader does not
 * assign keeps its default value.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Utility;
using System;

namespace OBROVIK.AccessDevice.UserController.ModelHandling
{
    public class UserModel
    {
        /// <summary>
        /// The model name is used as the cache key and in the XPath lookup by the loader; modelType
        /// comes from the group element's id attribute.
        /// </summary>
        private string modelName;
        private string modelType;

        /// <summary>
        /// Stays 0 when the group has no max-users attribute, which makes IsUsersSupported return
        /// false.
        /// </summary>
        private int maxUsers;
        /// <summary>
        /// Set from the group's delete-defaul-admin attribute; false when that attribute is absent.
        /// </summary>
        private bool isDeleteDefaultAdmin;

        /// <summary>
        /// Each user field description is non-null only if the group's fields-list names that
        /// field, and it then carries the length and character set limits read from the field's
        /// attributes.
        /// </summary>
        private FieldDescription userName;
        private FieldDescription userLogin;
        private FieldDescription userPassword;
        private FieldDescription userEmail;
        private FieldDescription userAccountCode;
        private FieldDescription userAuthority;
        private FieldDescription userNameKana;
        private FieldDescription userLanguage;
        private FieldDescription userDefaultOperation;
        private FieldDescription userSendDefaultOperation;
        private FieldDescription userDefaultAdressBook;
        private FieldDescription userFavApplDefaultOperation;
        private FieldDescription userDefaultApplication;
        private FieldDescription userIdCardInformation;

        /// <summary>
        /// Job restriction flags become true only when the matching restriction element is listed;
        /// they carry no further detail.
        /// </summary>
        private bool supportPrintBlackAndWhite;
        private bool supportPrintFullColor;
        private bool supportCopyBlackAndWhite;
        private bool supportCopySingleColor;
        private bool supportCopyFullColor;
        /// <summary>
        /// Unlike the other restrictions, duplex, combine and eco print keep a full field
        /// description, and their allowed values go into the matching allSupport lists.
        /// </summary>
        private FieldDescription supportDuplex;
        private FieldDescription supportCombine;
        private FieldDescription supportEcoPrint;
        private bool supportFaxTX;
        private bool supportSend;
        private bool supportStoreInBox;
        private bool supportStoringInMemory;


        /// <summary>
        /// Stays 0 when max-simple-logins is absent, which turns simple logins off in
        /// IsSimpleLoginsSupported.
        /// </summary>
        private int maxSipleLogins;
        /// <summary>
        /// Simple login field descriptions, null when the model does not list them.
        /// </summary>
        private FieldDescription simpleLoginName;
        private FieldDescription simpleLoginUserName;
        private FieldDescription simpleLoginPassword;

        /// <summary>
        /// The first five lists are filled from device properties, with entries containing STUB
        /// removed, and are always non-null after loading. The last three come from the val
        /// attributes of the restriction elements' children and stay null when that restriction is
        /// not listed.
        /// </summary>
        private System.Collections.Generic.List<string> allLanguages, allOperations, allSendOperations,
                            allFavApplOperations, allAddressBookTypes, allSupportDuplex, allSupportCombine,
                            allSupportEcoPrint;

        /// <summary>
        /// UserModelGroupHandler sets neither application list, so both stay null unless a caller
        /// assigns them.
        /// </summary>
        private System.Collections.Generic.List<ActivatedApplication> allApplications;
        private System.Collections.Generic.List<ActivatedApplication> allApplicationsXML;

        public UserModel()
        {
            // Set here so that callers reading the default language get an empty string rather
            // than null; the loader does not assign it.
            DefaultUserLanguage = string.Empty;
        }

        /// <summary>
        /// A max-users value of zero or below counts as unsupported.
        /// </summary>
        public bool IsUsersSupported()
        {
            return maxUsers > 0;
        }

        /// <summary>
        /// This check and the field checks after it rely only on nullness. An empty field
        /// description, with no len or chars, still counts as supported.
        /// </summary>
        public bool IsNameSupported()
        {
            return userName != null;
        }

        public bool IsLoginSupported()
        {
            return userLogin != null;
        }

        public bool IsPasswordSupported()
        {
            return userPassword != null;
        }

        public bool IsEmailSupported()
        {
            return userEmail != null;
        }

        public bool IsAuthoritySupported()
        {
            return userAuthority != null;
        }

        public bool IsAccountCodeSupported()
        {
            return userAccountCode != null;
        }

        public bool IsNameKanaSupported()
        {
            return userNameKana != null;
        }

        /// <summary>
        /// Same rule as IsUsersSupported, applied to max-simple-logins.
        /// </summary>
        public bool IsSimpleLoginsSupported()
        {
            return maxSipleLogins > 0;
        }

        public bool IsLoginUserNameUpnFormatSupported()
        {
            // Without a simple login user name field there is no format to check.
            if (simpleLoginUserName == null)
            {
                return false;
            }

            // CharacterSet is read directly, so a field that is present is expected to have its
            // chars attribute set. The comparison ignores case, so upn and UPN both match.
            return simpleLoginUserName.CharacterSet.Equals("UPN", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True if at least one of the nine boolean restriction flags is set. Duplex, combine and
        /// eco print are left out here because they are held as field descriptions.
        /// </summary>
        public bool IsJobAuthorizationSettingsSupported()
        {
            return supportPrintBlackAndWhite || supportPrintFullColor ||
                supportCopyBlackAndWhite || supportCopySingleColor || supportCopyFullColor ||
                supportFaxTX || supportSend || supportStoreInBox ||
                supportStoringInMemory;
        }

        #region Properties

        public string ModelName
        {
            get { return this.modelName; }
            set { this.modelName = value; }
        }

        public string ModelType
        {
            get { return this.modelType; }
            set { this.modelType = value; }
        }

        public int MaxUsers
        {
            get { return this.maxUsers; }
            set { this.maxUsers = value; }
        }

        public bool IsDeleteDefaultAdmin
        {
            get { return this.isDeleteDefaultAdmin; }
            set { this.isDeleteDefaultAdmin = value; }
        }

        public FieldDescription UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        public FieldDescription UserLogin
        {
            get { return this.userLogin; }
            set { this.userLogin = value; }
        }

        public FieldDescription UserPassword
        {
            get { return this.userPassword; }
            set { this.userPassword = value; }
        }

        public FieldDescription UserEmail
        {
            get { return this.userEmail; }
            set { this.userEmail = value; }
        }

        public FieldDescription UserAccountCode
        {
            get { return this.userAccountCode; }
            set { this.userAccountCode = value; }
        }

        public FieldDescription UserAuthority
        {
            get { return this.userAuthority; }
            set { this.userAuthority = value; }
        }

        public FieldDescription UserNameKana
        {
            get { return this.userNameKana; }
            set { this.userNameKana = value; }
        }

        public FieldDescription UserLanguage
        {
            get { return this.userLanguage; }
            set { this.userLanguage = value; }
        }

        /// <summary>
        /// The configuration loader does not fill this; it starts as an empty string from the
        /// constructor.
        /// </summary>
        public string DefaultUserLanguage { get; set; }

        public FieldDescription UserDefaultOperation
        {
            get { return this.userDefaultOperation; }
            set { this.userDefaultOperation = value; }
        }

        public FieldDescription UserSendDefaultOperation
        {
            get { return this.userSendDefaultOperation; }
            set { this.userSendDefaultOperation = value; }
        }

        public FieldDescription UserDefaultAddressBook
        {
            get { return this.userDefaultAdressBook; }
            set { this.userDefaultAdressBook = value; }
        }

        public FieldDescription UserFavApplDefaultOperation
        {
            get { return this.userFavApplDefaultOperation; }
            set { this.userFavApplDefaultOperation = value; }
        }

        public FieldDescription UserIdCardInformation
        {
            get { return this.userIdCardInformation; }
            set { this.userIdCardInformation = value; }
        }

        public FieldDescription UserDefaultApplication
        {
            get { return this.userDefaultApplication; }
            set { this.userDefaultApplication = value; }
        }

        public bool SupportPrintBlackAndWhite
        {
            get { return this.supportPrintBlackAndWhite; }
            set { this.supportPrintBlackAndWhite = value; }
        }

        public bool SupportPrintFullColor
        {
            get { return this.supportPrintFullColor; }
            set { this.supportPrintFullColor = value; }
        }

        public bool SupportCopyBlackAndWhite
        {
            get { return this.supportCopyBlackAndWhite; }
            set { this.supportCopyBlackAndWhite = value; }
        }

        public bool SupportCopySingleColor
        {
            get { return this.supportCopySingleColor; }
            set { this.supportCopySingleColor = value; }
        }

        public bool SupportCopyFullColor
        {
            get { return this.supportCopyFullColor; }
            set { this.supportCopyFullColor = value; }
        }

        public FieldDescription SupportDuplex
        {
            get { return this.supportDuplex; }
            set { this.supportDuplex = value; }
        }

        public FieldDescription SupportCombine
        {
            get { return this.supportCombine; }
            set { this.supportCombine = value; }
        }

        public FieldDescription SupportEcoPrint
        {
            get { return this.supportEcoPrint; }
            set { this.supportEcoPrint = value; }
        }

        public bool SupportFaxTx
        {
            get { return this.supportFaxTX; }
            set { this.supportFaxTX = value; }
        }

        public bool SupportSend
        {
            get { return this.supportSend; }
            set { this.supportSend = value; }
        }

        public bool SupportStoreInBox
        {
            get { return this.supportStoreInBox; }
            set { this.supportStoreInBox = value; }
        }

        public bool SupportStoringInMemory
        {
            get { return this.supportStoringInMemory; }
            set { this.supportStoringInMemory = value; }
        }

        /// <summary>
        /// Upper limit on simple login entries; 0 means the feature is off.
        /// </summary>
        public int MaxSipleLogins
        {
            get { return this.maxSipleLogins; }
            set { this.maxSipleLogins = value; }
        }

        public FieldDescription SimpleLoginName
        {
            get { return this.simpleLoginName; }
            set { this.simpleLoginName = value; }
        }

        public FieldDescription SimpleLoginUserName
        {
            get { return this.simpleLoginUserName; }
            set { this.simpleLoginUserName = value; }
        }

        public FieldDescription SimpleLoginPassword
        {
            get { return this.simpleLoginPassword; }
            set { this.simpleLoginPassword = value; }
        }

        /// <summary>
        /// Values the device reports for the user language property, in the device's order.
        /// </summary>
        public System.Collections.Generic.List<string> AllLanguages
        {
            get { return this.allLanguages; }
            set { this.allLanguages = value; }
        }

        public System.Collections.Generic.List<string> AllOperations
        {
            get { return this.allOperations; }
            set { this.allOperations = value; }
        }

        public System.Collections.Generic.List<string> AllSendOperations
        {
            get { return this.allSendOperations; }
            set { this.allSendOperations = value; }
        }

        public System.Collections.Generic.List<string> AllFavApplOperations
        {
            get { return this.allFavApplOperations; }
            set { this.allFavApplOperations = value; }
        }

        public System.Collections.Generic.List<string> AllAddressBookTypes
        {
            get { return this.allAddressBookTypes; }
            set { this.allAddressBookTypes = value; }
        }
        /// <summary>
        /// Allowed values for the duplex restriction, taken from the val attributes of the
        /// restriction element's children in document order.
        /// </summary>
        public System.Collections.Generic.List<string> AllSupportDuplex
        {
            get { return this.allSupportDuplex; }
            set { this.allSupportDuplex = value; }
        }
        public System.Collections.Generic.List<string> AllSupportCombine
        {
            get { return this.allSupportCombine; }
            set { this.allSupportCombine = value; }
        }

        public System.Collections.Generic.List<string> AllSupportEcoPrint
        {
            get { return this.allSupportEcoPrint; }
            set { this.allSupportEcoPrint = value; }
        }

        public System.Collections.Generic.List<ActivatedApplication> AllApplications
        {
            get { return this.allApplications; }
            set { this.allApplications = value; }
        }

        public System.Collections.Generic.List<ActivatedApplication> AllApplicationsXML
        {
            get { return this.allApplicationsXML; }
            set { this.allApplicationsXML = value; }
        }

        /// <summary>
        /// UserModelGroupHandler never assigns these last auto-properties, so they keep their
        /// defaults unless a caller sets them.
        /// </summary>
        public ExternalAddressBookMapper AddressBookMapper { get; set; }
        public bool IsRemovableMemorySupported { get; set; }

        public string DefaultScreen { get; set; }
        public string DefaultOperation { get; set; }

        #endregion Properties
    }
}
