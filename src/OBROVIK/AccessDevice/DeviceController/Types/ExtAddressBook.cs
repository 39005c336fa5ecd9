using System;
using System.Collections.Generic;

using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Class keeps extention adress book
    /// </summary>
    public class ExtAddressBook : BaseDeviceControllerType
    {
        /// <summary>
        /// List of convert encryption from enum to string
        /// </summary>
        private static Dictionary<DeviceSettings.LDAP_ENCRYPTION_TYPE, string> _encryptionToString = new Dictionary<DeviceSettings.LDAP_ENCRYPTION_TYPE, string>();

        /// <summary>
        /// List of convert encryption from string to enum
        /// </summary>
        private static Dictionary<string, DeviceSettings.LDAP_ENCRYPTION_TYPE> _stringToEncryption = new Dictionary<string, DeviceSettings.LDAP_ENCRYPTION_TYPE>();

        /// <summary>
        /// List of convert display mode from enum to string
        /// </summary>
        private static Dictionary<DeviceSettings.LDAP_DISPLAY_MODE_TYPE, string> _dysplayModeToString = new Dictionary<DeviceSettings.LDAP_DISPLAY_MODE_TYPE, string>();

        /// <summary>
        /// List of convert display mode from string to enum
        /// </summary>
        private static Dictionary<string, DeviceSettings.LDAP_DISPLAY_MODE_TYPE> _stringToDysplayMode = new Dictionary<string, DeviceSettings.LDAP_DISPLAY_MODE_TYPE>();

        /// <summary>
        /// List of convert authentication mode from enum to string
        /// </summary>
        private static Dictionary<DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE, string> _authModeToString = new Dictionary<DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE, string>();

        /// <summary>
        /// List of convert authentication mode from string to enum
        /// </summary>
        private static Dictionary<string, DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE> _stringToAuthMode = new Dictionary<string, DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE>();

        /// <summary>
        /// List of auth mode available mode
        /// </summary>
        private List<string> _listAuthType = new List<string>();

        /// <summary>
        /// List of dysplay mode available mode
        /// </summary>
        private List<string> _listDisplayMode = new List<string>();

        /// <summary>
        /// List of encryption mode available mode
        /// </summary>
        private List<string> _listLdapSecurity = new List<string>();

        /// <summary>
        /// Encryption type
        /// </summary>
        private string _ldapsProtocolMode;

        /// <summary>
        /// Display mode
        /// </summary>
        private string _displayMode;

        /// <summary>
        /// Authentication type
        /// </summary>
        private string _authenticationMode;

        /// <summary>
        /// Enabled or disabled
        /// </summary>
        public string Enable { get; set; }
        
        /// <summary>
        /// Displayed name of the external address book
        /// </summary>
        public string AddressBookName{ get; set; }
        
        /// <summary>
        /// IP address or FQDN(Fully Qualified Domain Name)
        /// </summary>
        public string ServerName{ get; set; }
        
        /// <summary>
        /// LDAP server port number
        /// </summary>
        public string PortNumber{ get; set; }
        
        /// <summary>
        /// LDAP search timeout value
        /// </summary>
        public string SearchTimeout{ get; set; }
        
        /// <summary>
        /// User name for accessing to LDAP server
        /// </summary>
        public string UserName{ get; set; }
        
        /// <summary>
        /// Password for accessing to LDAP server
        /// </summary>
        public string Password{ get; set; }
        
        /// <summary>
        /// Maximum numbers of search result
        /// </summary>
        public string MaxSearchResult{ get; set; }
        
        /// <summary>
        /// DN of search base
        /// </summary>
        public string SearchBase{ get; set; }

        /// <summary>
        /// Encryption type
        /// </summary>
        public string LdapsProtocolMode
        {
            set
            {
                // Accepts either an enum member name such as LDAP_OVER_SSL or its display text
                // such as SSL/TLS, and always stores the member name. Any other value is ignored
                // and the previous one is kept. Enum.IsDefined compares names case-sensitively.
                if (Enum.IsDefined(typeof(DeviceSettings.LDAP_ENCRYPTION_TYPE), value))
                {
                    _ldapsProtocolMode = value;
                }
                else if (_stringToEncryption.ContainsKey(value))
                {
                    _ldapsProtocolMode = _stringToEncryption[value].ToString();
                }
            }

            get
            {
                if (!string.IsNullOrEmpty(_ldapsProtocolMode))
                {
                    // The getter returns display text. Saving therefore writes SSL/TLS, and
                    // loading that through the setter stores LDAP_OVER_SSL again. A stored member
                    // with no display text registered in Init makes the lookup throw
                    // KeyNotFoundException.
                    return _encryptionToString[(DeviceSettings.LDAP_ENCRYPTION_TYPE)Enum.Parse(typeof(DeviceSettings.LDAP_ENCRYPTION_TYPE), _ldapsProtocolMode)];
                }
                else
                {
                    // An unset mode reads as an empty string, not null, and Equals treats that as
                    // a wildcard.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Display mode
        /// </summary>
        public string DisplayMode
        {
            set
            {
                // Same two-way mapping as LdapsProtocolMode. For example, "Display from the first
                // name" is stored as FIRST_NAME and read back as that text.
                if (Enum.IsDefined(typeof(DeviceSettings.LDAP_DISPLAY_MODE_TYPE), value))
                {
                    _displayMode = value;
                }
                else if (_stringToDysplayMode.ContainsKey(value))
                {
                    _displayMode = _stringToDysplayMode[value].ToString();
                }
            }

            get
            {
                if (!string.IsNullOrEmpty(_displayMode))
                {
                    // Every member that can be stored needs display text registered in Init, or
                    // this lookup throws.
                    return _dysplayModeToString[(DeviceSettings.LDAP_DISPLAY_MODE_TYPE)Enum.Parse(typeof(DeviceSettings.LDAP_DISPLAY_MODE_TYPE), _displayMode)];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Authentication type
        /// </summary>
        public string AuthenticationMode
        {
            set
            {
                // Same two-way mapping. For example, "Simple" is stored as NORMAL and read back as
                // Simple.
                if (Enum.IsDefined(typeof(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE), value))
                {
                    _authenticationMode = value;
                }
                else if (_stringToAuthMode.ContainsKey(value))
                {
                    _authenticationMode = _stringToAuthMode[value].ToString();
                }
            }

            get
            {
                if (!string.IsNullOrEmpty(_authenticationMode))
                {
                    // Every member that can be stored needs display text registered in Init, or
                    // this lookup throws.
                    return _authModeToString[(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE)Enum.Parse(typeof(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE), _authenticationMode)];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// List of auth type
        /// </summary>
        public List<string> ListAuthType 
        { 
            get { return _listAuthType; }
            set { _listAuthType = value; }
        }

        /// <summary>
        /// List of display mode
        /// </summary>
        public List<string> ListDisplayMode 
        {
            get { return _listDisplayMode; }
            set { _listDisplayMode = value; }
        }

        /// <summary>
        /// List of encryption type
        /// </summary>
        public List<string> ListLdapSecurity 
        {
            get { return _listLdapSecurity; }
            set { _listLdapSecurity = value; }
        }

        /// <summary>
        /// Method fill convert from encryption to string
        /// </summary>
        /// <param name="encryption"></param>
        /// <param name="encryptionStr"></param>
        private static void AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE encryption, string encryptionStr)
        {
            // The maps are static and Init runs for every new instance. Both checks stop a
            // repeated registration from throwing on a duplicate key, and the first text
            // registered for a member wins.
            if (!_encryptionToString.ContainsKey(encryption))
            {
                _encryptionToString.Add(encryption, encryptionStr);
            }

            if (!_stringToEncryption.ContainsKey(encryptionStr))
            {
                _stringToEncryption.Add(encryptionStr, encryption);
            }
        }

        /// <summary>
        /// Method fill convert from dysplayMode to string
        /// </summary>
        /// <param name="dysplayMode"></param>
        /// <param name="dysplayModeStr"></param>
        private static void AddToDysplayModeString(DeviceSettings.LDAP_DISPLAY_MODE_TYPE dysplayMode, string dysplayModeStr)
        {
            // Same duplicate guard as AddToEncryptionString, for the shared display mode maps.
            if (!_dysplayModeToString.ContainsKey(dysplayMode))
            {
                _dysplayModeToString.Add(dysplayMode, dysplayModeStr);
            }

            if (!_stringToDysplayMode.ContainsKey(dysplayModeStr))
            {
                _stringToDysplayMode.Add(dysplayModeStr, dysplayMode);
            }
        }

        /// <summary>
        /// Method fill convert from authMode to string
        /// </summary>
        /// <param name="authMode"></param>
        /// <param name="authModeStr"></param>
        private static void AddToAuthModeString(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE authMode, string authModeStr)
        {
            // Same duplicate guard as AddToEncryptionString, for the shared authentication mode
            // maps.
            if (!_authModeToString.ContainsKey(authMode))
            {
                _authModeToString.Add(authMode, authModeStr);
            }

            if (!_stringToAuthMode.ContainsKey(authModeStr))
            {
                _stringToAuthMode.Add(authModeStr, authMode);
            }
        }

        /// <summary>
        /// Method checks on equality of elements
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool tmp = false;

            if (obj is ExtAddressBook)
            {
                ExtAddressBook decryptedProperties = (ExtAddressBook)obj;

                // Only empty values on this side are wildcards; an empty value on obj must equal
                // this side exactly. Mode properties are compared through their getters, so one
                // book holding LDAP_OVER_SSL and another set with SSL/TLS compare as equal. The
                // option lists take no part in the comparison.
                tmp = (decryptedProperties.Enable == this.Enable ||
                       string.IsNullOrEmpty(this.Enable)) &&
                      (decryptedProperties.AddressBookName == this.AddressBookName ||
                       string.IsNullOrEmpty(this.AddressBookName)) &&
                      (decryptedProperties.ServerName == this.ServerName ||
                       string.IsNullOrEmpty(this.ServerName)) &&
                      (decryptedProperties.PortNumber == this.PortNumber ||
                       string.IsNullOrEmpty(this.PortNumber)) &&
                      (decryptedProperties.SearchTimeout == this.SearchTimeout ||
                       string.IsNullOrEmpty(this.SearchTimeout)) &&
                      (decryptedProperties.UserName == this.UserName ||
                       string.IsNullOrEmpty(this.UserName)) &&
                      (decryptedProperties.Password == this.Password ||
                       string.IsNullOrEmpty(this.Password)) &&
                      (decryptedProperties.MaxSearchResult == this.MaxSearchResult ||
                       string.IsNullOrEmpty(this.MaxSearchResult)) &&
                      (decryptedProperties.SearchBase == this.SearchBase ||
                       string.IsNullOrEmpty(this.SearchBase)) &&
                      (decryptedProperties.LdapsProtocolMode == this.LdapsProtocolMode ||
                       string.IsNullOrEmpty(this.LdapsProtocolMode)) &&
                      (decryptedProperties.DisplayMode == this.DisplayMode ||
                       string.IsNullOrEmpty(this.DisplayMode)) &&
                      (decryptedProperties.AuthenticationMode == this.AuthenticationMode ||
                       string.IsNullOrEmpty(this.AuthenticationMode));
            }

            return tmp;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // base.Clone copies the runtime type, so this cast holds, and it has already copied
            // the name lists.
            ExtAddressBook extAddressBook = (ExtAddressBook)base.Clone();

            // The option lists are copied so that edits on the clone do not reach the original. A
            // null list stays null.
            if (ListAuthType != null)
            {
                extAddressBook.ListAuthType = new List<string>(ListAuthType);
            }

            if (ListDisplayMode != null)
            {
                extAddressBook.ListDisplayMode = new List<string>(ListDisplayMode);
            }

            if (ListLdapSecurity != null)
            {
                extAddressBook.ListLdapSecurity = new List<string>(ListLdapSecurity);
            }

            return extAddressBook;
        }

        protected override void Init()
        {
            // These strings must match the property names exactly for reflection. The mode
            // properties are saved as the display text their getters return. The option lists are
            // not saved.
            savePropertiesNames.Add("Enable");
            savePropertiesNames.Add("AddressBookName");
            savePropertiesNames.Add("ServerName");
            savePropertiesNames.Add("PortNumber");
            savePropertiesNames.Add("SearchTimeout");
            savePropertiesNames.Add("UserName");
            savePropertiesNames.Add("Password");
            savePropertiesNames.Add("MaxSearchResult");
            savePropertiesNames.Add("SearchBase");
            savePropertiesNames.Add("LdapsProtocolMode");
            savePropertiesNames.Add("DisplayMode");
            savePropertiesNames.Add("AuthenticationMode");
            
            // The getters depend on these entries. Registering on every construction is harmless,
            // because the maps are shared by all instances and the Add methods skip existing keys.
            AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE.OFF, "Off");
            AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE.LDAP_OVER_SSL, "SSL/TLS");
            AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE.LDAP_V3_TLS, "STARTTLS");

            AddToDysplayModeString(DeviceSettings.LDAP_DISPLAY_MODE_TYPE.FAMILY_NAME, "Display from the family name");
            AddToDysplayModeString(DeviceSettings.LDAP_DISPLAY_MODE_TYPE.FIRST_NAME, "Display from the first name");

            AddToAuthModeString(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE.NORMAL, "Simple");
            AddToAuthModeString(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE.SASL, "SASL");
        }
    }
}
