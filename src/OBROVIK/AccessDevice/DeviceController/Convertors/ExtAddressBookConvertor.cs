/*
 * Converts one LDAP address book setting between the device settings object and a UI list with one
 * value per LDAP server; the setting is chosen by the property ID given to Initialize. Initialize
 * must run before either conversion. It stores the property, reads dotted A.B paths from the
 * convertor XML and fills paired label and enum dictionaries for encryption, display mode and
 * authentication mode. Vo2Ui follows each path by reflection, reading member A of the value and
 * then member B of every element found there, and turns enum values into UI labels for six IDs.
 * Ui2Vo goes the other way: it builds one MULTI_LDAP_SERVER_SETTING_ENTRY per UI value, sets the
 * member named by GetTorlelinPropertyName and its Specified flag, and wraps the entries in an
 * LDAP_ENTRY.
 */
using Microsoft.Extensions.Logging;

using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.Common.Log;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    internal class ExtAddressBookConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Suffix of the companion boolean members, such as port_numberSpecified, that mark whether
        /// a value is present; GetPropertyValue reads them and Ui2Vo sets them.
        /// </summary>
        private const string SPECIFIED = "Specified";
        private static readonly ILogger<ExtAddressBookConvertor> logger = Logger.Create<ExtAddressBookConvertor>();

        private KmwsDeviceController.KmwsProperty _torlelinProperty;
        /// <summary>
        /// Maps the first segment of each configured path to its second segment. Vo2Ui tries every
        /// pair, and for a repeated first segment the first path registered is kept.
        /// </summary>
        private Dictionary<string, string> _properties;
        /// <summary>
        /// The string-to-enum maps serve Ui2Vo and the enum-to-string maps below serve Vo2Ui. The
        /// AddTo methods fill each pair together, so a label converts in both directions.
        /// </summary>
        private Dictionary<string, DeviceSettings.LDAP_ENCRYPTION_TYPE> _stringToEncryption;
        private Dictionary<string, DeviceSettings.LDAP_DISPLAY_MODE_TYPE> _stringToDysplayMode;
        private Dictionary<string, DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE> _stringToAuthMode;

        private Dictionary<DeviceSettings.LDAP_ENCRYPTION_TYPE, string> _encryptionToString;
        private Dictionary<DeviceSettings.LDAP_DISPLAY_MODE_TYPE, string> _dysplayModeToString;
        private Dictionary<DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE, string> _authModeToString;

        /// <summary>
        /// The ContainsKey checks keep the first mapping in each direction, so a repeated label or
        /// enum value is ignored instead of making Dictionary.Add throw. The two methods below
        /// follow the same rule.
        /// </summary>
        private void AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE encryption, string encryptionStr)
        {
            if(!_stringToEncryption.ContainsKey(encryptionStr))
            {
                this._stringToEncryption.Add(encryptionStr, encryption);
            }

            if(!_encryptionToString.ContainsKey(encryption))
            {
                this._encryptionToString.Add(encryption, encryptionStr);
            }
        }

        private void AddToDysplayModeString(DeviceSettings.LDAP_DISPLAY_MODE_TYPE dysplayMode, string dysplayModeStr)
        {
            if(!_stringToDysplayMode.ContainsKey(dysplayModeStr))
            {
                this._stringToDysplayMode.Add(dysplayModeStr, dysplayMode);
            }

            if(!_dysplayModeToString.ContainsKey(dysplayMode))
            {
                this._dysplayModeToString.Add(dysplayMode, dysplayModeStr);
            }
        }

        private void AddToAuthModeString(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE authMode, string authModeStr)
        {
            if(!_stringToAuthMode.ContainsKey(authModeStr))
            {
                this._stringToAuthMode.Add(authModeStr, authMode);
            }

            if(!_authModeToString.ContainsKey(authMode))
            {
                this._authModeToString.Add(authMode, authModeStr);
            }
        }

        /// <summary>
        /// Every dictionary is re-created here, so calling Initialize again starts from empty maps
        /// instead of adding to the old ones.
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            this._stringToEncryption = new Dictionary<string, DeviceSettings.LDAP_ENCRYPTION_TYPE>();
            this._properties = new Dictionary<string, string>();
            this._stringToDysplayMode = new Dictionary<string, DeviceSettings.LDAP_DISPLAY_MODE_TYPE>();
            this._stringToAuthMode = new Dictionary<string, DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE>();

            this._encryptionToString = new Dictionary<DeviceSettings.LDAP_ENCRYPTION_TYPE, string>();
            this._dysplayModeToString = new Dictionary<DeviceSettings.LDAP_DISPLAY_MODE_TYPE, string>();
            this._authModeToString = new Dictionary<DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE, string>();

            this._torlelinProperty = torlelinProperty;
            for(int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    // For a node without a property attribute, GetNamedItem returns null and this
                    // line throws. The catch logs the error, and the loop goes on with the next
                    // node.
                    string[] parts = convertorData[i].Attributes.GetNamedItem("property").Value.Split('.');

                    this.AddToProperties(parts);
                }
                catch(Exception ex)
                {
                    logger.LogError(ex, "Exception caught trying to Initialize.");
                }
            }

            // These strings are the exact UI labels. Ui2Vo looks them up case-sensitively, and
            // Vo2Ui can only produce these labels for the enum IDs.
            AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE.OFF, "Off");
            AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE.LDAP_OVER_SSL, "SSL/TLS");
            AddToEncryptionString(DeviceSettings.LDAP_ENCRYPTION_TYPE.LDAP_V3_TLS, "STARTTLS");

            AddToDysplayModeString(DeviceSettings.LDAP_DISPLAY_MODE_TYPE.FAMILY_NAME, "Display from the family name");
            AddToDysplayModeString(DeviceSettings.LDAP_DISPLAY_MODE_TYPE.FIRST_NAME, "Display from the first name");

            AddToAuthModeString(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE.NORMAL, "Simple");
            AddToAuthModeString(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE.SASL, "SASL");
        }

        /// <summary>
        /// Returns an ErrorResult when no configured path yields a first-level value; otherwise it
        /// returns a list in server order.
        /// </summary>
        public object Vo2Ui(object value)
        {
            if(value == null)
            {
                return null;
            }

            ArrayList propValue = new ArrayList();
            bool FOUND = false;

            foreach(KeyValuePair<string, string> pair in _properties)
            {
                try
                {
                    // The first hop reads member Key of the value. If that member is an array of
                    // server entries, the second hop below returns an ArrayList with one item per
                    // entry.
                    object subValue = GetPropertyValue(value, pair.Key);
                    if(subValue != null)
                    {
                        // FOUND is set as soon as the first hop gives a non-null result, even when
                        // this cast yields null. A later pair that also matches replaces
                        // propValue.
                        propValue = this.GetPropertyValue(subValue, pair.Value) as ArrayList;
                        FOUND = true;
                    }
                }
                catch(Exception ex)
                {
                    // A failure on one path is logged, and the remaining paths are still tried.
                    logger.LogError(ex, "Vo2Ui: Exception caught for {value}", value);
                }
            }

            if(!FOUND)
            {
                logger.LogDebug("Vo2Ui: No value was found: " + value);
                return new ErrorResult(33685513);
            }

            // These six IDs hold enum values. The pairs 10332/10441, 10331/10440 and 10326/10425
            // share the encryption, display mode and authentication mode labels. Null items stay
            // null, so position i still refers to server i. Example: for 10332, [LDAP_OVER_SSL,
            // null] becomes ["SSL/TLS", null].
            if(_torlelinProperty.ID == 10332 || _torlelinProperty.ID == 10331 || _torlelinProperty.ID == 10326 || _torlelinProperty.ID == 10441 || _torlelinProperty.ID == 10440 || _torlelinProperty.ID == 10425)
            {
                var convertedPropValue = new ArrayList();
                foreach(var val in propValue)
                {
                    switch(_torlelinProperty.ID)
                    {
                        case 10332:
                            convertedPropValue.Add(val == null ? null : _encryptionToString[(DeviceSettings.LDAP_ENCRYPTION_TYPE)val]);
                            break;
                        case 10331:
                            convertedPropValue.Add(val == null ? null : _dysplayModeToString[(DeviceSettings.LDAP_DISPLAY_MODE_TYPE)val]);
                            break;
                        case 10326:
                            convertedPropValue.Add(val == null ? null : _authModeToString[(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE)val]);
                            break;
                        case 10441:
                            convertedPropValue.Add(val == null ? null : _encryptionToString[(DeviceSettings.LDAP_ENCRYPTION_TYPE)val]);
                            break;
                        case 10440:
                            convertedPropValue.Add(val == null ? null : _dysplayModeToString[(DeviceSettings.LDAP_DISPLAY_MODE_TYPE)val]);
                            break;
                        case 10425:
                            convertedPropValue.Add(val == null ? null : _authModeToString[(DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE)val]);
                            break;
                    }
                }
                return convertedPropValue;
            }
            else
            {
                // All other IDs return the raw member values, such as ints and strings, unchanged.
                return propValue;
            }
        }

        /// <summary>
        /// Each UI item yields exactly one entry. The entry is added even when the item is null or
        /// empty and nothing is set on it, so the array keeps the length and order of the UI list.
        /// </summary>
        public object Ui2Vo(object value)
        {
            DeviceSettings.LDAP_ENTRY result = new DeviceSettings.LDAP_ENTRY();

            List<DeviceSettings.MULTI_LDAP_SERVER_SETTING_ENTRY> ldapSettings = new List<DeviceSettings.MULTI_LDAP_SERVER_SETTING_ENTRY>();

            // GetTorlelinPropertyName knows only the 10321 to 10332 and matching 104xx IDs; for any
            // other ID this is null and the reflection calls below throw for any value that reaches them.
            string propertyName = this.GetTorlelinPropertyName(_torlelinProperty.ID);

            foreach(object val in value as IEnumerable)
            {
                DeviceSettings.MULTI_LDAP_SERVER_SETTING_ENTRY ldapSetting = new DeviceSettings.MULTI_LDAP_SERVER_SETTING_ENTRY();
                // Values for the second group of IDs are written to generalSetting, which refers to
                // the same entry that is added to the result.
                DeviceSettings.MULTI_LDAP_SERVER_SETTING_ENTRY generalSetting = ldapSetting;

                // The ID decides how the item is converted. Both IDs of a pair convert alike and
                // differ only in which variable names the entry.
                switch(_torlelinProperty.ID)
                {
                    //ON_OFF_TYPE
                    case 10321:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            // The ON/OFF text is parsed ignoring case, so "on" and "ON" both give
                            // ON.
                            var enable = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)Enum.Parse(typeof(Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE), val.ToString(), true);
                            // Reflection sets the member named by propertyName and then its
                            // Specified twin. Without the twin, GetPropertyValue would read the
                            // value back as null.
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(ldapSetting, enable, null);
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(ldapSetting, true, null);
                        }
                        break;
                    case 10420:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            var enable = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)Enum.Parse(typeof(Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE), val.ToString(), true);
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(generalSetting, enable, null);
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(generalSetting, true, null);
                        }
                        break;
                    //LDAP_ENCRYPTION_TYPE
                    case 10332:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            // The label lookup is exact, so the UI must send one of the strings
                            // registered in Initialize, such as "STARTTLS".
                            var option = _stringToEncryption[val.ToString()];
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(ldapSetting, option, null);
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(ldapSetting, true, null);
                        }
                        break;
                    case 10441:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            var option = _stringToEncryption[val.ToString()];
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(generalSetting, option, null);
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(generalSetting, true, null);
                        }
                        break;
                    case 10331:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            var option = _stringToDysplayMode[val.ToString()];
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(ldapSetting, option, null);
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(ldapSetting, true, null);
                        }
                        break;
                    case 10440:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            var option = _stringToDysplayMode[val.ToString()];
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(generalSetting, option, null);
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(generalSetting, true, null);
                        }
                        break;
                    case 10326:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            var option = _stringToAuthMode[val.ToString()];
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(ldapSetting, option, null);
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(ldapSetting, true, null);
                        }
                        break;
                    case 10425:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            var option = _stringToAuthMode[val.ToString()];
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(generalSetting, option, null);
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(generalSetting, true, null);
                        }
                        break;
                    //int
                    case 10324:
                    case 10325:
                    case 10329:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            // int.Parse uses the current culture. For 10324, "389" sets
                            // port_number to 389.
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(ldapSetting, int.Parse(val.ToString()), null);
                            ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(ldapSetting, true, null);
                        }
                        break;
                    case 10423:
                    case 10424:
                    case 10428:
                        if(val != null && !String.IsNullOrEmpty(val.ToString()))
                        {
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(generalSetting, int.Parse(val.ToString()), null);
                            generalSetting.GetType().GetTypeInfo().GetProperty(propertyName + SPECIFIED).SetValue(generalSetting, true, null);
                        }
                        break;
                    //string
                    case 10421:
                    case 10422:
                    case 10426:
                    case 10427:
                    case 10429:
                        // String IDs copy the item as it is, including null, and set no Specified
                        // flag.
                        generalSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(generalSetting, val, null);
                        break;
                    // The remaining named IDs, 10322, 10323, 10327, 10328 and 10330, land here.
                    // They copy non-null items as they are, without a Specified flag.
                    default:
                        {
                            if(val != null)
                            {
                                ldapSetting.GetType().GetTypeInfo().GetProperty(propertyName).SetValue(ldapSetting, val, null);
                            }
                        }
                        break;
                }

                ldapSettings.Add(ldapSetting);
            }

            // Only multi_ldap_server_setting is filled on the result.
            result.multi_ldap_server_setting = ldapSettings.ToArray();

            return result;
        }

        /// <summary>
        /// Accepts exactly two non-empty segments. "A.B" is stored; "A", "A.B.C" and ".B" are
        /// dropped without a log entry.
        /// </summary>
        private void AddToProperties(string[] propertyParts)
        {
            if(propertyParts.Length == 2 && !String.IsNullOrEmpty(propertyParts[0]) && !String.IsNullOrEmpty(propertyParts[1]))
            {
                if(!_properties.ContainsKey(propertyParts[0]))
                {
                    this._properties.Add(propertyParts[0], propertyParts[1]);
                }
            }
        }

        /// <summary>
        /// Reads propertyName from the value, or from each element when the value is enumerable. A
        /// missing Specified twin counts as present, and a false one gives null, which keeps the
        /// element's slot in the list. Example: entries with port_number 389 and 636, where the
        /// second has port_numberSpecified false, give [389, null]. Any exception, such as reading
        /// a member an element lacks, drops the whole result and returns null.
        /// </summary>
        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                if(value is IEnumerable)
                {
                    ArrayList result = new ArrayList();

                    foreach(object val in value as IEnumerable)
                    {
                        string propertySpecifiedName = propertyName + ExtAddressBookConvertor.SPECIFIED;
                        PropertyInfo subValPromperty = val.GetType().GetTypeInfo().GetProperty(propertyName);
                        PropertyInfo subValPromperySpecified = val.GetType().GetTypeInfo().GetProperty(propertySpecifiedName);
                        bool specified = true;

                        if(subValPromperySpecified != null)
                        {
                            // The flag is read through its string form and bool.Parse, so a true
                            // or false value gives the same bool back.
                            specified = bool.Parse(subValPromperySpecified.GetValue(val, null).ToString());
                        }

                        if(specified)
                        {
                            result.Add(subValPromperty.GetValue(val, null));
                        }
                        else
                        {
                            result.Add(null);
                        }
                    }

                    return result;
                }
                else
                {
                    string propertySpecifiedName = propertyName + ExtAddressBookConvertor.SPECIFIED;
                    PropertyInfo valuePropertyInfo = value.GetType().GetTypeInfo().GetProperty(propertyName);
                    PropertyInfo valueSpecifiedPropertyInfo = value.GetType().GetTypeInfo().GetProperty(propertySpecifiedName);
                    bool specified = true;

                    if(valueSpecifiedPropertyInfo != null)
                    {
                        specified = bool.Parse(valueSpecifiedPropertyInfo.GetValue(value, null).ToString());
                    }

                    if(specified)
                    {
                        return valuePropertyInfo.GetValue(value, null);
                    }
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Maps both IDs of each pair, one from 10321-10332 and one from 10420-10441, to the same
        /// entry member name, so Ui2Vo writes the same field for either. Any other ID gives null.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1500:CurlyBracketsForMultiLineStatementsMustNotShareLine", Justification = "come on")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1502:ElementMustNotBeOnSingleLine", Justification = "come on")]
        private string GetTorlelinPropertyName(int propertyId)
        {
            switch(propertyId)
            {
                case 10321: case 10420: return "enable";
                case 10322: case 10421: return "address_book_name";
                case 10323: case 10422: return "server_name";
                case 10324: case 10423: return "port_number";
                case 10325: case 10424: return "search_timeout";
                case 10326: case 10425: return "authentication_mode";
                case 10328: case 10427: return "password";
                case 10327: case 10426: return "user_name";
                case 10329: case 10428: return "max_search_result";
                case 10330: case 10429: return "search_base";
                case 10331: case 10440: return "display_mode";
                case 10332: case 10441: return "ldaps_protocol_mode";
            }

            return null;
        }
    }
}
