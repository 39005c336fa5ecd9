/*
 * Edits a set_network_settingRequest in place so that it carries no values that conflict with
 * other settings in the same request or with what the device reports, and returns the
 * DevicePropertyKm ids of everything it dropped. A field is dropped either by setting it to null
 * or by clearing its generated Specified flag, which keeps a value-type field out of the
 * serialized SOAP request. Validate walks the ipv4, ipv6, 802.1X, SNMPv3, SMTP, SNMP v1/v2c and
 * IPP authentication sections in that order, and asks the controller stored by InitParameters
 * about the physical address and access control. ValidateSkipThinPrint and ValidateFtpEncryptedTX
 * are separate entry points that strip ThinPrint and FTP TLS settings, each logging any exception
 * and returning the ids gathered so far. CheckBravaliaVersion is a static helper that compares the
 * major and minor parts of two dotted version strings.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Enums;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.SoapDeviceController.TorlelinValueObjectValidators;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators
{
    /// <summary>
    /// Представляет класс валидатора объекта настроек 
    /// сетевых свойств устройств
    /// </summary>
    internal class NetworkSettingsValidator : BaseValidator
    {
        /// <summary>
        /// One static logger, shared by all instances, is used by the catch blocks of all three
        /// entry points.
        /// </summary>
        private static readonly ILogger<NetworkSettingsValidator> logger = Logger.Create<NetworkSettingsValidator>();

        /// <summary>
        /// Assigned only by InitParameters. Validate reaches it through GetWiFiCardCapacity for any
        /// ipv4 entry and through IsAuthenticationModeOn for a specified IPP mode, so a missing
        /// controller shows up as an exception that Validate's catch logs.
        /// </summary>
        private IDeviceController _controller;

        /// <summary>
        /// Returns the ids of properties removed from the request, which it edits in place. An
        /// exception is logged and the list collected so far is returned, leaving the request
        /// partly adjusted. Capability checks call the controller, so InitParameters must run
        /// first.
        /// </summary>
        public override List<int> Validate(object valueObject)
        {
            // The same id can be added by more than one section; for example DefaultGatewayAddress
            // comes from both the ipv4 DHCP branch and the ipv6 router advertisement branch.
            var skippedProperties = new List<int>();

            try
            {
                // The as cast yields null for any other type, so an unrelated object gives an
                // empty list rather than an exception.
                set_network_settingRequest request = valueObject as set_network_settingRequest;
                if (request == null || request.information == null)
                {
                    return skippedProperties;
                }

                // Every section below reads and changes this one entry, so the caller's request
                // object sees all the edits.
                NETWORK_SETTING_ENTRY networkSettings = request.information;

                // Each section is guarded by its own null check, so a request may carry any subset
                // of sections and only those present are adjusted.
                if (networkSettings.ipv4 != null)
                {
                    IPV4_ENTRY ipv4 = networkSettings.ipv4;

                    // With DHCP on, the static address values are cleared. With DHCP off, the
                    // flags for taking DNS and WINS servers from DHCP are dropped. When dhcp is
                    // unspecified, neither branch runs.
                    if (ipv4.dhcpSpecified)
                    {
                        // With DHCP ON the ids are added in this order: Ip_address, SubNetMask,
                        // DefaultGatewayAddress, Domain, whether or not the request actually set
                        // those fields.
                        if (ipv4.dhcp == ON_OFF_TYPE.ON)
                        {
                            ipv4.ip_address = null;
                            skippedProperties.Add((int)DevicePropertyKm.Ip_address);

                            ipv4.subnet_mask = null;
                            skippedProperties.Add((int)DevicePropertyKm.SubNetMask);

                            ipv4.default_gateway = null;
                            skippedProperties.Add((int)DevicePropertyKm.DefaultGatewayAddress);

                            ipv4.domain_name = null;
                            skippedProperties.Add((int)DevicePropertyKm.Domain);
                        }
                        else // dhcp off
                        {
                            // Only the Specified flags are cleared; the boolean values stay on the
                            // object but are no longer serialized.
                            ipv4.is_use_dns_server_from_dhcpSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.Use_DNS_from_DHCP);

                            ipv4.is_use_wins_server_from_dhcpSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.Use_WINS_from_DHCP);
                        }
                    }

                    // IPv4 is reported as skipped when the physical address property cannot be
                    // read or is empty. The ipv4 entry itself stays in the request.
                    if (!GetWiFiCardCapacity())
                    {
                        // This capability check runs for every non-null ipv4 entry, independent of
                        // the DHCP branch above.
                        skippedProperties.Add((int)DevicePropertyKm.IPv4);
                    }
                }

                if (networkSettings.ipv6 != null)
                {
                    IPV6_ENTRY ipv6 = networkSettings.ipv6;
                    
                    // These addresses and prefix lengths are always cleared from any ipv6 entry,
                    // whatever else it sets.
                    ipv6.linklocal_ip_address = null;
                    // These five ids are added for every non-null ipv6 entry, so such an entry
                    // always contributes at least five ids.
                    skippedProperties.Add((int)DevicePropertyKm.LinkLocalAddress);

                    ipv6.stateless_ip_address = null;
                    skippedProperties.Add((int)DevicePropertyKm.StatelessAddress);

                    ipv6.stateless_ip_address_prefix_length = null;
                    skippedProperties.Add((int)DevicePropertyKm.Stateless_Prefix_Length);

                    ipv6.stateful_ip_address = null;
                    skippedProperties.Add((int)DevicePropertyKm.Stateful_Address);

                    // The stateful prefix length is a value-type field, so it is dropped through
                    // its Specified flag, unlike the stateless one, which is set to null.
                    ipv6.stateful_ip_address_prefix_lengthSpecified = false;
                    skippedProperties.Add((int)DevicePropertyKm.Stateful_Prefix_Length);

                    // The gateway is cleared only when router advertisement is explicitly
                    // specified and not OFF.
                    if (ipv6.raSpecified && ipv6.ra != ON_OFF_TYPE.OFF)
                    {
                        // An unspecified ra keeps the gateway; an explicit ON drops it.
                        ipv6.default_gateway = null;
                        skippedProperties.Add((int)DevicePropertyKm.DefaultGatewayAddress);
                    }

                    if (ipv6.dhcpSpecified)
                    {
                        // DHCPv6 OFF drops only the flag for taking DNS from DHCP; manual domain
                        // and server values stay.
                        if (ipv6.dhcp == ON_OFF_TYPE.OFF)
                        {
                            ipv6.is_use_dns_server_from_dhcpSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.UseDNSServerFromDHCP6);
                        }
                        else
                        {
                            // Reached for any specified dhcp value other than OFF.
                            ipv6.domain_name = null;
                            skippedProperties.Add((int)DevicePropertyKm.DNSDomainName);

                            // With DHCPv6 on, manual DNS servers are dropped only when taking DNS
                            // from DHCP is explicitly ON.
                            if (ipv6.is_use_dns_server_from_dhcpSpecified && ipv6.is_use_dns_server_from_dhcp == ON_OFF_TYPE.ON)
                            {
                                // If the flag is unspecified or OFF, the manual primary and
                                // secondary servers are kept.
                                ipv6.primary_dns_server = null;
                                skippedProperties.Add((int)DevicePropertyKm.PrimaryServer);

                                ipv6.secoundary_dns_server = null;
                                skippedProperties.Add((int)DevicePropertyKm.SecondaryServer);
                            }
                        }
                    }
                }

                if (networkSettings.ieee_802_1x != null)
                {
                    // An entry whose authentication_mode is unspecified keeps password, common
                    // name and check mode.
                    IEEE_802_1X_ENTRY ieeeSettings = networkSettings.ieee_802_1x;

                    // Password, common name and check mode are sent only for PEAP, EAP-TTLS and
                    // EAP-FAST. Any other explicit mode drops them.
                    if (ieeeSettings.authentication_modeSpecified &&
                         ieeeSettings.authentication_mode != IEEE_802_1X_AUTHENTICATION_TYPE.PEAP &&
                         ieeeSettings.authentication_mode != IEEE_802_1X_AUTHENTICATION_TYPE.EAP_TTLS &&
                         ieeeSettings.authentication_mode != IEEE_802_1X_AUTHENTICATION_TYPE.EAP_FAST)
                    {
                        // Example: an explicit mode outside the three listed adds three ids,
                        // WPA_WPA2_AuthenticationUserPassword, CommonName and CheckMode.
                        ieeeSettings.password = null;
                        skippedProperties.Add((int)DevicePropertyKm.WPA_WPA2_AuthenticationUserPassword);

                        ieeeSettings.common_name = null;
                        skippedProperties.Add((int)DevicePropertyKm.WPA_WPA2_AuthenticationCommonName);

                        ieeeSettings.check_modeSpecified = false;
                        skippedProperties.Add((int)DevicePropertyKm.WPA_WPA2_AuthenticationCheckMode);
                    }
                }

                if (networkSettings.snmp_v3 != null)
                {
                    // An unspecified protocol_mode falls into the else branch, where only the
                    // authentication and privacy flags are checked.
                    SNMP_V3_ENTRY snmpv3Settings = networkSettings.snmp_v3;

                    // With SNMPv3 off, every security and user field is dropped. Otherwise
                    // authentication off drops the algorithms, and privacy off drops encryption.
                    // EncryptionMethod can therefore appear twice in the list.
                    if (snmpv3Settings.protocol_modeSpecified && snmpv3Settings.protocol_mode == SNMP_V3_PROTOCOL_TYPE.OFF)
                    {
                        // With protocol OFF, eight ids are added: four mode flags and four user
                        // credential fields.
                        snmpv3Settings.encryption_modeSpecified = false;
                        skippedProperties.Add((int)DevicePropertyKm.EncryptionMethod);

                        snmpv3Settings.hash_modeSpecified = false;
                        skippedProperties.Add((int)DevicePropertyKm.AuthenticationAlgorithm);

                        snmpv3Settings.authentication_modeSpecified = false;
                        skippedProperties.Add((int)DevicePropertyKm.AuthenticationSetting);

                        snmpv3Settings.privacy_modeSpecified = false;
                        skippedProperties.Add((int)DevicePropertyKm.ObfuscationSetting);

                        snmpv3Settings.read_user_name = null;
                        skippedProperties.Add((int)DevicePropertyKm.ReadOnlyUserName);

                        snmpv3Settings.read_user_password = null;
                        skippedProperties.Add((int)DevicePropertyKm.ReadOnlyPassword);

                        snmpv3Settings.read_write__user_name = null;
                        skippedProperties.Add((int)DevicePropertyKm.ReadWriteUserName);

                        snmpv3Settings.read_write__user_password = null;
                        skippedProperties.Add((int)DevicePropertyKm.ReadWritePassword);
                    }
                    else
                    {
                        if (snmpv3Settings.authentication_modeSpecified && snmpv3Settings.authentication_mode == ON_OFF_TYPE.OFF)
                        {
                            snmpv3Settings.encryption_modeSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.EncryptionMethod);

                            snmpv3Settings.hash_modeSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.AuthenticationAlgorithm);

                            snmpv3Settings.privacy_modeSpecified = false;
                            // Clearing privacy_modeSpecified here means the privacy check below is
                            // false whenever this branch has run.
                            skippedProperties.Add((int)DevicePropertyKm.ObfuscationSetting);
                        }

                        if (snmpv3Settings.privacy_modeSpecified && snmpv3Settings.privacy_mode == ON_OFF_TYPE.OFF)
                        {
                            // So this adds EncryptionMethod only when authentication is ON or
                            // unspecified and privacy is explicitly OFF.
                            snmpv3Settings.encryption_modeSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.EncryptionMethod);
                        }
                    }
                }

                if (networkSettings.smtp != null)
                {
                    // If authentication_protocol is unspecified, or has a value other than the
                    // three handled below, the SMTP entry is left unchanged.
                    SMTP_ENTRY smtpSettings = networkSettings.smtp;
                    // OFF drops every credential and the POP-before-SMTP timeout. SMTP
                    // authentication keeps the login only for the OTHER account type. POP before
                    // SMTP always drops the login and rejects OTHER.
                    if (smtpSettings.authentication_protocolSpecified)
                    {
                        if (smtpSettings.authentication_protocol == SMTP_AUTHENTICATION_PROTOCOL_TYPE.OFF)
                        {
                            // Example: protocol OFF adds four ids, SMTPAuthenticateAs,
                            // SMTPPassword, SMTPLoginUserName and PerformPOPbeforeSMTP.
                            smtpSettings.authenticate_asSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.SMTPAuthenticateAs);

                            smtpSettings.login_password = null;
                            skippedProperties.Add((int)DevicePropertyKm.SMTPPassword);

                            smtpSettings.login_user_name = null;
                            skippedProperties.Add((int)DevicePropertyKm.SMTPLoginUserName);

                            smtpSettings.pop_before_smtp_timeoutSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.PerformPOPbeforeSMTP);
                        }
                        else if (smtpSettings.authentication_protocol == SMTP_AUTHENTICATION_PROTOCOL_TYPE.SMTP_Authentication)
                        {
                            // An unspecified authenticate_as keeps the login name and password.
                            if (smtpSettings.authenticate_asSpecified
                                    && smtpSettings.authenticate_as != SMTP_AUTHENTICATE_AS_TYPE.OTHER)
                            {
                                smtpSettings.login_password = null;
                                skippedProperties.Add((int)DevicePropertyKm.SMTPPassword);
    
                                smtpSettings.login_user_name = null;
                                skippedProperties.Add((int)DevicePropertyKm.SMTPLoginUserName);
                            }


                            // The POP-before-SMTP timeout is dropped for SMTP authentication
                            // whatever authenticate_as holds.
                            smtpSettings.pop_before_smtp_timeoutSpecified = false;
                            skippedProperties.Add((int)DevicePropertyKm.PerformPOPbeforeSMTP);
                        }
                        else if (smtpSettings.authentication_protocol == SMTP_AUTHENTICATION_PROTOCOL_TYPE.POP_BEFORE_SMTP)
                        {
                            // The POP-before-SMTP timeout is kept on this path; only the account
                            // type and the login are affected.
                            if (smtpSettings.authenticate_asSpecified
                                    && smtpSettings.authenticate_as == SMTP_AUTHENTICATE_AS_TYPE.OTHER)
                            {
                                smtpSettings.authenticate_asSpecified = false;
                                skippedProperties.Add((int)DevicePropertyKm.SMTPAuthenticateAs);
                            }

                            smtpSettings.login_password = null;
                            skippedProperties.Add((int)DevicePropertyKm.SMTPPassword);

                            smtpSettings.login_user_name = null;
                            skippedProperties.Add((int)DevicePropertyKm.SMTPLoginUserName);

                        }
                    }
                }

                if (networkSettings.snmp_v1_v2c != null)
                {
                    // The model lookup below runs even when trap_recipient is null.
                    SNMP_TRAP_RECIPIENT_ENTRY[] trapSettings = networkSettings.snmp_v1_v2c.trap_recipient;

                    // A result of "na" for MFPErrors on this model clears the full waste toner
                    // flag on each trap recipient. Nothing is added to the skipped list for it. A
                    // null result throws, and the outer catch logs it.
                    string isSupportedMultiFunction = ModelHandler.getModelHandler().getWsdlAccess(
                        (int)DevicePropertyKm.MFPErrors,
                        modelName
                        );

                    // string.Equals is ordinal and case-sensitive, so only the exact lower-case
                    // "na" triggers the clearing.
                    if (trapSettings != null && isSupportedMultiFunction.Equals("na"))
                    {
                        foreach (SNMP_TRAP_RECIPIENT_ENTRY trap in trapSettings)
                        {
                            if (trap.selected_errors != null)
                            {
                                // Recipients whose selected_errors is null are skipped.
                                trap.selected_errors.full_waste_tonerSpecified = false;
                            }
                        }
                    }
                }

                // Runs last, so its ids follow those from the sections above.
                IEnumerable<int> ippSettingsList = ValidateIppAuthentication(networkSettings.ipp_authentication);
                skippedProperties.AddRange(ippSettingsList);
            }
            catch (Exception e)
            {
                // On an exception the list holds the ids from the sections that finished and from
                // the part of the failing section that ran, and the request keeps the matching
                // edits.
                logger.LogError(
                    "Validate(): Exception caught: ",
                    e
                    );
            }
            // An empty list means nothing was changed in the request.
            return skippedProperties;
        }

        /// <summary>
        /// Выполняет инициализацию пораметров которые на может получить из настроек
        /// </summary>
        /// <param name="controller">Контроллер устройства</param>
        public void InitParameters(IDeviceController controller)
        {
            // Validation is not attempted without a controller; the check throws before any state
            // changes.
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            // A later call replaces the stored controller for subsequent validations.
            _controller = controller;
        }

        /// <summary>
        /// Выполняет валидацию настройки Thinprint для устройств
        /// </summary>
        /// <param name="props">Текущие свойства устройства</param>
        /// <param name="valueObject">Объект настроек</param>
        /// <returns>Список свойств настроек</returns>
        public List<int> ValidateSkipThinPrint(Dictionary<int, object> props, object valueObject)
        {
            // props must contain the IPv4Filter or IPv6Filter key whenever a matching filter lists
            // THINPRINT; the dictionary indexer throws otherwise, and the exception is logged
            // below.
            var skippedProperties = new List<int>();
            try
            {
                set_network_settingRequest request = valueObject as set_network_settingRequest;
                if (request == null || request.information == null)
                {
                    return skippedProperties;
                }

                NETWORK_SETTING_ENTRY networkSettings = request.information;
                
                if (networkSettings.thinprint != null)
                {
                    // The whole ThinPrint entry is removed, and its three related ids are always
                    // reported together.
                    networkSettings.thinprint = null;
                    skippedProperties.Add((int)DevicePropertyKm.ThinPrintOnOffSetting);
                    skippedProperties.Add((int)DevicePropertyKm.ThinPrintWithoutEncryption);
                    skippedProperties.Add((int)DevicePropertyKm.ThinPrintWithEncryptionTLS);
                }

                if (networkSettings.ipv4_filter != null)
                {
                    foreach (IPV4_FILTER_ENTRY filter in networkSettings.ipv4_filter)
                    {
                        if (filter != null)
                        {
                            // A filter with a null protocol array makes this constructor throw.
                            List<IPV4_FILTER_PROTOCOL_TYPE> protocols = new List<IPV4_FILTER_PROTOCOL_TYPE>(filter.protocol);
                            // Example: protocols [HTTP, THINPRINT] become [HTTP] and add no id;
                            // [THINPRINT] alone becomes an empty array and adds IPv4Filter.
                            if (protocols.Contains(IPV4_FILTER_PROTOCOL_TYPE.THINPRINT))
                            {
                                protocols.Remove(IPV4_FILTER_PROTOCOL_TYPE.THINPRINT);
                                // The filter in the request is given a new array without
                                // THINPRINT.
                                filter.protocol = protocols.ToArray();

                                if (props[(int)DevicePropertyKm.IPv4Filter] != null)
                                {
                                    // The current device filters in props are changed in place, so
                                    // the caller's dictionary also shows THINPRINT off afterwards.
                                    // The foreach casts each element to IPv4Filter.
                                    IEnumerable currentFilters = props[(int)DevicePropertyKm.IPv4Filter] as IEnumerable;
                                    foreach (IPv4Filter currentFilter in currentFilters)
                                    {
                                        if(currentFilter != null && currentFilter.THINPRINT)
                                        {
                                            currentFilter.THINPRINT = false;
                                        }
                                    }
                                    
                                    // The filter property is reported only when ThinPrint was the
                                    // filter's only protocol.
                                    if (protocols.Count == 0)
                                    {
                                        skippedProperties.Add((int)DevicePropertyKm.IPv4Filter);
                                    }
                                }

                            }
                        }
                    }
                }

                if (networkSettings.ipv6_filter != null)
                {
                    foreach (IPV6_FILTER_ENTRY filter in networkSettings.ipv6_filter)
                    {
                        if (filter != null)
                        {
                            // As with IPv4, a filter whose protocol array is null makes this
                            // constructor throw, and the catch logs it.
                            List<IPV6_FILTER_PROTOCOL_TYPE> protocols = new List<IPV6_FILTER_PROTOCOL_TYPE>(filter.protocol);
                            if (protocols.Contains(IPV6_FILTER_PROTOCOL_TYPE.THINPRINT))
                            {
                                protocols.Remove(IPV6_FILTER_PROTOCOL_TYPE.THINPRINT);
                                filter.protocol = protocols.ToArray();
                                if (props[(int)DevicePropertyKm.IPv6Filter] != null)
                                {
                                    IEnumerable currentFilters = props[(int)DevicePropertyKm.IPv6Filter] as IEnumerable;

                                    // Each element is cast to IPv6Filter, and the caller's props
                                    // entries are changed in place.
                                    foreach (IPv6Filter currentFilter in currentFilters)
                                    {
                                        if (currentFilter != null && currentFilter.THINPRINT)
                                        {
                                            currentFilter.THINPRINT = false;
                                        }
                                    }
                                    // Same rule as for IPv4: reported only when no protocol
                                    // remains.
                                    if (protocols.Count == 0)
                                    {
                                        skippedProperties.Add((int)DevicePropertyKm.IPv6Filter);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogError(
                    "ValidateSkipThinPrint(): Exception caught:",
                    e
                    );
            }

            return skippedProperties;
        }

        /// <summary>
        /// Выполняет валидацию настройки FTP Client (Encrypted TX) для устройств
        /// </summary>
        /// <param name="valueObject">Объект настроек</param>
        /// <returns>Список свойств настроек</returns>
        public List<int> ValidateFtpEncryptedTX(object valueObject)
        {
            var skippedProperties = new List<int>();
            try
            {
                set_network_settingRequest request = valueObject as set_network_settingRequest;
                if (request == null || request.information == null)
                {
                    return skippedProperties;
                }

                NETWORK_SETTING_ENTRY networkSettings = request.information;

                // An FTP entry with SSL OFF or unspecified is left unchanged.
                if (networkSettings.ftp != null
                        && networkSettings.ftp.ssl_modeSpecified
                            && networkSettings.ftp.ssl_mode == ON_OFF_TYPE.ON)
                {
                    // The ssl_mode value stays ON on the object but is no longer serialized, and
                    // SSLEncryptedTX is reported.
                    networkSettings.ftp.ssl_modeSpecified = false;
                    skippedProperties.Add((int)DevicePropertyKm.SSLEncryptedTX);
                }
            }
            catch (Exception e)
            {
                logger.LogError(
                    "ValidateFtpEncryptedTX(): Exception caught:",
                    e
                    );
            }

            return skippedProperties;
        }

        /// <summary>
        /// The authentication mode is dropped when device access control reads as off. The default
        /// user name loses leading and trailing spaces only, not tabs; a name made only of spaces
        /// becomes empty.
        /// </summary>
        private IEnumerable<int> ValidateIppAuthentication(IPP_AUTHENTICATION_ENTRY entry)
        {
            // Gives Validate a list to append; null or unchanged entries give an empty list.
            var skippedProperties = new List<int>();

            if (entry == null)
            {
                return skippedProperties;
            }

            // The controller is queried only when the request specifies a mode, so an unspecified
            // mode needs no device call.
            if (entry.authentication_modeSpecified && !IsAuthenticationModeOn())
            {
                entry.authentication_modeSpecified = false;
                skippedProperties.Add((int)DevicePropertyKm.IPPAuthentication);
            }

            // Example: "  admin " becomes "admin". Trimming adds no id to the list.
            if (!string.IsNullOrEmpty(entry.default_user_name))
            {
                while (entry.default_user_name.StartsWith(" "))
                {
                    entry.default_user_name = entry.default_user_name.Remove(0, 1);
                }

                while (entry.default_user_name.EndsWith(" "))
                {
                    entry.default_user_name = entry.default_user_name.Remove(entry.default_user_name.Length - 1, 1);
                }
            }


            return skippedProperties;
        }

        /// <summary>
        /// Выполняет проверку версии интерфейса KMWebServise
        /// </summary>
        /// <param name="version">Версия KMWebservice</param>
        /// <param name="minimumVertion">Минимально допустимая версия</param>
        /// <returns>Истина если минимально допустимая версия менше версии KMWebService</returns>
        public static bool CheckBravaliaVersion(string version, string minimumVertion)
        {
            // These sentinel strings, and null or empty, mean the interface is absent, so the
            // check fails.
            if (String.IsNullOrEmpty(version) ||
                version == "Not support" ||
                version == "Not supported" ||
                version == "No")
            {
                return false;
            }

            // Only the first two dot-separated parts are compared, so "2.5.1" and "2.5" count as
            // equal.
            string[] parts = version.Split('.');
            if (parts.Length < 2)
            {
                return false;
            }

            // The minimum must also have at least two parts; "3" alone makes the check fail.
            string[] minParts = minimumVertion.Split('.');
            if (minParts.Length < 2)
            {
                return false;
            }

            try
            {
                // Any part that Int32.Parse rejects, such as "2.x", goes to the catch and yields
                // false.
                if (Int32.Parse(minParts[0]) > Int32.Parse(parts[0]))
                {
                    return false;
                }

                if (Int32.Parse(minParts[0]) < Int32.Parse(parts[0]))
                {
                    return true;
                }

                // Example: version "2.5" against minimum "2.3": majors are equal and 3 is not
                // above 5, so the result is true; version "1.9" against "2.0" returns false at the
                // first comparison.
                if (Int32.Parse(minParts[1]) > Int32.Parse(parts[1]))
                {
                    return false;
                }

                // Equal major and minor parts return true, so a version equal to the minimum
                // passes.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Defaults to on when the property cannot be read. Only the exact ordinal string "Off"
        /// counts as off.
        /// </summary>
        private bool IsAuthenticationModeOn()
        {
            // An unreadable property or an error result leaves the mode treated as on, so the IPP
            // mode is kept.
            bool isOn = true;
            RequestResult value = _controller.GetProperty((int)DevicePropertyKm.DeviceAccessControl) as RequestResult;
            if (value != null && !value.isError())
            {
                // Ordinal comparison, so "off" or "OFF" still count as on.
                isOn = String.CompareOrdinal(value.StringValue, "Off") != 0;
            }
            return isOn;
        }

        /// <summary>
        /// Expects GetProperty to return a RequestResult; null or any other type throws here.
        /// </summary>
        public bool GetWiFiCardCapacity()
        {
            // The physical address property is requested anew from the controller on each call,
            // with no caching.
            RequestResult result = _controller.GetProperty((int)DevicePropertyKm.PhisicalAddressInfo) as RequestResult;

            // An error result or a null value gives false, and Validate then reports IPv4 as
            // skipped.
            if (!result.isError() && result.getValue() != null)
            {
                return true;
            }
            return false;
        }
    }
}
