/*
 * Holds one security configuration record and converts it between three forms: child elements of
 * an XElement, its own nullable properties, and a list of per-setting result objects. Serialize
 * writes each set property as an element whose text sits in a "value" attribute. Deserialize
 * matches those elements back by name and parses booleans, integers and enums from the text, so a
 * partial XML only overwrites the settings it contains. The domain list is handled apart from the
 * scalar settings: it is written as repeated entries that each carry a default flag, and after
 * reading it is padded to at least ten entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Models
{
    /// <summary>
    ///     Define XML structure of record into PACController's config file
    /// </summary>
    public sealed class SecurityValue
    {
        /// <summary>
        /// Every element the class writes keeps its text in this attribute, and GetXmlElementValue
        /// reads only this attribute, so an element without it is ignored when reading.
        /// </summary>
        private const string ATTRIBUTE_VALUE = "value";
        private const string ATTRIBUTE_NAME_ServerName = "ServerName";
        private const string ATTRIBUTE_NAME_DomainName = "DomainName";
        /// <summary>
        /// Element name used once per DomainNamesList entry; unlike the other elements it also
        /// carries the "default" attribute named by the next constant.
        /// </summary>
        private const string ATTRIBUTE_NAME_DomainNameEntry = "DomainNameEntry";
        private const string ATTRIBUTE_NAME_Defaut = "default";
        private const string ATTRIBUTE_NAME_PortNumber = "PortNumber";
        private const string ATTRIBUTE_NAME_LDAPServerName = "LdapServerName";
        private const string ATTRIBUTE_NAME_Name1 = "Name1";
        private const string ATTRIBUTE_NAME_Name2 = "Name2";
        private const string ATTRIBUTE_NAME_EmailAddress = "EmailAddress";
        private const string ATTRIBUTE_NAME_ObtainNetworkUserProperty = "ObtainNetworkUserProperty";
        private const string ATTRIBUTE_NAME_PermitUnknownJob = "PermitUnknownJob";
        private const string ATTRIBUTE_NAME_SearchTimeout = "SearchTimeout";
        private const string ATTRIBUTE_NAME_LDAPPortNumber = "LDAPPortNumber";
        private const string ATTRIBUTE_NAME_LDAPEncryption = "LdapEncryption";
        private const string ATTRIBUTE_NAME_LDAPAuthenticationType = "LDAPAuthenticationType";
        private const string ATTRIBUTE_NAME_ServerType = "ServerType";
        private const string ATTRIBUTE_NAME_AuthenticationType = "AuthenticationType";
        private const string ATTRIBUTE_NAME_KeyboardLogin = "KeyboardLogin";
        private const string ATTRIBUTE_NAME_PasswordLogin = "PasswordLogin";
        private const string ATTRIBUTE_NAME_PinLogin = "PinLogin";
        private const string ATTRIBUTE_NAME_LocalAuthorization = "LocalAuthorization";
        private const string ATTRIBUTE_NAME_SimpleLogin = "SimpleLogin";

        public bool PortNumberAvailable { get; set; } = true;

        public bool IsICCardActivated { get; set; } = true;
        public bool? PermitUnknownJob { get; set; }
        public string ServerName { get; set; }
        public int? PortNumber { get; set; }
        public ServerType? ServerType { get; set; }
        public string DomainName { get; set; }
        /// <summary>
        /// After Deserialize this list holds at least ten entries. Padding entries are empty
        /// strings, and the first entry can be null when the list was seeded from a null
        /// DomainName.
        /// </summary>
        public List<string> DomainNamesList { get; set; }
        /// <summary>
        /// Position in DomainNamesList of the default domain. Serialize marks only the entry whose
        /// index equals this value, so null, negative or too-large values mark no entry.
        /// </summary>
        public int? DefaultDomainNameIndex { get; set; }
        public AuthenticationType? AuthenticationType { get; set; }
        public string CommandCenterAdministratorPassword { get; set; }
        public bool? ObtainNetworkUserProperty { get; set; }
        public string LdapServerName { get; set; }
        public int? LdapPortNumber { get; set; }
        public int? SearchTimeout { get; set; }
        /// <summary>
        /// Stored under the "LdapEncryption" element name, which differs from the property's
        /// spelling.
        /// </summary>
        public LdapEncryption? LdapEcryption { get; set; }
        public LdapAuthenticationType? LdapAuthenticationType { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string EmailAddress { get; set; }
        public bool? KeyboardLogin { get; set; }
        /// <summary>
        /// Parsed by ParsePasswordLogin rather than GetEnumValue, so reading rules differ from the
        /// other enum settings.
        /// </summary>
        public ICcardLoginTypes? PasswordLogin { get; set; }
        public bool? PinLogin { get; set; }
        public bool? LocalAuthorization { get; set; }
        public bool? SimpleLogin { get; set; }

        /// <summary>
        /// Writes one child element per set field, each holding its text in a "value" attribute;
        /// null fields write nothing, so a later Deserialize leaves those properties as they were.
        /// </summary>
        public void Serialize(XElement node)
        {
            // Elements are appended to node and existing children are not removed. Serializing
            // twice into one node therefore duplicates them, and Deserialize then keeps the last
            // value of each scalar and collects every DomainNameEntry. String properties need no
            // null check here because SetXmlElementWithValue skips nulls itself.
            SetXmlElementWithValue(node, ATTRIBUTE_NAME_ServerName, ServerName);
            SetXmlElementWithValue(node, ATTRIBUTE_NAME_DomainName, DomainName);
            SetXmlElementWithValue(node, ATTRIBUTE_NAME_LDAPServerName, LdapServerName);
            SetXmlElementWithValue(node, ATTRIBUTE_NAME_Name1, Name1);
            SetXmlElementWithValue(node, ATTRIBUTE_NAME_Name2, Name2);
            SetXmlElementWithValue(node, ATTRIBUTE_NAME_EmailAddress, EmailAddress);

            // bool.ToString writes "True" or "False", which bool.Parse in Deserialize reads back
            // regardless of case.
            if (ObtainNetworkUserProperty != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_ObtainNetworkUserProperty,
                    ObtainNetworkUserProperty.Value.ToString());
            if (PermitUnknownJob != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_PermitUnknownJob,
                    PermitUnknownJob.Value.ToString());
            // Integers are written with ToString and read back with int.Parse, so a stored value
            // such as 30 round-trips as the text "30".
            if (SearchTimeout != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_SearchTimeout, SearchTimeout.Value.ToString());
            if (LdapPortNumber != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_LDAPPortNumber, LdapPortNumber.Value.ToString());
            if (PortNumber != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_PortNumber, PortNumber.Value.ToString());
            // Enum values are written as their constant names, which GetEnumValue parses back
            // without regard to case.
            if (LdapEcryption != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_LDAPEncryption, LdapEcryption.Value.ToString());
            if (LdapAuthenticationType != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_LDAPAuthenticationType,
                    LdapAuthenticationType.Value.ToString());
            if (ServerType != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_ServerType, ServerType.Value.ToString());
            if (AuthenticationType != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_AuthenticationType, AuthenticationType.Value.ToString());
            if (KeyboardLogin != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_KeyboardLogin, KeyboardLogin.Value.ToString());
            if (PasswordLogin != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_PasswordLogin, PasswordLogin.Value.ToString());
            if (PinLogin != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_PinLogin, PinLogin.Value.ToString());
            if (LocalAuthorization != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_LocalAuthorization, LocalAuthorization.Value.ToString());
            if (SimpleLogin != null)
                SetXmlElementWithValue(node, ATTRIBUTE_NAME_SimpleLogin, SimpleLogin.Value.ToString());

            // Each domain is written as its own DomainNameEntry with a default flag; a null index
            // becomes -1 so no entry is marked default.
            if (DomainNamesList != null)
            {
                // Example: with five entries and DefaultDomainNameIndex 2, the third entry gets
                // default="True" and the other four get "False". With an index of 7 or null, all
                // five get "False".
                var defaultDomainNameIndex = DefaultDomainNameIndex ?? -1;
                for (var i = 0; i < DomainNamesList.Count; i++)
                {
                    var isDefault = i == defaultDomainNameIndex;
                    // Entries are written in list order, so Deserialize rebuilds the same order
                    // and recovers the default index from the flagged entry's position.
                    SetXmlElementDomainName(node, DomainNamesList[i], isDefault);
                }
            }
        }

        /// <summary>
        /// Reads child elements back onto this instance; elements without a "value" attribute or
        /// with unknown names are skipped, and properties missing from the XML keep their current
        /// values.
        /// </summary>
        public void Deserialize(XElement node)
        {
            // The list is cleared first so that DomainNameEntry elements replace earlier entries
            // instead of being appended to them.
            if (DomainNamesList != null)
                DomainNamesList.Clear();

            // Elements are handled in document order, so when a name appears twice the later
            // element's value replaces the earlier one for scalar properties.
            foreach (var element in node.Elements())
            {
                var value = GetXmlElementValue(element);
                // A DomainNameEntry without a value attribute is skipped as well. Its default flag
                // is then not read, and later entries move down one index.
                if (value == null)
                    continue;

                // LocalName drops any XML namespace. The switch compares it with the constants
                // exactly, so a name that differs only in case falls through as unknown.
                var elementName = element.Name.LocalName;

                switch (elementName)
                {
                    case ATTRIBUTE_NAME_ServerName:
                        ServerName = value;
                        break;
                    case ATTRIBUTE_NAME_DomainName:
                        DomainName = value;
                        break;
                    case ATTRIBUTE_NAME_PortNumber:
                        // int.Parse and bool.Parse throw on malformed text, so one bad element
                        // stops deserialization partway through.
                        PortNumber = int.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_LDAPServerName:
                        LdapServerName = value;
                        break;
                    case ATTRIBUTE_NAME_Name1:
                        Name1 = value;
                        break;
                    case ATTRIBUTE_NAME_Name2:
                        Name2 = value;
                        break;
                    case ATTRIBUTE_NAME_EmailAddress:
                        EmailAddress = value;
                        break;
                    case ATTRIBUTE_NAME_ObtainNetworkUserProperty:
                        ObtainNetworkUserProperty = bool.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_PermitUnknownJob:
                        PermitUnknownJob = bool.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_SearchTimeout:
                        SearchTimeout = int.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_LDAPPortNumber:
                        LdapPortNumber = int.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_LDAPEncryption:
                        LdapEcryption = GetEnumValue<LdapEncryption>(value);
                        break;
                    case ATTRIBUTE_NAME_LDAPAuthenticationType:
                        LdapAuthenticationType = GetEnumValue<LdapAuthenticationType>(value);
                        break;
                    case ATTRIBUTE_NAME_ServerType:
                        ServerType = GetEnumValue<ServerType>(value);
                        break;
                    case ATTRIBUTE_NAME_AuthenticationType:
                        AuthenticationType = GetEnumValue<AuthenticationType>(value);
                        break;
                    case ATTRIBUTE_NAME_KeyboardLogin:
                        KeyboardLogin = bool.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_PasswordLogin:
                        // Unlike the other enums, an unrecognised PasswordLogin value becomes null
                        // instead of throwing.
                        PasswordLogin = ParsePasswordLogin(value);
                        break;
                    case ATTRIBUTE_NAME_PinLogin:
                        PinLogin = bool.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_LocalAuthorization:
                        LocalAuthorization = bool.Parse(value);
                        break;
                    case ATTRIBUTE_NAME_SimpleLogin:
                        SimpleLogin = bool.Parse(value);
                        break;
                    // DefaultDomainNameIndex is the position of the last entry whose default
                    // attribute parses as true; entries without the attribute leave it unchanged.
                    case ATTRIBUTE_NAME_DomainNameEntry:
                        // The list is created here only when it was null on entry. An existing
                        // list was already cleared at the start of Deserialize and is reused.
                        if (DomainNamesList == null)
                            DomainNamesList = new List<string>();
                        DomainNamesList.Add(value);
                        var attribute = element.Attribute(ATTRIBUTE_NAME_Defaut);
                        // A default attribute holding anything other than true or false (any case)
                        // makes bool.Parse throw. Example: entries A (False), B (True) and C
                        // (True) leave DefaultDomainNameIndex at 2.
                        if (attribute != null && bool.Parse(attribute.Value))
                            DefaultDomainNameIndex = DomainNamesList.Count - 1;
                        break;
                }
            }

            // With no DomainNameEntry in the XML, the list is seeded from the single DomainName
            // value; the default index is set to 0 only when that name is not null or empty.
            if (DomainNamesList == null)
            {
                // This branch runs only when the list was null on entry and no DomainNameEntry was
                // read. A list that existed beforehand stays empty after clearing, skips this
                // seed, ends as ten empty strings and keeps the previous DefaultDomainNameIndex. A
                // null DomainName puts a null at index 0.
                DomainNamesList = new List<string> { DomainName };

                // When DomainName is null or empty, DefaultDomainNameIndex is not reset and keeps
                // whatever value it already had.
                if (!string.IsNullOrEmpty(DomainName))
                    DefaultDomainNameIndex = 0;
            }

            // Pads the list with empty strings up to 10 entries, e.g. 3 entries read gives 7
            // added; a list already longer than 10 is left as it is.
            while (DomainNamesList.Count < 10)
                DomainNamesList.Add(string.Empty);
        }

        /// <summary>
        /// Returns null and adds nothing when the value is null; an empty string still produces an
        /// element.
        /// </summary>
        public static XElement SetXmlElementWithValue(XElement node, string elementName, string elementValue)
        {
            // The null check is what lets Serialize pass string properties without testing them.
            // The return value tells the caller whether an element was added.
            if (elementValue == null)
                return null;
            var feature = new XElement(elementName);
            node.Add(feature);
            // An empty string is stored as value="" and read back as an empty string rather than
            // skipped, so the empty padding entries survive a round trip.
            feature.SetAttributeValue(ATTRIBUTE_VALUE, elementValue);
            return feature;
        }

        /// <summary>
        /// The default flag is stored as "True" or "False", which bool.Parse reads back in
        /// Deserialize.
        /// </summary>
        public static XElement SetXmlElementDomainName(XElement node, string elementValue, bool isDefault)
        {
            var feature = new XElement(ATTRIBUTE_NAME_DomainNameEntry);
            node.Add(feature);
            // A null elementValue, such as a list seeded from a null DomainName, leaves the
            // element without a value attribute. Deserialize then skips that entry.
            feature.SetAttributeValue(ATTRIBUTE_VALUE, elementValue);
            feature.SetAttributeValue(ATTRIBUTE_NAME_Defaut, isDefault.ToString());
            return feature;
        }

        public static string GetXmlElementValue(XElement node)
        {
            var elementAttribute = node.Attribute(ATTRIBUTE_VALUE);
            // Returns null only when the attribute is absent; a present but empty attribute yields
            // an empty string, which Deserialize still assigns.
            return elementAttribute?.Value;
        }

        /// <summary>
        ///     Convert string which contains "Enum"."Constant name" to enum constant in this enum class
        /// </summary>
        public static T GetEnumValue<T>(string xmlValue)
        {
            // Enum.Parse with ignoreCase true also accepts a numeric string. A name that matches
            // no constant throws ArgumentException, so one bad enum element stops Deserialize
            // partway through.
            return (T)Enum.Parse(typeof(T), xmlValue, true);
        }

        /// <summary>
        /// Builds one result per setting, all sharing the same result value; the six string
        /// settings are always included even when null, the rest only when set.
        /// </summary>
        public List<DeviceSettingSetResult<SecurityValueSettings, T>> GetDeviceSettingSetResult<T>(T result)
        {
            // Settings are added in the same order Serialize writes its elements, so the list
            // holds between 6 and 20 results. The domain list and DefaultDomainNameIndex are not
            // reported.
            var returnValue = new List<DeviceSettingSetResult<SecurityValueSettings, T>>();
            returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.ServerName,
                ServerName, result));
            returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.DomainName,
                DomainName, result));
            returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                SecurityValueSettings.LdapServerName, LdapServerName, result));
            returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.Name1, Name1,
                result));
            returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.Name2, Name2,
                result));
            returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.EmailAddress,
                EmailAddress, result));
            // ToString on a set nullable gives the underlying value's text, so each reported value
            // matches the text Serialize writes for that setting, e.g. "True" or an enum constant
            // name.
            if (ObtainNetworkUserProperty != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.ObtainNetworkUserProperty, ObtainNetworkUserProperty.ToString(), result));
            if (PermitUnknownJob != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.PermitUnknownJob, PermitUnknownJob.ToString(), result));
            if (SearchTimeout != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.SearchTimeout, SearchTimeout.ToString(), result));
            if (LdapPortNumber != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.LdapPortNumber, LdapPortNumber.ToString(), result));

            if (PortNumber != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.PortNumber, PortNumber.ToString(), result));

            if (LdapEcryption != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.LdapEcryption, LdapEcryption.ToString(), result));

            if (LdapAuthenticationType != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.LdapAuthenticationType, LdapAuthenticationType.ToString(), result));

            if (ServerType != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.ServerType, ServerType.ToString(), result));

            if (AuthenticationType != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.AuthenticationType, AuthenticationType.ToString(), result));
            if (KeyboardLogin != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.KeyboardLogin, KeyboardLogin.ToString(), result));

            if (PasswordLogin != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.PasswordLogin, PasswordLogin.ToString(), result));

            if (PinLogin != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.PinLogin, PinLogin.ToString(), result));
            if (LocalAuthorization != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.LocalAuthorization, LocalAuthorization.ToString(), result));

            if (SimpleLogin != null)
                returnValue.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(
                    SecurityValueSettings.SimpleLogin, SimpleLogin.ToString(), result));

            return returnValue;
        }

        private static ICcardLoginTypes? ParsePasswordLogin(string value)
        {
            ICcardLoginTypes ret;
            // Unlike GetEnumValue, this parse is case-sensitive and returns null instead of
            // throwing. A numeric string is still accepted by Enum.TryParse, even if no constant
            // has that value.
            return Enum.TryParse(value, out ret) ? (ICcardLoginTypes?)ret : null;
        }

        /// <summary>
        /// Copies the domain list so the copy and the original can change their entries separately;
        /// all other members are shared by the shallow copy.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every property value. Strings are immutable and the other
            // scalar properties are value types, so only the list reference needs separate
            // handling.
            var newCopy = (SecurityValue)MemberwiseClone();
            // A null list stays null in the copy, and its entries are strings, so copying the list
            // itself is enough for the two instances to change entries independently.
            if (DomainNamesList != null)
                newCopy.DomainNamesList = new List<string>(DomainNamesList);
            return newCopy;
        }
    }
}
