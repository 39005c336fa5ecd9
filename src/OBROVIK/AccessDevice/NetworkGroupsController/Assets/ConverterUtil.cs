/*
 * Translates enum values between the device SOAP service types and the API model enums, in both
 * directions, through stateless static methods. Overloads share the name Convert wherever the
 * parameter type tells them apart, so the compiler picks the direction from the argument's static
 * type: an ON_OFF_TYPE gives a bool, and a bool gives an ON_OFF_TYPE. Most pairs map one to one,
 * but the IC card login pair folds several API values onto one device value. A value outside the
 * listed cases, such as an integer cast to the enum, throws PACControllerException with
 * UnexpectedDeviceResponse in either direction.
 */
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;
using LDAP_AUTHENTICATION_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE;
using LDAP_ENCRYPTION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.LDAP_ENCRYPTION_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PERMIT_PROHIBIT_TYPE;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// Convert from device response values to API model values
    /// </summary>
    public sealed class ConverterUtil
    {
        /// <summary>
        /// Convert from device on/off setting
        /// </summary>
        public static bool Convert(ON_OFF_TYPE type)
        {
            // Only OFF and ON are accepted; any other numeric value of the enum falls through both
            // checks to the throw below.
            if (type == ON_OFF_TYPE.OFF)
            {
                return false;
            }
            if (type == ON_OFF_TYPE.ON)
            {
                return true;
            }

            // Every converter here throws this same exception type and code, so callers can catch
            // one type for any unrecognized value.
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
        }

        /// <summary>
        /// Convert to device on/off setting values
        /// </summary>
        public static ON_OFF_TYPE Convert(bool isOn)
        {
            // Every bool maps, so this direction never throws: false gives OFF and true gives ON.
            if (!isOn)
            {
                return ON_OFF_TYPE.OFF;
            }

            return ON_OFF_TYPE.ON;
        }

        /// <summary>
        /// Convert from device permit prohibit setting
        /// </summary>
        public static bool ConvertPermitProhibit(PERMIT_PROHIBIT_TYPE type)
        {
            // PERMIT reads as true and PROHIBIT as false, so a true result means the operation is
            // allowed.
            switch (type)
            {
                case PERMIT_PROHIBIT_TYPE.PERMIT:
                    return true;
                case PERMIT_PROHIBIT_TYPE.PROHIBIT:
                    return false;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert to device permit prohibit setting
        /// </summary>
        public static PERMIT_PROHIBIT_TYPE ConvertPermitProhibit(bool value)
        {
            // This overload cannot be named Convert, because Convert(bool) above already takes a
            // bool and C# cannot overload on return type alone; false gives PROHIBIT and true
            // gives PERMIT.
            if (!value)
            {
                return PERMIT_PROHIBIT_TYPE.PROHIBIT;
            }

            return PERMIT_PROHIBIT_TYPE.PERMIT;
        }

        /// <summary>
        /// Convert from device IC card login setting
        /// </summary>
        public static Models.Enums.ICcardLoginTypes ConvertLogicMethodType(IC_CARD_LOGIN_METHOD_TYPE method)
        {
            // The device reports only three states, and its True is read as USE_PASSWORD, so a
            // value read back here is only ever OFF, USE_PASSWORD or USE_PIN, never ON or True.
            switch (method)
            {
                case IC_CARD_LOGIN_METHOD_TYPE.False:
                    return Models.Enums.ICcardLoginTypes.OFF;
                case IC_CARD_LOGIN_METHOD_TYPE.True:
                    return Models.Enums.ICcardLoginTypes.USE_PASSWORD;
                case IC_CARD_LOGIN_METHOD_TYPE.USE_PIN:
                    return Models.Enums.ICcardLoginTypes.USE_PIN;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert to device IC card login setting values
        /// </summary>
        public static IC_CARD_LOGIN_METHOD_TYPE ConvertLogicMethodType(Models.Enums.ICcardLoginTypes value)
        {
            // Several API values collapse onto one device value, so the mapping does not
            // round-trip: ON is sent to the device as True and comes back through the method above
            // as USE_PASSWORD, while False and OFF are both sent as False.
            switch (value)
            {
                case Models.Enums.ICcardLoginTypes.False:
                case Models.Enums.ICcardLoginTypes.OFF:
                    return IC_CARD_LOGIN_METHOD_TYPE.False;
                case Models.Enums.ICcardLoginTypes.True:
                case Models.Enums.ICcardLoginTypes.ON:
                case Models.Enums.ICcardLoginTypes.USE_PASSWORD:
                    return IC_CARD_LOGIN_METHOD_TYPE.True;
                case Models.Enums.ICcardLoginTypes.USE_PIN:
                    return IC_CARD_LOGIN_METHOD_TYPE.USE_PIN;
                // Reached by any ICcardLoginTypes value not listed above, including an integer
                // cast to the enum.
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }
        
        /// <summary>
        /// Convert from device LDAP encryption setting
        /// </summary>
        public static Models.Enums.LdapEncryption Convert(LDAP_ENCRYPTION_TYPE encryption)
        {
            // This is a one-to-one mapping of three values with the same names on both sides, so
            // passing the result to the opposite overload returns the original value.
            switch (encryption)
            {
                case LDAP_ENCRYPTION_TYPE.OFF:
                    return Models.Enums.LdapEncryption.OFF;
                case LDAP_ENCRYPTION_TYPE.LDAPoverSSL:
                    return Models.Enums.LdapEncryption.LDAPoverSSL;
                case LDAP_ENCRYPTION_TYPE.LDAPv3TLS:
                    return Models.Enums.LdapEncryption.LDAPv3TLS;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert to device LDAP encryption setting values
        /// </summary>
        public static LDAP_ENCRYPTION_TYPE Convert(Models.Enums.LdapEncryption encryption)
        {
            // This is the exact inverse of the method above, so a round trip through both leaves
            // any of the three values unchanged.
            switch (encryption)
            {
                case Models.Enums.LdapEncryption.OFF:
                    return LDAP_ENCRYPTION_TYPE.OFF;
                case Models.Enums.LdapEncryption.LDAPoverSSL:
                    return LDAP_ENCRYPTION_TYPE.LDAPoverSSL;
                case Models.Enums.LdapEncryption.LDAPv3TLS:
                    return LDAP_ENCRYPTION_TYPE.LDAPv3TLS;
                // As in every API-to-device overload here, an unrecognized model value is reported
                // with the device-response error code.
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }
        
        /// <summary>
        /// Convert from device advanced authentication setting
        /// </summary>
        public static Models.Enums.AuthenticationType Convert(AUTHENTICATION_MODE_TYPE mode)
        {
            // OFF becomes Off, ON_local becomes Local and ON_network becomes Network; no other
            // value is accepted.
            switch (mode)
            {
                case AUTHENTICATION_MODE_TYPE.OFF:
                    return Models.Enums.AuthenticationType.Off;
                case AUTHENTICATION_MODE_TYPE.ON_local:
                    return Models.Enums.AuthenticationType.Local;
                case AUTHENTICATION_MODE_TYPE.ON_network:
                    return Models.Enums.AuthenticationType.Network;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert to device advanced authentication setting values
        /// </summary>
        public static AUTHENTICATION_MODE_TYPE Convert(Models.Enums.AuthenticationType mode)
        {
            // This is the inverse of the method above; for example, Network is written to the
            // device as ON_network.
            switch (mode)
            {
                case Models.Enums.AuthenticationType.Off:
                    return AUTHENTICATION_MODE_TYPE.OFF;
                case Models.Enums.AuthenticationType.Local:
                    return AUTHENTICATION_MODE_TYPE.ON_local;
                case Models.Enums.AuthenticationType.Network:
                    return AUTHENTICATION_MODE_TYPE.ON_network;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert device network server type setting
        /// </summary>
        public static Models.Enums.ServerType Convert(NETWORK_AUTHENTICATION_SERVER_TYPE type)
        {
            // The names differ between the two sides: NTLM and Kerberos gain a Net_ prefix, and
            // the device's AccountServer becomes Account_Agency.
            switch (type)
            {
                case NETWORK_AUTHENTICATION_SERVER_TYPE.NTLM:
                    return Models.Enums.ServerType.Net_NTLM;
                case NETWORK_AUTHENTICATION_SERVER_TYPE.Kerberos:
                    return Models.Enums.ServerType.Net_Kerberos;
                case NETWORK_AUTHENTICATION_SERVER_TYPE.AccountServer:
                    return Models.Enums.ServerType.Account_Agency;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert to device network server type setting values
        /// </summary>
        public static NETWORK_AUTHENTICATION_SERVER_TYPE Convert(Models.Enums.ServerType type)
        {
            // This is the inverse of the method above; for example, Account_Agency is sent as
            // AccountServer.
            switch (type)
            {
                case Models.Enums.ServerType.Net_NTLM:
                    return NETWORK_AUTHENTICATION_SERVER_TYPE.NTLM;
                case Models.Enums.ServerType.Net_Kerberos:
                    return NETWORK_AUTHENTICATION_SERVER_TYPE.Kerberos;
                case Models.Enums.ServerType.Account_Agency:
                    return NETWORK_AUTHENTICATION_SERVER_TYPE.AccountServer;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert device LDAP authentication method setting
        /// </summary>
        public static Models.Enums.LdapAuthenticationType Convert(LDAP_AUTHENTICATION_MODE_TYPE authentication)
        {
            // Only Simple and SASL exist on this path; for example, SASL read from the device
            // stays SASL in the API model.
            switch (authentication)
            {
                case LDAP_AUTHENTICATION_MODE_TYPE.Simple:
                    return Models.Enums.LdapAuthenticationType.Simple;
                case LDAP_AUTHENTICATION_MODE_TYPE.SASL:
                    return Models.Enums.LdapAuthenticationType.SASL;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Convert to device LDAP authentication method setting values
        /// </summary>
        public static LDAP_AUTHENTICATION_MODE_TYPE Convert(Models.Enums.LdapAuthenticationType authentication)
        {
            // This is the inverse of the method above; any other value of the API enum throws
            // rather than falling back to Simple.
            switch (authentication)
            {
                case Models.Enums.LdapAuthenticationType.Simple:
                    return LDAP_AUTHENTICATION_MODE_TYPE.Simple;
                case Models.Enums.LdapAuthenticationType.SASL:
                    return LDAP_AUTHENTICATION_MODE_TYPE.SASL;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }
    }
}
