/*
 * Static extension helpers used by discovery. They turn a DeviceConnectionParams into the two
 * forms the device-controller layer takes: an AdaptorParams object with SNMP and SOAP parts, or a
 * Hashtable with string keys. They also build device ids from a serial number or MAC address, map
 * an authentication-mode string to AuthenticateMode, and order IPv4 addresses numerically.
 * GenerateDeviceId decides which inputs feed MakeMOID, which relies on PadStringLeft for short MAC
 * values. SnmpTimeoutMs is shared by both conversion paths so they read the timeout the same way,
 * and the SNMP security-level and protocol mapping is written out once per path, so the two copies
 * must be kept in step.
 */
namespace OBROVIK.Worker.Discovery.Service
{
    using System.Text;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using OBROVIK.Utility.DomainModel.DeviceController.Enum;
    using System.Collections;
    using System.Net;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using System;
    using System.Linq;
    using System.Net.Sockets;

    /// <summary>
    /// Discovery helpers.
    /// </summary>
    internal static class DiscoveryHelper
    {
        /// <summary>
        /// Converts device connection params to Adaptor params.
        /// </summary>
        /// <param name="connectionParams">Device connection params</param>
        /// <param name="ipAddress">device ip</param>
        /// <returns>Adaptor params compatible with DeviceController extensions</returns>
        public static AdaptorParams ConnectionParamsToAdaptorParams(this DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            // Object-initializer syntax on AdaptorSoapParams sets properties on the instance the
            // AdaptorParams constructor already holds rather than assigning a new one. SOAP is
            // always switched on here with the device login credentials.
            return new AdaptorParams(ipAddress.ToString())
                       {
                           AdaptorSnmpParams = GetSnmpParams(connectionParams, ipAddress),
                           AdaptorSoapParams =
                                                   {
                                                       User = connectionParams.LoginUserName, 
                                                       Password = connectionParams.LoginPassword, 
                                                       IsUseSoap = true
                                                   }
                       };
        }

        /// <summary>
        /// Converts device connection parameters to target info hashtable, which is needed to create OPS controller.
        /// </summary>
        /// <param name="communicationSettings">device connection parameters</param>
        /// <param name="ipAddress">device ip</param>
        public static Hashtable CommunicationSettingsToTargetInfo(this DeviceConnectionParams communicationSettings, IPAddress ipAddress)
        {
            // Values are boxed and stored under fixed string keys, so only these exact spellings
            // are present in the table.
            var result = new Hashtable();
            int snmpTimeoutMs = communicationSettings.SnmpTimeoutMs();

            result.Add("address", ipAddress.ToString());
            result.Add("snmp-version", (communicationSettings.IsUseSnmpv1v2 ? ProtocolVersion.USE_SNMP_V1_V2c : ProtocolVersion.USE_SNMP_V3));
            result.Add("snmp-timeout", snmpTimeoutMs);
            result.Add("snmp-retry", communicationSettings.SnmpRetries);
            result.Add("snmp-readcomm", communicationSettings.ReadCommunity);
            result.Add("snmp-writecomm", communicationSettings.WriteCommunity);
            // With authentication off the result is NoAuthNoPriv, whatever the encryption flag
            // says. With authentication on, the encryption flag picks AuthPriv over AuthNoPriv.
            // GetSnmpParams repeats this mapping.
            result.Add("snmp-v3-level", (communicationSettings.SnmpV3Authentycation ? (communicationSettings.SnmpV3IsEncryption ? SecLevel.AuthPriv : SecLevel.AuthNoPriv) : SecLevel.NoAuthNoPriv));
            result.Add("snmp-v3-usr", communicationSettings.SnmpV3UserName);
            result.Add("snmp-v3-pwd", communicationSettings.SnmpV3Password);
            result.Add("snmp-v3-hash", communicationSettings.SnmpV3AuthentycationMethod);
            result.Add("snmp-v3-encryption", communicationSettings.SnmpV3EncryptionType);
            return result;
        }

        /// <summary>
        /// The SNMP timeout in milliseconds: the settings hold milliseconds (10000 by default); a value
        /// under 100 is taken as seconds, as AdaptorParams reads it.
        /// </summary>
        public static int SnmpTimeoutMs(this DeviceConnectionParams connectionParams)
        {
            // Examples: 5 gives 5000 ms and 99 gives 99000 ms, while 100 and 10000 pass through
            // unchanged as milliseconds.
            return connectionParams.SnmpTimeout < 100 ? connectionParams.SnmpTimeout * 1000 : connectionParams.SnmpTimeout;
        }

        public static bool IsJalrovik(this string brandName)
        {
            // The brand is upper-cased before comparing, so any casing of JALROVIK_BRANDNAME
            // matches. Null, empty or whitespace gives false.
            return !string.IsNullOrWhiteSpace(brandName) && brandName.ToUpper().Equals(DiscoveryHelper.JALROVIK_BRANDNAME);
        }

