namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    using DomainModel.DeviceUsersManagement.Enums;
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the information for a device user.
    /// Depending on how this model is used, not all properties might be filled.
    /// </summary>
    [DataContract(Name = "editUser")]
    public class DeviceUser
    {
        #region Properties
        //#Authentication
        /// <summary>
        /// This is used to differentiate a user with other users.
        /// </summary>
        [FromForm(Name = "userLogin")]
        [DataMember(Name = "userLogin")]
        public string UserLogin { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        [FromForm(Name = "userName")]
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// User name in Kana.
        /// </summary>
        [FromForm(Name = "userNameKana")]
        [DataMember(Name = "userNameKana")]
        public string UserNameKana { get; set; }

        /// <summary>
        /// User password.
        /// </summary>
        [FromForm(Name = "userPassword")]
        [DataMember(Name = "userPassword")]
        public string UserPassword { get; set; }

        /// <summary>
        /// This is the email address of the user.
        /// </summary>
        [FromForm(Name = "userEmail")]
        [DataMember(Name = "userEmail")]
        public string UserEmail { get; set; }

        /// <summary>
        /// If true, the user can be allowed administrator access.
        /// Default is false.
        /// 
        /// Not implemented on device
        /// </summary>
        [FromForm(Name = "allowAdministratorAccess")]
        [DataMember(Name = "allowAdministratorAccess")]
        public bool AllowAdministratorAccess { get; set; }

        /// <summary>
        /// If true, the users privilage is allowed to change.
        /// Default is false.
        /// </summary>
        [FromForm(Name = "isAllowAdministratorAccessEnabled")]
        [DataMember(Name = "isAllowAdministratorAccessEnabled")]
        public bool IsAllowAdministratorAccessEnabled { get; set; }

        //##Service
        /// <summary>
        /// This is the account id field.
        /// </summary>
        [FromForm(Name = "userAccountId")]
        [DataMember(Name = "userAccountId")]
        public string UserAccountId { get; set; }

        //##Display
        /// <summary>
        /// Sets the user default language.
        /// </summary>
        [FromForm(Name = "userLanguage")]
        [DataMember(Name = "userLanguage")]
        public string UserLanguage { get; set; }

        /// <summary>
        /// The name of the screen that appears when the user has logged on to the service.
        /// </summary>
        [FromForm(Name = "defaultScreen")]
        [DataMember(Name = "defaultScreen")]
        public string DefaultScreen { get; set; }

        /// <summary>
        /// Sets the default contact/group that is displayed in the address book for the user.
        /// </summary>
        [FromForm(Name = "defaultAddressBook")]
        [DataMember(Name = "defaultAddressBook")]
        public string DefaultAddressBook { get; set; }

        /// <summary>
        /// The name of the screen that appears when the user has logged on to the service.
        /// </summary>
        [FromForm(Name = "defaultScreenForSendFax")]
        [DataMember(Name = "defaultScreenForSendFax")]
        public string DefaultScreenForSendFax { get; set; }

        //##Card
        /// <summary>
        /// Specifies the ID card information registered with the device.
        /// This is obtained by reading an ID card with the device.
        /// </summary>
        [FromForm(Name = "idCardInformation")]
        [DataMember(Name = "idCardInformation")]
        public string IdCardInformation { get; set; }

        //##Applications
        /// <summary>
        /// The name of the screen that appears when the user has logged on to the service.
        /// </summary>
        [FromForm(Name = "defaultScreenForFavoritesApplication")]
        [DataMember(Name = "defaultScreenForFavoritesApplication")]
        public string DefaultScreenForFavoritesApplication { get; set; }

        /// <summary>
        /// This is used to set whether to display the list of available applications or display the screen defined in the User's Default Application.
        /// The device must support this property.
        /// </summary>
        [FromForm(Name = "defaultApp")]
        [DataMember(Name = "defaultApp")]
        public string DefaultApplication { get; set; }

        /// <summary>
        /// If the default application has to be changed by the user.
        /// </summary>
        [FromForm(Name = "isDefaultApplicationEnabaled")]
        [DataMember(Name = "isDefaultApplicationEnabaled")]
        public bool IsDefaultApplicationEnabaled { get; set; }

        //##Device Restrictions
        /// <summary>
        /// Restricts printing when the black and white selection is made.
        /// </summary>
        [FromForm(Name = "restrPrintBlackAndWhite")]
        [DataMember(Name = "restrPrintBlackAndWhite")]
        public bool RestrPrintBlackAndWhite { get; set; }

        /// <summary>
        /// Restricts printing when the full color selection is made.
        /// </summary>
        [FromForm(Name = "restrPrintFullColor")]
        [DataMember(Name = "restrPrintFullColor")]
        public bool RestrPrintFullColor { get; set; }

        /// <summary>
        /// Restricts copying when the black and white selection is made.
        /// </summary>
        [FromForm(Name = "restrCopyBlackAndWhite")]
        [DataMember(Name = "restrCopyBlackAndWhite")]
        public bool RestrCopyBlackAndWhite { get; set; }

        /// <summary>
        /// Restricts copying when the single color selection is made.
        /// </summary>
        [FromForm(Name = "restrCopySingleColor")]
        [DataMember(Name = "restrCopySingleColor")]
        public bool RestrCopySingleColor { get; set; }

        /// <summary>
        /// Restricts copying when the full color selection is made.
        /// </summary>
        [FromForm(Name = "restrCopyFullColor")]
        [DataMember(Name = "restrCopyFullColor")]
        public bool RestrCopyFullColor { get; set; }

        /// <summary>
        /// Restricts fax.
        /// </summary>
        [FromForm(Name = "restrFaxTX")]
        [DataMember(Name = "restrFaxTX")]
        public bool RestrFaxTX { get; set; }

        /// <summary>
        /// Restricts sending.
        /// </summary>
        [FromForm(Name = "restrSend")]
        [DataMember(Name = "restrSend")]
        public bool RestrSend { get; set; }

        /// <summary>
        /// Restricts storing.
        /// </summary>
        [FromForm(Name = "restrStoreInBox")]
        [DataMember(Name = "restrStoreInBox")]
        public bool RestrStoreInBox { get; set; }

        /// <summary>
        /// Restricts storing in memory. The form and contract names match the property name in
        /// camel case. Renaming either attribute stops existing form posts and serialized payloads
        /// from binding to it. When the field is missing from a posted form, the bool keeps its
        /// default of false.
        /// </summary>
        [FromForm(Name = "restrStoringInMemory")]
        [DataMember(Name = "restrStoringInMemory")]
        public bool RestrStoringInMemory { get; set; }

        /// <summary>
        /// Restricts the aspect of printing on both sides of the paper.
        /// </summary>
        [FromForm(Name = "restrDuplex")]
        [DataMember(Name = "restrDuplex")]
        public DuplexRestriction RestrDuplex { get; set; }

        /// <summary>
        /// Restricts the combining of multiple pages of original data to print them on one sheet.
        /// </summary>
        [FromForm(Name = "restrCombine")]
        [DataMember(Name = "restrCombine")]
        public CombineRestriction RestrCombine { get; set; }

        /// <summary>
        /// Restricts the machine's energy-saving printing capabilities.
        /// </summary>
        [FromForm(Name = "restrEcoPrint")]
        [DataMember(Name = "restrEcoPrint")]
        public EcoPrintRestriction RestrEcoPrint { get; set; }

        /// <summary>
        /// If the idcard has been activated via the idcard activation on the touchscreen device.
        /// </summary>
        [FromForm(Name = "isIdCardActivated")]
        [DataMember(Name = "isIdCardActivated")]
        public bool IsIdCardActivated { get; set; }

        /// <summary>
        /// If user is an administrator.
        /// </summary>
        [FromForm(Name = "isDefaultAdmin")]
        [DataMember(Name = "isDefaultAdmin")]
        public bool IsDefaultAdmin { get; set; }
        #endregion
    }
}
