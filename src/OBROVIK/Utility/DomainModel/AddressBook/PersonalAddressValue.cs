using OBROVIK.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.DomainModel.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Model of Contact (device personal address)
    /// </summary>
    [DataContract(Name = "contact")]
    public class PersonalAddressValue : IAddressBookItem
    {
        /// <summary>
        /// Represents new id which will be set by device for newly created contact
        /// </summary>
        public const int DefaultNewId = -1;
        /// <summary>
        /// Represents the default FTP port
        /// </summary>
        public const int FtpDefaultPort = 21;
        /// <summary>
        /// Represents the default SMB port
        /// </summary>
        public const int SmbDefaultPort = 445;

        /// <summary>
        /// Fixed to Contact because this class only models personal contacts, not groups or
        /// one-touch keys.
        /// </summary>
        private const AddressBookEntryType Contact = AddressBookEntryType.Contact;

        /// <summary>
        /// The parameterless constructor leaves the contact unnumbered, so the device assigns the
        /// number on creation. -1 is the same value as DefaultNewId.
        /// </summary>
        public PersonalAddressValue()
        {
            Id = -1;
        }

        /// <summary>
        /// Use this constructor for a contact that already exists on the device, or one whose
        /// number is chosen ahead of time.
        /// </summary>
        public PersonalAddressValue(int id)
        {
            Id = id;
        }

        #region WID properties

        /// <summary>
        /// Number of the contact.
        /// </summary>
        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id { get; set; } = DefaultNewId;

        /// <summary>
        /// Number of the contact before edit
        /// </summary>
        [DataMember(Name = "oldNumber")]
        public int IdOld { get; set; } = DefaultNewId;

        /// <summary>
        /// Address book contact type.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public static AddressBookEntryType Type { get; set; }

        /// <summary>
        /// Personal address display name.
        /// </summary>
        [DataMember(Name = "displayName")]
        [Required]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Personal address display name in Katakana.
        /// </summary>
        [DataMember(Name = "displayNameKana")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
        public string DisplayNameKana { get; set; } = string.Empty;

        /// <summary>
        /// E-mail address.
        /// </summary>
        [DataMember(Name = "mail")]
        [StringLength(128)]
        [EmailValidation]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_MAILADDRESS_LABEL")]
        public string MailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Sender's organization name used for e-mail.
        /// </summary>
        [DataMember(Name = "company")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDCORPNAME_LABEL")]
        public string SendCorpName { get; set; } = string.Empty;

        /// <summary>
        /// Sender's department name used for e-mail.
        /// </summary>
        [DataMember(Name = "department")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDPOSTNAME_LABEL")]
        public string SendPostName { get; set; } = string.Empty;

        /// <summary>
        /// Sender's name used for e-mail.
        /// </summary>
        [DataMember(Name = "recipient")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDADDRNAME_LABEL")]
        public string SendAddrName { get; set; } = string.Empty;

        /// <summary>
        /// Host name of SMB destination.
        /// </summary>
        [DataMember(Name = "smbHostname")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBHOSTNAME_LABEL")]
        public string SmbHostName { get; set; } = string.Empty;

        /// <summary>
        /// Path of SMB destination on SMB server.
        /// </summary>
        [DataMember(Name = "smbPath")]
        [StringLength(128)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBPATH_LABEL")]
        public string SmbPath { get; set; } = string.Empty;

        /// <summary>
        /// SMB username.
        /// </summary>
        [DataMember(Name = "smbLogin")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBLOGINNAME_LABEL")]
        public string SmbLoginName { get; set; } = string.Empty;

        /// <summary>
        /// SMB password.
        /// </summary>
        [DataMember(Name = "smbPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_smb_password")]
        public string SmbLoginPasswd { get; set; } = string.Empty;

        /// <summary>
        /// SMB password has been changed.
        /// </summary>
        [DataMember(Name = "smbPasswordChanged")]
        public bool SmbPasswordChanged
        { get; set; }

        /// <summary>
        /// Port of SMB server.
        /// </summary>
        [DataMember(Name = "smbPort")]
        [Range(1, 65535)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBPORT_LABEL")]
        public int SmbPort { get => smbPort; set => smbPort = value; }

        /// <summary>
        /// Path of destination FTP server.
        /// </summary>
        [DataMember(Name = "ftpPath")]
        [StringLength(128)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPPATH_LABEL")]
        public string FtpPath { get; set; } = string.Empty;

        /// <summary>
        /// Host name of FTP server.
        /// </summary>
        [DataMember(Name = "ftpHostname")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPHOSTNAME_LABEL")]
        public string FtpHostName { get; set; } = string.Empty;

        /// <summary>
        /// FTP username.
        /// </summary>
        [DataMember(Name = "ftpLogin")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPLOGINNAME_LABEL")]
        public string FtpLoginName { get; set; } = string.Empty;

        /// <summary>
        /// FTP password.
        /// </summary>
        [DataMember(Name = "ftpPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_ftp_password")]
        public string FtpLoginPasswd { get; set; } = string.Empty;

        /// <summary>
        /// FTP password has been changed.
        /// </summary>
        [DataMember(Name = "ftpPasswordChanged")]
        public bool FtpLoginPasswdChanged
        { get; set; }

        /// <summary>
        /// Port of FTP server.
        /// </summary>
        [DataMember(Name = "ftpPort")]
        [Range(0, 65535)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPPORT_LABEL")]
        public int FtpPort { get => ftpPort; set => ftpPort = value; }

        /// <summary>
        /// Destination fax number.
        /// </summary>
        [DataMember(Name = "faxNumber")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXNUMBER_LABEL")]
        public string FaxNumber { get; set; } = string.Empty;

        /// <summary>
        /// Fax subaddress.
        /// </summary>
        [DataMember(Name = "faxSubaddress")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXSUBADDRESS_LABEL")]
        public string FaxSubaddress { get; set; } = string.Empty;

        /// <summary>
        /// Fax password.
        /// </summary>
        [DataMember(Name = "faxPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_fax_password")]
        public string FaxPassword { get; set; } = string.Empty;

        /// <summary>
        /// Fax password has been changed.
        /// </summary>
        [DataMember(Name = "faxPasswordChanged")]
        public bool FaxPasswordChanged { get; set; }

        /// <summary>
        /// Fax start speed.
        /// </summary>
        [DataMember(Name = "faxSpeed")]
        [Range(
            (int)FaxStartSpeed.BPS_33600,
            (int)FaxStartSpeed.BPS_9600)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXCOMMSPEED_LABEL")]
        public FaxStartSpeed FaxCommSpeed { get; set; }

        /// <summary>
        /// Fax ECM.
        /// </summary>
        [DataMember(Name = "faxEcm")]
        [Range((int)FaxOnOff.On, (int)FaxOnOff.Off)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXECM_LABEL")]
        public FaxOnOff FaxECM { get; set; } = FaxOnOff.On;

        /// <summary>
        /// Fax encrypt key number.
        /// </summary>
        [DataMember(Name = "faxEncryptionKeyNumber")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTKEYNUMBER_LABEL")]
        public int FaxEncryptKeyNumber
        {
            // Returns the stored key number. FaxEncryption is not consulted.
            get => faxEncryptKeyNumber;
            set
            {
                // The key number and FaxEncryption are set together, so a positive key always
                // means encryption is On.
                faxEncryptKeyNumber = value;
                // Any key number above zero turns encryption On. Zero or a negative value turns it
                // Off. For example, 5 gives On and 0 gives Off. Setting FaxEncryption directly
                // afterwards can make the two disagree, because that setter does not touch the key
                // number.
                FaxEncryption = value > 0 ? FaxOnOff.On : FaxOnOff.Off;
            }
        }

        /// <summary>
        /// Fax encryption.
        /// </summary>
        [DataMember(Name = "faxEncryption")]
        [Range((int)FaxOnOff.On, (int)FaxOnOff.Off)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTION_LABEL")]
        public FaxOnOff FaxEncryption { get; set; } = FaxOnOff.Off;

        /// <summary>
        /// Fax encrypt box enabled.
        /// </summary>
        [DataMember(Name = "faxEncryptionBox")]
        [Range((int)FaxOnOff.On, (int)FaxOnOff.Off)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXENABLED_LABEL")]
        public FaxOnOff FaxEncryptBoxEnabled { get; set; } = FaxOnOff.Off;

        /// <summary>
        /// Fax encrypt box id.
        /// </summary>
        [DataMember(Name = "faxEncryptionBoxNumber")]
        [StringLength(4)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXID_LABEL")]
        public string FaxEncryptBoxID { get; set; } = "0000";

        /// <summary>
        /// IFax address.
        /// </summary>
        [DataMember(Name = "iFaxAddress")]
        [StringLength(128)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXADDR_LABEL")]
        public string InetFAXAddr { get; set; } = string.Empty;

        /// <summary>
        /// IFax mode.
        /// </summary>
        [DataMember(Name = "iFaxMode")]
        [Range(
            (int)IFaxMode.Unknown,
            (int)IFaxMode.Full)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXMODE_LABEL")]
        public IFaxMode InetFAXMode { get; set; } = IFaxMode.Simple;

        /// <summary>
        /// IFax resolution.
        /// </summary>
        [DataMember(Name = "iFaxResolution")]
        [Range(
            (int)IFaxResolution.Unknown,
            (int)(IFaxResolution.Res_200x100 | IFaxResolution.Res_200x200 | IFaxResolution.Res_200x400 | IFaxResolution.Res_400x400 | IFaxResolution.Res_600x600))]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTION_LABEL")]
        public int InetFAXResolution { get; set; } = (int)IFaxResolution.Default;

        /// <summary>
        /// IFax file_format.
        /// </summary>
        [DataMember(Name = "iFaxFileFormat")]
        [Range(
            (int)IFaxFileFormat.Unknown,
            (int)IFaxFileFormat.TIFF_JBIG)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXFILETYPE_LABEL")]
        public IFaxFileFormat InetFAXFileType { get; set; } = IFaxFileFormat.TIFF_MH;

        /// <summary>
        /// IFax data size (paper size).
        /// </summary>
        [DataMember(Name = "iFaxPaperSize")]
        [Range(
            (int)IFaxPaperSize.Unknown,
            (int)(IFaxPaperSize.A4_LTR | IFaxPaperSize.B4 | IFaxPaperSize.A3_11x17))]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXDATASIZE_LABEL")]
        public int InetFAXDataSize { get; set; } = (int)IFaxPaperSize.Default;

        /// <summary>
        /// IFax paper size as a number, mirrors the data size.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXPAPERSIZEENUM_LABEL")]
        public int InetFAXPaperSize
        {
            // This is an alias that reads and writes the same storage as InetFAXDataSize, so the
            // two can never differ. Only InetFAXDataSize is serialized.
            get => InetFAXDataSize;
            set => InetFAXDataSize = value;
        }

        /// <summary>
        /// IFax resolution as an enumeration value.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTIONENUM_LABEL")]
        public IFaxResolution InetFAXResolutionEnum
        {
            // The stored int is cast to the flags enum without checking it. A combined value such
            // as 3 reads back as Default (Res_200x100 | Res_200x200), and -1 reads back as
            // Unknown.
            get => (IFaxResolution)InetFAXResolution;
            // This writes through to InetFAXResolution, which is the serialized member. Flag
            // combinations are kept as their integer sum.
            set => InetFAXResolution = (int)value;
        }

        /// <summary>
        /// IFax paper size as an enumeration value.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXPAPERSIZEENUM_LABEL")]
        public IFaxPaperSize InetFAXPaperSizeEnum
        {
            // This is another view of InetFAXDataSize. For example, 5 reads as A4_LTR | A3_11x17.
            get => (IFaxPaperSize)InetFAXDataSize;
            // Writes the enum's integer value into the serialized InetFAXDataSize.
            set => InetFAXDataSize = (int)value;
        }

        /// <summary>
        /// Sending Mode (IFax or SMTP)
        /// </summary>
        [DataMember(Name = "iFaxSendMode")]
        [Range((int)SENDINGMODETYPE.IFAX, (int)SENDINGMODETYPE.DIRECT_SMTP)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IFAXSENDMODETYPE_LABEL")]
        public SENDINGMODETYPE IFaxSendModeType { get; set; } = SENDINGMODETYPE.IFAX;

        /// <summary>
        /// One-touch key number.
        /// </summary>
        [DataMember(Name = "sendKeisyou")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDKEISYOU_LABEL")]
        public int SendKeisyou { get; set; } = 0;
        #endregion

        #region Non WID properties
        /// <summary>
        /// Submitted contact identifier.
        /// </summary>
        [IgnoreDataMember]
        public int SubmittedId { get; set; }
        #endregion

        #region IEquatable implementation

        /// <summary>
        /// Equality checker.
        /// </summary>
        /// <param name="personalAddressValueValue">
        /// Object to compare with.
        /// </param>
        /// <returns>
        /// <c>true</c> - if objects are equal.
        /// <c>false</c> - if objects are not equal.
        /// </returns>
        protected bool Equals(PersonalAddressValue personalAddressValueValue)
        {
            // Matching is strict on Id, the names, the mail and sender fields, and the SMB, FTP
            // and fax fields. The comparison uses the private port and key-number fields. A null
            // argument makes the Id test false, so the null-propagating access on the first line
            // is the only null guard the chain needs.
            return Id == personalAddressValueValue?.Id &&
                   Equals(DisplayName, personalAddressValueValue.DisplayName) &&
                   Equals(DisplayNameKana, personalAddressValueValue.DisplayNameKana) &&
                   Equals(MailAddress, personalAddressValueValue.MailAddress) &&
                   Equals(SendCorpName, personalAddressValueValue.SendCorpName) &&
                   Equals(SendPostName, personalAddressValueValue.SendPostName) &&
                   Equals(SendAddrName, personalAddressValueValue.SendAddrName) &&
                   Equals(SmbHostName, personalAddressValueValue.SmbHostName) &&
                   Equals(SmbPath, personalAddressValueValue.SmbPath) &&
                   Equals(SmbLoginName, personalAddressValueValue.SmbLoginName) &&
                   Equals(SmbLoginPasswd, personalAddressValueValue.SmbLoginPasswd) &&
                   smbPort == personalAddressValueValue.smbPort &&
                   Equals(FtpPath, personalAddressValueValue.FtpPath) &&
                   Equals(FtpHostName, personalAddressValueValue.FtpHostName) &&
                   Equals(FtpLoginName, personalAddressValueValue.FtpLoginName) &&
                   Equals(FtpLoginPasswd, personalAddressValueValue.FtpLoginPasswd) &&
                   ftpPort == personalAddressValueValue.ftpPort &&
                   Equals(FaxNumber, personalAddressValueValue.FaxNumber) &&
                   Equals(FaxSubaddress, personalAddressValueValue.FaxSubaddress) &&
                   Equals(FaxPassword, personalAddressValueValue.FaxPassword) &&
                   Equals(FaxCommSpeed, personalAddressValueValue.FaxCommSpeed) &&
                   Equals(FaxECM, personalAddressValueValue.FaxECM) &&
                   faxEncryptKeyNumber == personalAddressValueValue.faxEncryptKeyNumber &&
                   Equals(FaxEncryptBoxEnabled, personalAddressValueValue.FaxEncryptBoxEnabled) &&
                   Equals(FaxEncryptBoxID, personalAddressValueValue.FaxEncryptBoxID) &&
                   (string.Empty.Equals(InetFAXAddr) || Equals(InetFAXAddr, personalAddressValueValue.InetFAXAddr)) &&
                   (InetFAXMode == IFaxMode.Unknown || InetFAXMode == personalAddressValueValue.InetFAXMode) &&
                   (InetFAXResolution == -1 || InetFAXResolution == personalAddressValueValue.InetFAXResolution) &&
                   (InetFAXFileType == IFaxFileFormat.Unknown || InetFAXFileType == personalAddressValueValue.InetFAXFileType) &&
                   (InetFAXDataSize <= -1 || InetFAXDataSize == personalAddressValueValue.InetFAXDataSize) &&
                   Equals(IFaxSendModeType, personalAddressValueValue.IFaxSendModeType);
        }

        /// <summary>
        /// Override Equals.
        /// </summary>
        /// <param name="obj">
        /// Object to compare with.
        /// </param>
        /// <returns>
        /// <c>true</c> - if objects are equal.
        /// <c>false</c> - if objects are not equal.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A reference match short-circuits the check. Any other type, or null, becomes null
            // through "as" and so compares as unequal.
            return ReferenceEquals(this, obj) || Equals(obj as PersonalAddressValue);
        }

        /// <summary>
        /// The hash code of the object.
        /// </summary>
        /// <returns>
        /// Returns integer hash.
        /// </returns>
        public override int GetHashCode()
        {
            // Every instance hashes to the same value. This keeps equal objects on equal hashes
            // even though Equals ignores some "unset" Internet fax fields. Hash-based collections
            // of contacts therefore decide everything through Equals.
            unchecked
            {
                return 0;
            }
        }

        #endregion

        #region PersonalAddressValue specific methods
        /// <summary>
        /// Gets exact clone of the current entity.
        /// </summary>
        /// <returns>
        /// Cloned entity.
        /// </returns>
        public PersonalAddressValue GetTypedClone()
        {
            // This clone is shallow, as Clone is. Because every field is a value type or an
            // immutable string, the copy can be edited without affecting the source.
            return (PersonalAddressValue)this.Clone();
        }
        #endregion

        #region IClonable implementation

        /// <summary>
        /// Creates a shallow copy of the current entity.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone also copies SubmittedId and the private port and key-number fields.
            return MemberwiseClone();
        }
        #endregion

        #region Additional methods

        /// <summary>
        /// Gets default type.
        /// </summary>
        /// <returns>
        /// The <see cref="AddressBookEntryType"/> which represent default type.
        /// </returns>
        public static AddressBookEntryType GetDefaultType()
        {
            // Always Contact, independent of the static Type property.
            return AddressBookEntryType.Contact;
        }

        /// <summary>
        /// Backup existing value Id to SubmittedId
        /// </summary>
        public void BackupId()
        {
            // Call this before the Id is overwritten, for example with a device-assigned number,
            // so that the number the item was submitted under can still be found through
            // SubmittedId.
            SubmittedId = Id;
        }
        #endregion
        #region Enums

        /// <summary>
        /// An on-off switch.
        /// </summary>
        public enum FaxOnOff
        {
            /// <summary>
            /// Corresponds to ON.
            /// </summary>
            [LocalizationKey("LBL_ON-OFF-SWITCH-COMPONENT_ON")]
            On = 3,

            /// <summary>
            /// Corresponds to OFF.
            /// </summary>
            [LocalizationKey("LBL_ON-OFF-SWITCH-COMPONENT_OFF")]
            Off = 4,
        }

        /// <summary>
        /// Fax start speed.
        /// </summary>
        public enum FaxStartSpeed
        {
            /// <summary>
            /// Corresponds to a start speed of 33,600 bps.
            /// </summary>
            BPS_33600 = 0,

            /// <summary>
            /// Corresponds to a start speed of 14,400 bps.
            /// </summary>
            BPS_14400 = 1,

            /// <summary>
            /// Corresponds to a start speed of 9,600 bps.
            /// </summary>
            BPS_9600 = 2,
        }

        /// <summary>
        /// Internet fax paper size.
        /// </summary>
        [Flags]
        public enum IFaxPaperSize
        {
            /// <summary>
            ///  Corresponds to unknown setting.
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// Corresponds to no paper size selection.
            /// </summary>
            Empty = 0,

            /// <summary>
            /// Set as default device setting.
            /// </summary>
            [LocalizationKey("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
            Default = A4_LTR,

            /// <summary>
            /// Corresponds to a paper size of A4 Transverse or 
            /// Letter Transverse.
            /// </summary>
            A4_LTR = 1,

            /// <summary>
            /// Corresponds to a paper size of B4 Transverse.
            /// </summary>
            B4 = 2,

            /// <summary>
            /// Corresponds to a paper size of A3 Transverse or 
            /// 11 x 17 in Transverse.
            /// </summary>
            A3_11x17 = 4,
        }

        /// <summary>
        /// An Internet fax mode.
        /// </summary>
        public enum IFaxMode
        {
            /// <summary>
            /// Corresponds to unknown setting.
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// Corresponds to simple mode.
            /// </summary>
            [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_SIMPLE_LABEL")]
            Simple = 1,

            /// <summary>
            /// Corresponds to full mode.
            /// </summary>
            [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_FULL_LABEL")]
            Full = 2,
        }

        /// <summary>
        /// Internet fax resolution.
        /// </summary>
        [Flags]
        public enum IFaxResolution
        {
            /// <summary>
            /// Corresponds to unknown setting.
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// Corresponds to no resolution selection.
            /// </summary>
            Res_Empty = 0,

            /// <summary>
            /// Set as default device setting.
            /// </summary>
            [LocalizationKey("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
            Default = Res_200x100 | Res_200x200,

            /// <summary>
            /// Corresponds to 200 x 100 dpi.
            /// </summary>
            Res_200x100 = 0x01,

            /// <summary>
            /// Corresponds to 200 x 200 dpi.
            /// </summary>
            Res_200x200 = 0x02,

            /// <summary>
            /// Corresponds to 200 x 400 dpi.
            /// </summary>
            Res_200x400 = 0x04,

            /// <summary>
            /// Corresponds to 400 x 400 dpi.
            /// </summary>
            Res_400x400 = 0x08,

            /// <summary>
            /// Corresponds to 600 x 600 dpi.
            /// </summary>
            Res_600x600 = 0x10,
        }

        /// <summary>
        /// Internet fax file format.
        /// </summary>
        public enum IFaxFileFormat
        {
            /// <summary>
            /// Corresponds to unknown setting.
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// Corresponds to a file format of TIFF (MMR).
            /// </summary>
            TIFF_MMR = 1,

            /// <summary>
            /// Corresponds to a file format of TIFF (MR).
            /// </summary>
            TIFF_MR = 2,

            /// <summary>
            /// Corresponds to a file format of TIFF (MH).
            /// </summary>
            TIFF_MH = 3,

            /// <summary>
            /// Corresponds to a file format of TIFF (JBIG).
            /// </summary>
            TIFF_JBIG = 4,
        }

        /// <summary>
        /// Internet fax sending mode.
        /// </summary>
        public enum SENDINGMODETYPE
        {
            /// <summary>
            /// Sending Mode type IFAX
            /// </summary>
            IFAX = 0,

            /// <summary>
            /// Sending Mode type SMTP
            /// </summary>
            DIRECT_SMTP = 1
        }
        #endregion

        #region Private members

        /// <summary>
        /// The key number is kept in a field so that its setter can keep FaxEncryption in step.
        /// </summary>
        private int faxEncryptKeyNumber;
        /// <summary>
        /// This field starts at the default SMB port and is the value compared in Equals.
        /// </summary>
        private int smbPort = SmbDefaultPort;
        /// <summary>
        /// This field starts at the default FTP port and is the value compared in Equals.
        /// </summary>
        private int ftpPort = FtpDefaultPort;
        #endregion
    }
}
