/*
 * Converts the on/off switches of a device secure-protocol encryption entry into an
 * EncryptionProtocol object holding "On"/"Off" strings, and converts them back. Both directions
 * find each switch and its "Specified" flag by name through reflection, so one code path serves
 * the server and the client entry types. Vo2Ui needs no setup. Ui2Vo reads _kmwsProperty, so
 * Initialize must run first; otherwise the dereference throws, the outer catch logs it, and null
 * is returned. Each of the five switches is handled on its own, and an error on one is swallowed
 * so the others still convert.
 */
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.AccessDevice.DeviceController.Types;
    using OBROVIK.Utility.Common.Log;

    #endregion

    /// <summary>
    /// Converts the on/off switches for the DES, 3DES, AES, ARCFOUR and AES-GCM secure-protocol
    /// settings between a device entry and EncryptionProtocol.
    /// </summary>
    internal class EncryptionProtocolConvertors : IPropertyConvertor
    {
        private static readonly ILogger<EncryptionProtocolConvertors> logger = Logger.Create<EncryptionProtocolConvertors>();
        /// <summary>
        /// These names must match the entry's property names exactly, including the leading
        /// underscore in "_3des", because GetProperty(string) matches names case-sensitively.
        /// </summary>
        private const string desProperty = "des";
        private const string _3desProperty = "_3des";
        private const string aesProperty = "aes";
        private const string arcfourProperty = "arcfour";
        private const string aes_gcmProperty = "aes_gcm";
        /// <summary>
        /// Appended to a switch name to build its flag name, e.g. "des" + "Specified" gives
        /// "desSpecified".
        /// </summary>
        private const string SPECIFIED = "Specified";
        /// <summary>
        /// Matched as a substring of the configured property type name, not compared for equality.
        /// </summary>
        private const string serverEncryptionEntry = "SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY";
        /// <summary>
        /// Vo2Ui writes exactly these two strings. Ui2Vo tests only for ON, so a UI value such as
        /// "on" counts as OFF.
        /// </summary>
        private const string ON = "On";
        private const string OFF = "Off";

        /// <summary>
        /// Kept from Initialize; Ui2Vo reads its type name to choose between the server and the
        /// client entry type.
        /// </summary>
        private KmwsProperty _kmwsProperty;

        #region IPropertyConvertor implementation

        /// <summary>
        /// convertorData is ignored; only the property is kept for later Ui2Vo calls.
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            _kmwsProperty = kmwsProperty;
        }

        /// <summary>
        /// Any non-null object is accepted whatever its type. Switches it lacks stay null in the
        /// result, so an unrelated object yields an EncryptionProtocol with every field null rather
        /// than null.
        /// </summary>
        public object Vo2Ui(object value)
        {
            if(value == null)
            {
                return null;
            }

            try
            {
                EncryptionProtocol protocols = new EncryptionProtocol();

                // A switch is copied only when both it and its "Specified" flag exist and the flag
                // is true. Otherwise the UI field stays unset.
                string propertyName = desProperty + SPECIFIED;
                // GetProperty returns null for a missing name, and that skips the block. It can
                // throw AmbiguousMatchException on duplicate names, which the outer catch handles.
                PropertyInfo prop1 = value.GetType().GetTypeInfo().GetProperty(desProperty);
                PropertyInfo prop2 = value.GetType().GetTypeInfo().GetProperty(propertyName);
                if(prop1 != null && prop2 != null)
                {
                    try
                    {
                        // For a bool flag, ToString gives "True" or "False", which bool.Parse
                        // accepts. A null flag value throws here, and the empty catch skips this
                        // switch.
                        if(bool.Parse(prop2.GetValue(value, null).ToString()))
                        {
                            ON_OFF_TYPE theValue = (ON_OFF_TYPE)prop1.GetValue(value, null);
                            // Every value other than ON_OFF_TYPE.ON is shown as "Off".
                            protocols.Des = theValue == ON_OFF_TYPE.ON ? ON : OFF;
                        }
                    }
                    catch { }
                }


                // Same steps for 3DES, using "_3des" and "_3desSpecified".
                propertyName = _3desProperty + SPECIFIED;
                prop1 = value.GetType().GetTypeInfo().GetProperty(_3desProperty);
                prop2 = value.GetType().GetTypeInfo().GetProperty(propertyName);
                if(prop1 != null && prop2 != null)
                {
                    try
                    {
                        if(bool.Parse(prop2.GetValue(value, null).ToString()))
                        {
                            ON_OFF_TYPE theValue = (ON_OFF_TYPE)prop1.GetValue(value, null);
                            protocols._3Des = theValue == ON_OFF_TYPE.ON ? ON : OFF;
                        }
                    }
                    catch { }
                }

                propertyName = aesProperty + SPECIFIED;
                prop1 = value.GetType().GetTypeInfo().GetProperty(aesProperty);
                prop2 = value.GetType().GetTypeInfo().GetProperty(propertyName);
                if(prop1 != null && prop2 != null)
                {
                    try
                    {
                        if(bool.Parse(prop2.GetValue(value, null).ToString()))
                        {
                            ON_OFF_TYPE theValue = (ON_OFF_TYPE)prop1.GetValue(value, null);
                            protocols.Aes = theValue == ON_OFF_TYPE.ON ? ON : OFF;
                        }
                    }
                    catch { }
                }

                // The device name "arcfour" feeds the UI field Arc_four.
                propertyName = arcfourProperty + SPECIFIED;
                prop1 = value.GetType().GetTypeInfo().GetProperty(arcfourProperty);
                prop2 = value.GetType().GetTypeInfo().GetProperty(propertyName);
                if(prop1 != null && prop2 != null)
                {
                    try
                    {
                        if(bool.Parse(prop2.GetValue(value, null).ToString()))
                        {
                            ON_OFF_TYPE theValue = (ON_OFF_TYPE)prop1.GetValue(value, null);
                            protocols.Arc_four = theValue == ON_OFF_TYPE.ON ? ON : OFF;
                        }
                    }
                    catch { }
                }

                // The flag name here is "aes_gcmSpecified".
                propertyName = aes_gcmProperty + SPECIFIED;
                prop1 = value.GetType().GetTypeInfo().GetProperty(aes_gcmProperty);
                prop2 = value.GetType().GetTypeInfo().GetProperty(propertyName);
                if(prop1 != null && prop2 != null)
                {
                    try
                    {
                        if(bool.Parse(prop2.GetValue(value, null).ToString()))
                        {
                            ON_OFF_TYPE theValue = (ON_OFF_TYPE)prop1.GetValue(value, null);
                            protocols.Aes_gcm = theValue == ON_OFF_TYPE.ON ? ON : OFF;
                        }
                    }
                    catch { }
                }

                // Returned even when no switch was copied.
                return protocols;
            }
            catch(Exception ex)
            {
                // Reached only by failures outside the per-switch catches, such as an ambiguous
                // property lookup.
                logger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// Only an EncryptionProtocol is converted. Any other input type returns null without
        /// logging.
        /// </summary>
        public object Ui2Vo(object value)
        {
            if(value == null)
            {
                return null;
            }

            try
            {
                EncryptionProtocol protocols = value as EncryptionProtocol;
                if(protocols == null)
                {
                    return null;
                }
                // Typed as object so one reflection path sets properties on either entry type.
                object eProtocol;
                // Any property type name containing the server entry name produces a server entry;
                // every other name produces a client entry.
                if(_kmwsProperty.PropertyTypeName.Contains(serverEncryptionEntry))
                {
                    // Chosen for a type name such as "SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY" or
                    // any longer name that contains it.
                    eProtocol = new SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY();
                }
                else
                {
                    // Also chosen when the type name is empty. A null type name throws at Contains
                    // and ends in the outer catch.
                    eProtocol = new SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY();
                }

                // A null UI field leaves the device field unspecified, so the device can keep its
                // current setting.
                if(protocols.Des != null)
                {
                    string propertyName = desProperty + SPECIFIED;
                    PropertyInfo prop1 = eProtocol.GetType().GetTypeInfo().GetProperty(desProperty);
                    PropertyInfo prop2 = eProtocol.GetType().GetTypeInfo().GetProperty(propertyName);
                    // When the chosen entry type lacks the switch or its flag, the UI value is
                    // dropped silently.
                    if(prop1 != null && prop2 != null)
                    {
                        try
                        {
                            // Any value other than exactly "On" is sent as OFF.
                            ON_OFF_TYPE theValue = (protocols.Des == ON ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF);
                            // The value is set before the flag, but both are inside one try; if
                            // the flag cannot be set, the value is left in place with its flag
                            // unset.
                            prop1.SetValue(eProtocol, theValue, null);
                            // The Specified flag is set too; without it the serializer omits the
                            // value.
                            prop2.SetValue(eProtocol, true, null);
                        }
                        catch { }
                    }
                }

                // The same pattern repeats for each remaining switch, mapping only "On" to ON.
                if(protocols._3Des != null)
                {
                    string propertyName = _3desProperty + SPECIFIED;
                    PropertyInfo prop1 = eProtocol.GetType().GetTypeInfo().GetProperty(_3desProperty);
                    PropertyInfo prop2 = eProtocol.GetType().GetTypeInfo().GetProperty(propertyName);
                    if(prop1 != null && prop2 != null)
                    {
                        try
                        {
                            ON_OFF_TYPE theValue = (protocols._3Des == ON ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF);
                            prop1.SetValue(eProtocol, theValue, null);
                            prop2.SetValue(eProtocol, true, null);
                        }
                        catch { }
                    }
                }

                if(protocols.Aes != null)
                {
                    string propertyName = aesProperty + SPECIFIED;
                    PropertyInfo prop1 = eProtocol.GetType().GetTypeInfo().GetProperty(aesProperty);
                    PropertyInfo prop2 = eProtocol.GetType().GetTypeInfo().GetProperty(propertyName);
                    if(prop1 != null && prop2 != null)
                    {
                        try
                        {
                            ON_OFF_TYPE theValue = (protocols.Aes == ON ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF);
                            prop1.SetValue(eProtocol, theValue, null);
                            prop2.SetValue(eProtocol, true, null);
                        }
                        catch { }
                    }
                }

                if(protocols.Arc_four != null)
                {
                    string propertyName = arcfourProperty + SPECIFIED;
                    PropertyInfo prop1 = eProtocol.GetType().GetTypeInfo().GetProperty(arcfourProperty);
                    PropertyInfo prop2 = eProtocol.GetType().GetTypeInfo().GetProperty(propertyName);
                    if(prop1 != null && prop2 != null)
                    {
                        try
                        {
                            ON_OFF_TYPE theValue = (protocols.Arc_four == ON ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF);
                            prop1.SetValue(eProtocol, theValue, null);
                            prop2.SetValue(eProtocol, true, null);
                        }
                        catch { }
                    }
                }

                if(protocols.Aes_gcm != null)
                {
                    string propertyName = aes_gcmProperty + SPECIFIED;
                    PropertyInfo prop1 = eProtocol.GetType().GetTypeInfo().GetProperty(aes_gcmProperty);
                    PropertyInfo prop2 = eProtocol.GetType().GetTypeInfo().GetProperty(propertyName);
                    if(prop1 != null && prop2 != null)
                    {
                        try
                        {
                            ON_OFF_TYPE theValue = (protocols.Aes_gcm == ON ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF);
                            prop1.SetValue(eProtocol, theValue, null);
                            prop2.SetValue(eProtocol, true, null);
                        }
                        catch { }
                    }
                }
                // Only switches whose UI value was non-null and whose properties exist carry a set
                // flag. An all-null EncryptionProtocol yields an entry with no flag set.
                return eProtocol;
            }
            catch(Exception ex)
            {
                // Logs the failure and returns null, e.g. when Initialize was never called.
                logger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }

        #endregion
    }
}
