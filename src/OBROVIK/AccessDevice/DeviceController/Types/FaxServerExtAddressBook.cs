/*
 * Holds the connection, search and display settings of an LDAP directory address book as strings,
 * and exposes three of them (protocol, display and authentication mode) as display labels while
 * storing them as enum member names. Two static dictionaries per mode translate between label and
 * enum value in each direction, and the getters and setters use them. Init registers the saved
 * members in savePropertiesNames and fills these tables, so Init must have run before a mode
 * getter is read. Equals treats blanks on this object's side as wildcards. Clone gives the copy
 * its own option lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class FaxServerExtAddressBook : BaseDeviceControllerType
    {
        private string enable;
        private string addressBookName;
        private string serverName;
        private string portNumber;
        private string searchTimeout;
        private string userName;
        private string password;
        private string maxSearchResult;
        private string searchBase;
        /// <summary>
        /// These three hold the enum member name (such as LDAP_OVER_SSL), never the display label;
        /// the matching properties translate in both directions.
        /// </summary>
        private string ldapsProtocolMode;
        private string displayMode;
        private string authenticationMode;

        private string searchCriteriaDisplayName;
        private string searchCriteriaLDAPAttribute;
        private string returnValueLDAPattribute;
        private string optionalReturnValueDisplayName;
        private string optionalReturnValueLDAPAttribute;

        /// <summary>
        /// The three option lists start empty, take no part in Equals and are not registered in
        /// Init, and Clone gives the copy its own list objects.
        /// </summary>
        private List<string> listAuthType = new List<string>();
        private List<string> listDisplayMode = new List<string>();
        private List<string> listLdapSecurity = new List<string>();
        public FaxServerExtAddressBook()
        {

        }

        public string Enable
        {
            get { return this.enable; }
            set { this.enable = value; }
        }

        public string AddressBookName
        {
            get { return this.addressBookName; }
            set { this.addressBookName = value; }
        }

        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
        }

        public string PortNumber
        {
            get { return this.portNumber; }
            set { this.portNumber = value; }
        }

        public string SearchTimeout
        {
            get { return this.searchTimeout; }
            set { this.searchTimeout = value; }
        }

        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        public string MaxSearchResult
        {
            get { return this.maxSearchResult; }
            set { this.maxSearchResult = value; }
        }

        public string SearchBase
        {
            get { return this.searchBase; }
            set { this.searchBase = value; }
        }

        public string SearchCriteriaDisplayName
        {
            get { return this.searchCriteriaDisplayName; }
            set { this.searchCriteriaDisplayName = value; }
        }

        public string SearchCriteriaLDAPAttribute
        {
            get { return this.searchCriteriaLDAPAttribute; }
            set { this.searchCriteriaLDAPAttribute = value; }
        }

        public string ReturnValueLDAPattribute
        {
            get { return this.returnValueLDAPattribute; }
            set { this.returnValueLDAPattribute = value; }
        }

        public string OptionalReturnValueDisplayName
        {
            get { return this.optionalReturnValueDisplayName; }
            set { this.optionalReturnValueDisplayName = value; }
        }

        public string OptionalReturnValueLDAPAttribute
        {
            get { return this.optionalReturnValueLDAPAttribute; }
            set { this.optionalReturnValueLDAPAttribute = value; }
        }

        /// <summary>
        /// Reads back as a display label and accepts either a label or an enum member name: setting
        /// "SSL/TLS" stores "LDAP_OVER_SSL" and reading returns "SSL/TLS", while setting
        /// "LDAP_V3_TLS" stores it unchanged and reads back "STARTTLS".
        /// </summary>
        public string LdapsProtocolMode
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ldapsProtocolMode))
                {
                    // Enum.Parse turns the stored name back into the enum value, and the
                    // dictionary indexer throws KeyNotFoundException if no label is registered for
                    // that value, so encryptionToString must already be filled by Init.
                    return encryptionToString[(LDAP_ENCRYPTION_TYPE)Enum.Parse(typeof(LDAP_ENCRYPTION_TYPE), this.ldapsProtocolMode)];
                }
                // An unset (null or empty) value reads as an empty string, not null.
                return string.Empty;
            }
            set
            {                
                // Enum.IsDefined with a string checks member names case-sensitively, and the label
                // lookup is case-sensitive too, so "off" matches neither branch; a value matching
                // neither branch is ignored and the previous value stays.
                if (Enum.IsDefined(typeof(LDAP_ENCRYPTION_TYPE), value))
                {
                    this.ldapsProtocolMode = value;
                }
                else if (stringToEncryption.ContainsKey(value))
                {
                    this.ldapsProtocolMode = stringToEncryption[value].ToString();
                }
            }
        }

        /// <summary>
        /// Same translation with the display-mode tables: setting "Display from the first name"
        /// stores "FIRST_NAME" and reads back that label, and an empty stored value reads as an
        /// empty string.
        /// </summary>
        public string DisplayMode
        {
            get
            {
                if (!string.IsNullOrEmpty(this.displayMode))
                {
                    return dysplayModeToString[(LDAP_DISPLAY_MODE_TYPE)Enum.Parse(typeof(LDAP_DISPLAY_MODE_TYPE), this.displayMode)];
                }
                return string.Empty;
            }
            set
            {
                if (Enum.IsDefined(typeof(LDAP_DISPLAY_MODE_TYPE), value))
                {
                    this.displayMode = value;
                }
                else if (stringToDysplayMode.ContainsKey(value))
                {
                    this.displayMode = stringToDysplayMode[value].ToString();
                }
            }
        }

        /// <summary>
        /// Same translation for the authentication mode: "Simple" is stored as "NORMAL" and read
        /// back as "Simple"; "SASL" is both label and member name, so the first branch of the
        /// setter takes it.
        /// </summary>
        public string AuthenticationMode
        {
            get
            {
                if (!string.IsNullOrEmpty(this.authenticationMode))
                {
                    return authModeToString[(LDAP_AUTHENTICATION_MODE_TYPE)Enum.Parse(typeof(LDAP_AUTHENTICATION_MODE_TYPE), this.authenticationMode)];
                }
                return string.Empty;
            }
            set
            {
                if (Enum.IsDefined(typeof(LDAP_AUTHENTICATION_MODE_TYPE), value))
                {
                    this.authenticationMode = value;
                }
                else if (stringToAuthMode.ContainsKey(value))
                {
                    this.authenticationMode = stringToAuthMode[value].ToString();
                }
            }
        }

        public List<string> ListAuthType
        {
            get
            {
                return listAuthType;
            }
            // Null is accepted here; Clone then leaves the copy's list as base.Clone produced it.
            set
            {
                listAuthType = value;
            }
        }

        public List<string> ListDisplayMode
        {
            get
            {
                return listDisplayMode;
            }
            set
            {
                listDisplayMode = value;
            }
        }

        public List<string> ListLdapSecurity
        {
            get
            {
                return listLdapSecurity;
            }
            set
            {
                listLdapSecurity = value;
            }
        }

        /// <summary>
        /// Static, so every instance shares these tables; encryptionToString maps an enum value to
        /// its label for the getter, and stringToEncryption maps a label back for the setter.
        /// </summary>
        private static Dictionary<LDAP_ENCRYPTION_TYPE, string> encryptionToString = new Dictionary<LDAP_ENCRYPTION_TYPE, string>();
        private static Dictionary<string, LDAP_ENCRYPTION_TYPE> stringToEncryption = new Dictionary<string, LDAP_ENCRYPTION_TYPE>();
        /// <summary>
        /// Adds the pair to both directions, skipping a direction whose key is already present, so
        /// a repeated call from Init on a later instance doesn't make Dictionary.Add throw on a
        /// duplicate key. Each direction is checked separately, so a label reused for a second enum
        /// value would be kept only in the forward table.
        /// </summary>
        private static void AddToEncryptionString(LDAP_ENCRYPTION_TYPE encryption, string encryptionStr)
        {
            if (!encryptionToString.ContainsKey(encryption))
            {
                encryptionToString.Add(encryption, encryptionStr);
            }
            if (!stringToEncryption.ContainsKey(encryptionStr))
            {
                stringToEncryption.Add(encryptionStr, encryption);
            }
        }

        private static Dictionary<LDAP_DISPLAY_MODE_TYPE, string> dysplayModeToString = new Dictionary<LDAP_DISPLAY_MODE_TYPE, string>();
        private static Dictionary<string, LDAP_DISPLAY_MODE_TYPE> stringToDysplayMode = new Dictionary<string, LDAP_DISPLAY_MODE_TYPE>();
        /// <summary>
        /// Same two-way registration as AddToEncryptionString, for the display-mode tables.
        /// </summary>
        private static void AddToDysplayModeString(LDAP_DISPLAY_MODE_TYPE dysplayMode, string dysplayModeStr)
        {
            if (!dysplayModeToString.ContainsKey(dysplayMode))
            {
                dysplayModeToString.Add(dysplayMode, dysplayModeStr);
            }
            if (!stringToDysplayMode.ContainsKey(dysplayModeStr))
            {
                stringToDysplayMode.Add(dysplayModeStr, dysplayMode);
            }
        }

        private static Dictionary<LDAP_AUTHENTICATION_MODE_TYPE, string> authModeToString = new Dictionary<LDAP_AUTHENTICATION_MODE_TYPE, string>();
        private static Dictionary<string, LDAP_AUTHENTICATION_MODE_TYPE> stringToAuthMode = new Dictionary<string, LDAP_AUTHENTICATION_MODE_TYPE>();
        /// <summary>
        /// Same two-way registration, for the authentication-mode tables.
        /// </summary>
        private static void AddToAuthModeString(LDAP_AUTHENTICATION_MODE_TYPE authMode, string authModeStr)
        {
            if (!authModeToString.ContainsKey(authMode))
            {
                authModeToString.Add(authMode, authModeStr);
            }
            if (!stringToAuthMode.ContainsKey(authModeStr))
            {
                stringToAuthMode.Add(authModeStr, authMode);
            }
        }

        /// <summary>
        /// A field matches when it equals the other object's field or when this object's field is
        /// null or empty, so only this side's blanks are wildcards: an instance with nothing set
        /// equals every FaxServerExtAddressBook, but not the reverse. The mode properties go
        /// through their getters, so they are compared by display label. Null or any other type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj is FaxServerExtAddressBook)
            {
                FaxServerExtAddressBook fs = (FaxServerExtAddressBook)obj;

                if ((fs.Enable == this.Enable || string.IsNullOrEmpty(this.Enable))
                    && (fs.AddressBookName == this.AddressBookName || string.IsNullOrEmpty(this.AddressBookName))
                    && (fs.ServerName == this.ServerName || string.IsNullOrEmpty(this.ServerName))
                    && (fs.PortNumber == this.PortNumber || string.IsNullOrEmpty(this.PortNumber))
                    && (fs.SearchTimeout == this.SearchTimeout || string.IsNullOrEmpty(this.SearchTimeout))
                    && (fs.UserName == this.UserName || string.IsNullOrEmpty(this.UserName))
                    && (fs.Password == this.Password || string.IsNullOrEmpty(this.Password))
                    && (fs.MaxSearchResult == this.MaxSearchResult || string.IsNullOrEmpty(this.MaxSearchResult))
                    && (fs.SearchBase == this.SearchBase || string.IsNullOrEmpty(this.SearchBase))
                    && (fs.LdapsProtocolMode == this.LdapsProtocolMode || string.IsNullOrEmpty(this.LdapsProtocolMode))
                    && (fs.DisplayMode == this.DisplayMode || string.IsNullOrEmpty(this.DisplayMode))
                    && (fs.AuthenticationMode == this.AuthenticationMode || string.IsNullOrEmpty(this.AuthenticationMode))
                    && (fs.searchCriteriaDisplayName == this.searchCriteriaDisplayName || string.IsNullOrEmpty(this.searchCriteriaDisplayName))
                    && (fs.searchCriteriaLDAPAttribute == this.searchCriteriaLDAPAttribute || string.IsNullOrEmpty(this.searchCriteriaLDAPAttribute))
                    && (fs.returnValueLDAPattribute == this.returnValueLDAPattribute || string.IsNullOrEmpty(this.returnValueLDAPattribute))
                    && (fs.optionalReturnValueDisplayName == this.optionalReturnValueDisplayName || string.IsNullOrEmpty(this.optionalReturnValueDisplayName))
                    && (fs.optionalReturnValueLDAPAttribute == this.optionalReturnValueLDAPAttribute || string.IsNullOrEmpty(this.optionalReturnValueLDAPAttribute)))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }


        /// <summary>
        /// Replaces each non-null option list on the copy with a new list of the same strings, so
        /// adding or removing entries on the copy leaves this instance's lists unchanged.
        /// </summary>
        public override object Clone()
        {
            FaxServerExtAddressBook p = (FaxServerExtAddressBook)base.Clone();

            if (this.ListAuthType != null)
            {
                p.ListAuthType = new List<string>(this.ListAuthType);
            }

            if (this.ListDisplayMode != null)
            {
                p.ListDisplayMode = new List<string>(this.ListDisplayMode);
            }

            if (this.ListLdapSecurity != null)
            {
                p.ListLdapSecurity = new List<string>(this.ListLdapSecurity);
            }

            return p;
        }

        /// <summary>
        /// The criteria and return-value members are registered through their private fields rather
        /// than through the public properties.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add(NameOf(() => this.Enable));
            savePropertiesNames.Add(NameOf(() => this.AddressBookName));
            savePropertiesNames.Add(NameOf(() => this.ServerName));
            savePropertiesNames.Add(NameOf(() => this.PortNumber));
            savePropertiesNames.Add(NameOf(() => this.SearchTimeout));
            savePropertiesNames.Add(NameOf(() => this.UserName));
            savePropertiesNames.Add(NameOf(() => this.Password));
            savePropertiesNames.Add(NameOf(() => this.MaxSearchResult));
            savePropertiesNames.Add(NameOf(() => this.SearchBase));
            savePropertiesNames.Add(NameOf(() => this.LdapsProtocolMode));
            savePropertiesNames.Add(NameOf(() => this.DisplayMode));
            savePropertiesNames.Add(NameOf(() => this.AuthenticationMode));
            savePropertiesNames.Add(NameOf(() => this.searchCriteriaDisplayName));
            savePropertiesNames.Add(NameOf(() => this.searchCriteriaLDAPAttribute));
            savePropertiesNames.Add(NameOf(() => this.returnValueLDAPattribute));
            savePropertiesNames.Add(NameOf(() => this.optionalReturnValueDisplayName));
            savePropertiesNames.Add(NameOf(() => this.optionalReturnValueLDAPAttribute));


            // These labels are the only non-member strings the setters accept and the only values
            // the getters return.
            AddToEncryptionString(LDAP_ENCRYPTION_TYPE.OFF, "Off");
            AddToEncryptionString(LDAP_ENCRYPTION_TYPE.LDAP_OVER_SSL, "SSL/TLS");
            AddToEncryptionString(LDAP_ENCRYPTION_TYPE.LDAP_V3_TLS, "STARTTLS");

            AddToDysplayModeString(LDAP_DISPLAY_MODE_TYPE.FAMILY_NAME, "Display from the family name");
            AddToDysplayModeString(LDAP_DISPLAY_MODE_TYPE.FIRST_NAME, "Display from the first name");

            AddToAuthModeString(LDAP_AUTHENTICATION_MODE_TYPE.NORMAL, "Simple");
            AddToAuthModeString(LDAP_AUTHENTICATION_MODE_TYPE.SASL, "SASL");
        }
    }
}