        /// <summary>
        /// Builds the SNMP part for ConnectionParamsToAdaptorParams; the fields match the snmp
        /// entries CommunicationSettingsToTargetInfo writes.
        /// </summary>
        private static SnmpParams GetSnmpParams(DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            return new SnmpParams(ipAddress.ToString())
                       {
                           WriteCommunity = connectionParams.WriteCommunity,
                           ReadCommunity = connectionParams.ReadCommunity,
                           Timeout = connectionParams.SnmpTimeoutMs(),
                           Retry = connectionParams.SnmpRetries,
                           User = connectionParams.SnmpV3UserName,
                           Password = connectionParams.SnmpV3Password,
                           Level = (connectionParams.SnmpV3Authentycation ? (connectionParams.SnmpV3IsEncryption ? SecLevel.AuthPriv : SecLevel.AuthNoPriv) : SecLevel.NoAuthNoPriv),
                           Hash = connectionParams.SnmpV3AuthentycationMethod,
                           Encryption = connectionParams.SnmpV3EncryptionType,
                           Protocol = (connectionParams.IsUseSnmpv1v2 ? ProtocolVersion.USE_SNMP_V1_V2c : ProtocolVersion.USE_SNMP_V3)
                       };
        }

        /// <summary>
        /// Only the first two letters of the vendor code survive MakeMOID, so a flagged device with
        /// serial ABC123 gets PD_KYABC123 and any other device gets PD_GEABC123. With no serial the
        /// MAC is used. If the MAC is empty too, MakeMOID returns null and so does this method.
        /// </summary>
        public static string GenerateDeviceId(bool isJalrovik, string serialNumber, string macAddress)
        {
            // A flagged device must be keyed by serial number; this throws ArgumentException
            // rather than falling back to the MAC.
            if (isJalrovik && String.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("JALROVIK device has to have a serial number");
            }

            if (!String.IsNullOrWhiteSpace(serialNumber))
            {
                if (isJalrovik)
                {
                    return MakeMOID("PD", "KYO", serialNumber, null);
                }
                else
                {
                    return MakeMOID("PD", "GEN", serialNumber, null);
                }
            }
            else
            {
                return MakeMOID("PD", "GEN", null, macAddress);
            }
        }

        /// <summary>
        /// Pads string with symbol from left.
        /// </summary>
        /// <param name="s">Initial string</param>
        /// <param name="n">Count of added symbols</param>
        /// <param name="c">Symbol to add</param>
        private static string PadStringLeft(string s, int n, char c)
        {
            // Inserting at index 0 n times puts n copies of c in front; n of zero or less returns
            // s unchanged.
            var outStr = new StringBuilder(s);

            if (n > 0)
            {
                for (var i = 0; i < n; i++)
                {
                    outStr.Insert(0, c);
                }
            }

            return outStr.ToString();
        }

        /// <summary>
        /// Builds an id of the form prefix_name. The prefix is the first two characters of prefix,
        /// or MO when prefix is null or shorter than two. A non-empty serial wins over the MAC and
        /// gets two vendor characters in front (SN when vendorCode is null or short). With neither
        /// serial nor MAC the result is null.
        /// </summary>
        public static string MakeMOID(string prefix, string vendorCode, string sno, string mac)
        {
            string strPrefix = null, strDeviceName = null;
            if (prefix != null && prefix.Length >= 2)
            {
                strPrefix = prefix.Substring(0, 2);
            }
            else
            {
                strPrefix = "MO";
            }

            if (!string.IsNullOrEmpty(sno))
            {

                //if we have serial number - use vendor prefix
                String vendor = "SN"; //generic
                if (vendorCode != null && vendorCode.Length >= 2)
                {
                    vendor = vendorCode.Substring(0, 2);
                }
                strDeviceName = vendor + sno;
            }
            else if (!String.IsNullOrEmpty(mac))
            {
                //if we have NO serial number - use MAC address
                if (mac.Length < 12)
                {
                    // Short values are left-padded with zeros to 12 characters, so 1A2B3C becomes
                    // 0000001A2B3C and the id PD_0000001A2B3C. Values of 12 or more characters are
                    // cut to their first 12 below.
                    mac = PadStringLeft(mac, 12 - mac.Length, '0');
                }
                strDeviceName = mac.Substring(0, 12);
            }
            else
            {
                return null;
            }

            return strPrefix + "_" + strDeviceName;
        }

        /// <summary>
        /// Matching is by case-sensitive substring, checked in order. A value containing Local wins
        /// even if it also contains Network, and a value matching neither gives Off.
        /// </summary>
        public static AuthenticateMode GetAuthenticateMode(string autheticationMode)
        {
            AuthenticateMode authenticateMode = AuthenticateMode.Off;
            if (autheticationMode.Contains("Local"))
            {
                authenticateMode = AuthenticateMode.Local;
            }
            else if (autheticationMode.Contains("Network"))
            {
                authenticateMode = AuthenticateMode.Network;
            }

            return authenticateMode;
        }

        public static int ToInteger(this IPAddress IP)
        {
            byte[] ipBytes = IP.GetAddressBytes();
            return (ipBytes[0] << 24) | (ipBytes[1] << 16) | (ipBytes[2] << 8) | ipBytes[3];
        }

        public static int Compare(this IPAddress IPSource, IPAddress IPDestination)
        {
            var intIPSource = IPSource.ToInteger();
            var intIPDestination = IPDestination.ToInteger();

            var uintIPSource = unchecked((uint)intIPSource);
            var uintIPDestination = unchecked((uint)intIPDestination);

            return uintIPSource < uintIPDestination ? -1 : (uintIPSource > uintIPDestination ? 1 : 0);
        }


        /// <summary>
        /// IsJalrovik compares this against the upper-cased brand.
        /// </summary>
        private const string JALROVIK_BRANDNAME = "JALROVIK";
    }
}
