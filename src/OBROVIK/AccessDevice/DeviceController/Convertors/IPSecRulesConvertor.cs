/*
 * Converts IPsec rule settings in both directions between the device's SOAP entries (arrays of
 * DeviceSettings.IPSEC_RULE_ENTRY) and the UI-side IPSecRule objects. Initialize must run first,
 * because the stored property's ID picks the mode. ID 10222 maps only the first rule's
 * authentication method to a display label, 10223 maps only its pre-shared key, and any other ID
 * maps the whole rule list. Vo2Ui turns enum values into their names or display labels, and Ui2Vo
 * parses those same strings back, so the literal strings on the two sides must stay in step. Ui2Vo
 * also reads related property 2107485, which must be set through RelatedProps beforehand, to
 * decide whether a phase-2 Diffie-Hellman group is written; any exception there is logged and
 * gives a null result.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using DeviceSettings = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// The property passed to Initialize fixes which of the three conversion modes both methods
    /// use, so calling Initialize again with another property switches the mode for all later calls
    /// on this instance.
    /// </summary>
    class IPSecRulesConvertor : IPropertyConvertor, ISubjection
    {
        /// <summary>
        /// Stays null until Initialize runs. Once the value is an array, Vo2Ui reads its ID without
        /// a null check, so calling Vo2Ui first throws NullReferenceException; in Ui2Vo the same
        /// failure is caught and yields null.
        /// </summary>
        private KmwsProperty _kmwsProperty = null;
        /// <summary>
        /// Related property results keyed by property ID, set through RelatedProps. Ui2Vo indexes
        /// it with 2107485 directly, so a null dictionary or one without that key throws inside the
        /// try block, and the conversion returns null after logging.
        /// </summary>
        Dictionary<int, RequestResult> _relatedProperties = null;

        /// <summary>
        /// Builds a fresh one-element list on every read. The ID listed here must match the key
        /// Ui2Vo reads from _relatedProperties, so changing one means changing both.
        /// </summary>
        public List<int> RelatedPropIDs
        {
            get
            {
                return new List<int>()
                {
                    2107485
                };
            }
        }
        /// <summary>
        /// Write-only. Ui2Vo depends on it having been set, with an entry for 2107485, before it is
        /// called.
        /// </summary>
        public Dictionary<int, RequestResult> RelatedProps { set { _relatedProperties = value; } }

        /// <summary>
        /// Only the property is kept and convertorData is not read. Vo2Ui and Ui2Vo branch on the
        /// stored property's ID.
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            _kmwsProperty = kmwsProperty;
        }

        /// <summary>
        /// Converts device data for display. Anything other than an IPSEC_RULE_ENTRY array,
        /// including null, returns null. For IDs 10222 and 10223 only element 0 is read and a
        /// string or null comes back. Otherwise the result is a List&lt;IPSecRule&gt; with one item
        /// per array element, in the same order.
        /// </summary>
        public object Vo2Ui(object value)
        {
            if ((value is DeviceSettings.IPSEC_RULE_ENTRY[]) == false)
            {
                return null;
            }
            var ipSecRuleEntries = value as DeviceSettings.IPSEC_RULE_ENTRY[];
            // if property is “Authentication method” in ipSecShared.xml
            if (_kmwsProperty.ID == 10222)
            {
                // Null is returned when there is no first rule, when it has no authentication
                // block, or when the mode's Specified flag is false. Without that check the enum's
                // default value would be shown as if the device had reported it.
                if (ipSecRuleEntries.Length == 0 || ipSecRuleEntries[0].ike_authentication == null || ipSecRuleEntries[0].ike_authentication.authentication_modeSpecified == false)
                    return null;

                // Only PRE_SHARED and CERTIFICATE have labels; any other mode gives null. Ui2Vo
                // compares against these exact labels for 10222, so editing one side alone breaks
                // the round trip.
                var authType = ipSecRuleEntries[0].ike_authentication.authentication_mode;
                if (authType == DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE.PRE_SHARED) return "Pre-shared Key";
                if (authType == DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE.CERTIFICATE) return "Certificates";
                return null;
            }
            // if property is “Pre-shared key” in ipSecShared.xml
            if (_kmwsProperty.ID == 10223)
            {
                if (ipSecRuleEntries.Length == 0 || ipSecRuleEntries[0].ike_authentication == null)
                    return null;
                // Passed on unchanged, and may be null when the device sent no key.
                return ipSecRuleEntries[0].ike_authentication.shared_key;
            }
            // General case: every array element becomes one list item.
            List<IPSecRule> ipSecRules = new List<IPSecRule>();
            int RuleIndex = 0;
            foreach (DeviceSettings.IPSEC_RULE_ENTRY ipSecRuleEntry in ipSecRuleEntries)
            {
                RuleIndex++;
                // A null entry stays a null item, so positions in the list keep matching positions
                // in the device array. Ui2Vo keeps the same alignment in the other direction.
                if (ipSecRuleEntry == null)
                {
                    ipSecRules.Add(null);
                    continue;
                }

                // Each sub-block (phase 1, phase 2, policy, local and remote authentication,
                // manual keys) is mapped only when present on the device entry. When a block is
                // absent, the matching IPSecRule property keeps whatever value the IPSecRule
                // constructor gave it.
                IPSecRule ipSecRule = new IPSecRule();
                if (ipSecRuleEntry.ike_phase1 != null)
                {
                    // The new IPSecIKE1 is attached to the rule and filled through the same
                    // reference.
                    IPSecIKE1 ikePhase1 = ipSecRule.IkePhase1 = new IPSecIKE1();

                    // Enum values become their member names through ToString, and Ui2Vo turns them
                    // back with Enum.Parse, so these names are also the UI values for these
                    // fields. A value whose Specified flag is false is skipped, and the UI field
                    // keeps its initial value.
                    if (ipSecRuleEntry.ike_phase1.ike_phase1_modeSpecified)
                        ikePhase1.IkePhase1Mode = ipSecRuleEntry.ike_phase1.ike_phase1_mode.ToString();

                    // The advanced block may be absent; in that case only the phase-1 mode is
                    // shown.
                    if (ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode != null)
                    {
                        if (ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.diffie_hellman_modeSpecified)
                            ikePhase1.DiffieHellmanMode = ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.diffie_hellman_mode.ToString();
                        if (ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.life_timeSpecified)
                            ikePhase1.LifeTime = ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.life_time.ToString();
                        if (ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.encryption_mode != null)
                        {
                            // Each listed encryption algorithm is registered by its enum name with
                            // true. Ui2Vo does not read a list on the way back; it reads
                            // per-algorithm nullable flags on IPSecIKE1 such as AES and
                            // AES_CBC_256.
                            foreach (var ikePhase1Mode in ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.encryption_mode)
                            {
                                ikePhase1.RegisterValue(ikePhase1Mode.ToString(), true);
                            }
                        }
                        if (ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.hash_mode != null)
                        {
                            // In phase 1, hash algorithms go through the same RegisterValue call
                            // as encryption algorithms. The flag names Ui2Vo reads for phase-1
                            // hashes differ from those it reads for phase-1 encryption.
                            foreach (var hashMode in ipSecRuleEntry.ike_phase1.advanced_ike_phase1_mode.hash_mode)
                            {
                                ikePhase1.RegisterValue(hashMode.ToString(), true);
                            }
                        }
                    }

                }

                // Phase 2 has no mode of its own and takes everything from the advanced block, so
                // a phase-2 entry without that block yields an empty IPSecIKE2.
                if (ipSecRuleEntry.ike_phase2 != null)
                {
                    IPSecIKE2 ikePhase2 = ipSecRule.IkePhase2 = new IPSecIKE2();
                    if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode != null)
                    {
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.diffie_hellman_modeSpecified)
                            ikePhase2.DiffieHellmanMode = ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.diffie_hellman_mode.ToString();
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.pfs_modSpecified)
                            ikePhase2.PFSMode = ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.pfs_mod.ToString();
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.protocol_modeSpecified)
                            ikePhase2.ProtocolMode = ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.protocol_mode.ToString();
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_timeSpecified)
                            ikePhase2.SessionTime = ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_time.ToString();

                        // A data size the device did not send is shown as "500". Ui2Vo parses this
                        // string, so the default is written back as a specified size unless
                        // LifetimeMeasurement is "Lifetime".
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_data_sizeSpecified)
                            ikePhase2.SessionDataSize = ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_data_size.ToString();
                        else
                            ikePhase2.SessionDataSize = "500";

                        // The measurement label is derived from which limits the device reported.
                        // Example: session_time sent with session_data_size absent gives
                        // "Lifetime" with SessionDataSize "500". Both sent gives "Lifetime & Data
                        // size". A data size alone, or neither value, leaves LifetimeMeasurement
                        // unset.
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_timeSpecified == true && ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_data_sizeSpecified == true)
                        {
                            ikePhase2.LifetimeMeasurement = "Lifetime & Data size";
                        }
                        else if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.session_timeSpecified == true)
                        {
                            ikePhase2.LifetimeMeasurement = "Lifetime";
                        }

                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.encryption_mode != null)
                        {
                            // Phase-2 encryption algorithms are registered with RegisterValue, the
                            // same call used for phase 1.
                            foreach (var ikePhase2Mode in ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.encryption_mode)
                            {
                                ikePhase2.RegisterValue(ikePhase2Mode.ToString(), true);
                            }
                        }
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.hash_mode != null)
                        {
                            foreach (var hashMode in ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.hash_mode)
                            {
                                // Phase-2 hash names use RegisterHashValue instead. Both the
                                // encryption and hash enums have members named AES_GCM_128,
                                // AES_GCM_192 and AES_GCM_256, and Ui2Vo reads the hash ones from
                                // separate HASH_AES_GCM_* flags, so the two groups pass through
                                // different members.
                                ikePhase2.RegisterHashValue(hashMode.ToString(), true);
                            }
                        }

                        // ESN is an on/off value shown by its name. Ui2Vo parses it back into
                        // ON_OFF_TYPE from the AuthenticationAuthorization namespace, the same as
                        // PFSMode.
                        if (ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.esnSpecified)
                        {
                            ikePhase2.ESN = ipSecRuleEntry.ike_phase2.advanced_ike_phase2_mode.esn.ToString();
                        }
                    }
                }

                // Policy fields: the on/off state and IP type are copied by enum name when
                // specified, and the name string is copied as it is.
                if (ipSecRuleEntry.policy != null)
                {
                    if (ipSecRuleEntry.policy.enable_modeSpecified == true)
                        ipSecRule.EnableMode = ipSecRuleEntry.policy.enable_mode.ToString();

                    if (ipSecRuleEntry.policy.ip_modeSpecified == true)
                        ipSecRule.IPMode = ipSecRuleEntry.policy.ip_mode.ToString();

                    ipSecRule.Name = ipSecRuleEntry.policy.name;

                    // Each address has three states. A missing wrapper becomes null, a wrapper
                    // without a value becomes an empty string, and a wrapper with a value gives
                    // that value. Ui2Vo maps null, empty and non-empty back to the same three
                    // states, so null and empty must stay distinct in the UI layer.
                    if (ipSecRuleEntry.policy.ipv4_address != null)
                    {
                        if (ipSecRuleEntry.policy.ipv4_address.Value != null)
                            ipSecRule.IPv4Address = ipSecRuleEntry.policy.ipv4_address.Value;
                        else
                            ipSecRule.IPv4Address = string.Empty;
                    }
                    else
                    {
                        ipSecRule.IPv4Address = null;
                    }

                    if (ipSecRuleEntry.policy.subnet_mask != null)
                    {
                        if (ipSecRuleEntry.policy.subnet_mask.Value != null)
                            ipSecRule.SubnetMask = ipSecRuleEntry.policy.subnet_mask.Value;
                        else
                            ipSecRule.SubnetMask = string.Empty;
                    }
                    else
                    {
                        ipSecRule.SubnetMask = null;
                    }

                    if (ipSecRuleEntry.policy.ipv6_address != null)
                    {
                        if (ipSecRuleEntry.policy.ipv6_address.Value != null)
                            ipSecRule.IPv6Address = ipSecRuleEntry.policy.ipv6_address.Value;
                        else
                            ipSecRule.IPv6Address = string.Empty;
                    }
                    else
                    {
                        ipSecRule.IPv6Address = null;
                    }

                    // Ui2Vo treats Prefix as nullable and writes it back only in IPv6 mode.
                    ipSecRule.Prefix = ipSecRuleEntry.policy.prefix_length;
                    
                    // Device names become display labels: IKE_V1 to IKEv1, IKE_V2 to IKEv2, MANUAL
                    // to Manual. Any other value leaves KeyManagementType unset. Ui2Vo maps
                    // exactly these three labels back.
                    if (ipSecRuleEntry.policy.key_management_typeSpecified == true)
                    {
                        var keyManagement = ipSecRuleEntry.policy.key_management_type;
                        if (keyManagement.ToString().Equals("IKE_V1"))
                            ipSecRule.KeyManagementType = "IKEv1";
                        else if (keyManagement.ToString().Equals("IKE_V2"))
                            ipSecRule.KeyManagementType = "IKEv2";
                        else if (keyManagement.ToString().Equals("MANUAL"))
                            ipSecRule.KeyManagementType = "Manual";
                    }

                    // Copied only when present. Ui2Vo copies the property back without a
                    // condition, so a null here travels back as null.
                    if (ipSecRuleEntry.policy.remote_peer_address != null)
                    {
                        ipSecRule.RemotePeerAddress = ipSecRuleEntry.policy.remote_peer_address;
                    }

                    if (ipSecRuleEntry.policy.capsulation_modeSpecified == true)
                    {
                        ipSecRule.CapsulationMode = ipSecRuleEntry.policy.capsulation_mode.ToString();
                    }
                }
                // This block holds the same mode and key that the 10222 and 10223 branches read.
                // Here it is kept per rule, with its ID type translated into a display label.
                if (ipSecRuleEntry.ike_authentication != null)
                {
                    IPSecAuthentication localAuthentication = ipSecRule.LocalAuthentication = new IPSecAuthentication();
                    if (ipSecRuleEntry.ike_authentication.authentication_modeSpecified == true)
                        localAuthentication.AuthenticationMode = ipSecRuleEntry.ike_authentication.authentication_mode.ToString();

                    // The ID type is compared by enum name and given a readable label. Ui2Vo
                    // matches these five labels exactly to restore the enum. Any other ID type
                    // leaves IdType unset.
                    if (ipSecRuleEntry.ike_authentication.local_id_typeSpecified == true)
                    {
                        var idType = ipSecRuleEntry.ike_authentication.local_id_type;
                        if (ipSecRuleEntry.ike_authentication.local_id_type.ToString().Equals("DISTINGUISHED_NAME"))
                            localAuthentication.IdType = "Distinguished name";
                        else if (ipSecRuleEntry.ike_authentication.local_id_type.ToString().Equals("IP_ADDRESS"))
                            localAuthentication.IdType = "IP address";
                        else if (ipSecRuleEntry.ike_authentication.local_id_type.ToString().Equals("FQDN"))
                            localAuthentication.IdType = "FQDN";
                        else if (ipSecRuleEntry.ike_authentication.local_id_type.ToString().Equals("EMAIL"))
                            localAuthentication.IdType = "E-mail address";
                        else if (ipSecRuleEntry.ike_authentication.local_id_type.ToString().Equals("KEY_ID"))
                            localAuthentication.IdType = "Key ID";
                    }
                    if (ipSecRuleEntry.ike_authentication.local_id != null)
                        localAuthentication.Id = ipSecRuleEntry.ike_authentication.local_id;

                    // Copied even when null.
                    localAuthentication.SharedKey = ipSecRuleEntry.ike_authentication.shared_key;
                    ipSecRule.LocalAuthentication = localAuthentication;
                }
                // Mirrors the local block but reads remote_id_type and remote_id. Its labels must
                // match the ones Ui2Vo uses for the remote side.
                if (ipSecRuleEntry.ike_authentication_remote != null)
                {
                    IPSecAuthentication remoteAuthentication = ipSecRule.RemoteAuthentication = new IPSecAuthentication();
                    if (ipSecRuleEntry.ike_authentication_remote.authentication_modeSpecified == true)
                        remoteAuthentication.AuthenticationMode = ipSecRuleEntry.ike_authentication_remote.authentication_mode.ToString();
                    if (ipSecRuleEntry.ike_authentication_remote.remote_id_typeSpecified == true)
                    {
                        var remoteIdType = ipSecRuleEntry.ike_authentication_remote.remote_id_type;
                        if (ipSecRuleEntry.ike_authentication_remote.remote_id_type.ToString().Equals("DISTINGUISHED_NAME"))
                            remoteAuthentication.IdType = "Distinguished name";
                        else if (ipSecRuleEntry.ike_authentication_remote.remote_id_type.ToString().Equals("IP_ADDRESS"))
                            remoteAuthentication.IdType = "IP address";
                        else if (ipSecRuleEntry.ike_authentication_remote.remote_id_type.ToString().Equals("FQDN"))
                            remoteAuthentication.IdType = "FQDN";
                        else if (ipSecRuleEntry.ike_authentication_remote.remote_id_type.ToString().Equals("EMAIL"))
                            remoteAuthentication.IdType = "E-mail address";
                        else if (ipSecRuleEntry.ike_authentication_remote.remote_id_type.ToString().Equals("KEY_ID"))
                            remoteAuthentication.IdType = "Key ID";
                    }
                    if (ipSecRuleEntry.ike_authentication_remote.remote_id != null)
                        remoteAuthentication.Id = ipSecRuleEntry.ike_authentication_remote.remote_id;

                    remoteAuthentication.SharedKey = ipSecRuleEntry.ike_authentication_remote.shared_key;
                    ipSecRule.RemoteAuthentication = remoteAuthentication;
                }
                // In manual key settings, only the two SPI numbers have Specified flags. The
                // protocol, hash, encryption, SPI format and key format enums are always turned
                // into names, so each shows whatever value its field holds, even if the device did
                // not set it.
                if (ipSecRuleEntry.ike_manual_key_settings != null)
                {
                    IPSecManualKey manualKey = ipSecRule.ManualKey = new IPSecManualKey();
                    manualKey.ProtocolMode = ipSecRuleEntry.ike_manual_key_settings.protocol_mode.ToString();
                    manualKey.HashMode = ipSecRuleEntry.ike_manual_key_settings.hash_mode.ToString();
                    manualKey.EncryptionMode = ipSecRuleEntry.ike_manual_key_settings.encryption_mode.ToString();
                    manualKey.SpiFormat = ipSecRuleEntry.ike_manual_key_settings.spi_format.ToString();
                    if (ipSecRuleEntry.ike_manual_key_settings.spi_for_inboundSpecified == true)
                        manualKey.SpiForInbound = ipSecRuleEntry.ike_manual_key_settings.spi_for_inbound.ToString();
                    if (ipSecRuleEntry.ike_manual_key_settings.spi_for_outboundSpecified == true)
                        manualKey.SpiForOutbound = ipSecRuleEntry.ike_manual_key_settings.spi_for_outbound.ToString();

                    manualKey.KeyFormat = ipSecRuleEntry.ike_manual_key_settings.key_format.ToString();
                    // Key strings are copied as they are, with no format conversion. KeyFormat
                    // travels separately, and Ui2Vo parses it back.
                    manualKey.EncryptionKeyForInbound = ipSecRuleEntry.ike_manual_key_settings.encryption_key_for_inbound;
                    manualKey.EncryptionKeyForOutbound = ipSecRuleEntry.ike_manual_key_settings.encryption_key_for_outbound;
                    manualKey.AuthenticationKeyForInbound = ipSecRuleEntry.ike_manual_key_settings.authentication_key_for_inbound;
                    manualKey.AuthenticationKeyForOutbound = ipSecRuleEntry.ike_manual_key_settings.authentication_key_for_outbound;
                    ipSecRule.ManualKey = manualKey;
                }
                ipSecRules.Add(ipSecRule);
            }

            // Null items stand for null device entries at the same positions.
            return ipSecRules;
        }

        /// <summary>
        /// Shared by all instances; it only records the exception that makes Ui2Vo return null.
        /// </summary>
        private static readonly ILogger<IPSecRulesConvertor> logger = OBROVIK.Utility.Common.Log.Logger.Create<IPSecRulesConvertor>();
        /// <summary>
        /// Converts UI values back into device entries. Any failure inside is caught, logged and
        /// turned into null: a missing related property, a cast error, or Enum.Parse or int.Parse
        /// rejecting a string. One bad field therefore discards the whole result, not just its
        /// rule.
        /// </summary>
        public object Ui2Vo(object value)
        {
            try
            {
                var filterIndexResult = _relatedProperties[2107485];

                // readOneRecord is true when the result for 2107485 exists and has a vector value.
                // It only decides whether the phase-2 Diffie-Hellman group is written further
                // down.
                var readOneRecord = filterIndexResult != null && filterIndexResult.VectorValue != null;

                var ipSecRuleFilters = new List<DeviceSettings.IPSEC_RULE_ENTRY>();

                DeviceSettings.IPSEC_RULE_ENTRY IPSecRule;
                // if property is “Authentication method” in ipSecShared.xml
                if (_kmwsProperty.ID == 10222)
                {
                    // Anything but a string gives null. Only the two labels Vo2Ui produces are
                    // accepted; any other text returns null before anything is added to the
                    // result.
                    if (value == null || (value is string) == false)
                        return null;

                    IPSecRule = new DeviceSettings.IPSEC_RULE_ENTRY();
                    IPSecRule.ike_authentication = new DeviceSettings.IPSEC_IKE_AUTHENTICATION_ENTRY();
                    if (value.ToString() == "Certificates")
                        IPSecRule.ike_authentication.authentication_mode = DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE.CERTIFICATE;
                    else if (value.ToString() == "Pre-shared Key")
                        IPSecRule.ike_authentication.authentication_mode = DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE.PRE_SHARED;
                    else
                        return null;
                    // Vo2Ui treats a mode without this flag as absent, so the flag has to be set
                    // for the chosen mode to count.
                    IPSecRule.ike_authentication.authentication_modeSpecified = true;
                    ipSecRuleFilters.Add(IPSecRule);
                    ipSecRuleFilters.Add(IPSecRule);
                    ipSecRuleFilters.Add(IPSecRule);
                    return ipSecRuleFilters.ToArray();
                }
                // if property is “Pre-shared key” in ipSecShared.xml
                if (_kmwsProperty.ID == 10223)
                {
                    if (value == null || (value is string) == false)
                        return null;

                    IPSecRule = new DeviceSettings.IPSEC_RULE_ENTRY();
                    IPSecRule.ike_authentication = new DeviceSettings.IPSEC_IKE_AUTHENTICATION_ENTRY();
                    // Stored as it is, empty string included; only the shared key is filled in the
                    // new entry.
                    IPSecRule.ike_authentication.shared_key = value.ToString();
                    ipSecRuleFilters.Add(IPSecRule);
                    ipSecRuleFilters.Add(IPSecRule);
                    ipSecRuleFilters.Add(IPSecRule);
                    return ipSecRuleFilters.ToArray();
                }

                // The general case needs an enumerable of IPSecRule items; a value that is not
                // enumerable gives null.
                if ((value is System.Collections.IEnumerable) == false)
                    return null;

                // foreach casts each element to IPSecRule, so an element of another type throws
                // InvalidCastException and, through the catch, nulls the whole result. In this
                // loop ipSecRule is the UI rule being read and IPSecRule is the device entry being
                // built.
                foreach (IPSecRule ipSecRule in (System.Collections.IEnumerable)value)
                {

                    // Null items become null entries, so the output array lines up with the input
                    // positions.
                    if (ipSecRule == null)
                    {
                        ipSecRuleFilters.Add(null);
                        continue;
                    }

                    IPSecRule = new DeviceSettings.IPSEC_RULE_ENTRY();
                    // Every built entry gets an empty local authentication block up front. It is
                    // replaced further down only when the UI rule has LocalAuthentication.
                    IPSecRule.ike_authentication = new DeviceSettings.IPSEC_IKE_AUTHENTICATION_ENTRY();

                    if (ipSecRule.IkePhase1 != null)
                    {
                        #region Building Ike Phase1
                        // Build List to hold encryption modes for phase 1.
                        List<DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE> ikeEncryptionMode = new List<DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE>();
                        // Encryption choices are gathered from nullable flags in a fixed order:
                        // 3DES, AES, AES_CBC_192, AES_CBC_256. The array sent to the device
                        // follows this order, not the order the device reported. A null or false
                        // flag leaves the algorithm out.
                        if (ipSecRule.IkePhase1._3DES != null)
                        {
                            if (ipSecRule.IkePhase1._3DES.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE._3DES);
                            }
                        }
                        if (ipSecRule.IkePhase1.AES != null)
                        {
                            if (ipSecRule.IkePhase1.AES.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES);
                            }
                        }
                        if (ipSecRule.IkePhase1.AES_CBC_192 != null)
                        {
                            if (ipSecRule.IkePhase1.AES_CBC_192.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_CBC_192);
                            }
                        }
                        if (ipSecRule.IkePhase1.AES_CBC_256 != null)
                        {
                            if (ipSecRule.IkePhase1.AES_CBC_256.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_CBC_256);
                            }
                        }
                        // Build List to hold hash modes for phase 1.
                        List<DeviceSettings.IPSEC_IKE_HASH_TYPE> ikeHashMode = new List<DeviceSettings.IPSEC_IKE_HASH_TYPE>();
                        // Hash choices are gathered the same way, in the order SHA1, MD5, SHA256,
                        // SHA384, SHA512, AES_XCBC.
                        if (ipSecRule.IkePhase1.SHA1 != null)
                        {
                            if (ipSecRule.IkePhase1.SHA1.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA1);
                            }
                        }
                        if (ipSecRule.IkePhase1.MD5 != null)
                        {
                            if (ipSecRule.IkePhase1.MD5.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.MD5);
                            }
                        }
                        if (ipSecRule.IkePhase1.SHA256 != null)
                        {
                            if (ipSecRule.IkePhase1.SHA256.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA256);
                            }
                        }
                        if (ipSecRule.IkePhase1.SHA384 != null)
                        {
                            if (ipSecRule.IkePhase1.SHA384.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA384);
                            }
                        }
                        if (ipSecRule.IkePhase1.SHA512 != null)
                        {
                            if (ipSecRule.IkePhase1.SHA512.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA512);
                            }
                        }
                        if (ipSecRule.IkePhase1.AES_XCBC != null)
                        {
                            if (ipSecRule.IkePhase1.AES_XCBC.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_XCBC);
                            }
                        }

                        // The advanced block is created only when at least one of its four parts
                        // is set; otherwise it stays null and is not attached. Empty lists are not
                        // written, so encryption_mode or hash_mode stay null instead of becoming
                        // empty arrays.
                        DeviceSettings.IPSEC_ADVANCED_IKE_PHASE1_ENTRY ikeAdvancedPhase1 = null;
                        // Check if any of encryption, hash & lifetime are set and then build IPSEC_ADVANCED_IKE_PHASE1_ENTRY
                        if (ikeEncryptionMode.Count > 0 || ikeHashMode.Count > 0 || ipSecRule.IkePhase1.LifeTime != null || ipSecRule.IkePhase1.DiffieHellmanMode != null)
                        {
                            ikeAdvancedPhase1 = new DeviceSettings.IPSEC_ADVANCED_IKE_PHASE1_ENTRY();

                            // Encryption method available for customer
                            if (ikeEncryptionMode.Count > 0)
                            {
                                ikeAdvancedPhase1.encryption_mode = ikeEncryptionMode.ToArray();
                            }

                            // Hash method available for customer
                            if (ikeHashMode.Count > 0)
                            {
                                ikeAdvancedPhase1.hash_mode = ikeHashMode.ToArray();
                            }

                            if (ipSecRule.IkePhase1.LifeTime != null)
                            {
                                // int.Parse throws on text that is not a whole number, which ends
                                // the whole conversion with null through the catch. Example:
                                // "3600" gives 3600 with the Specified flag set.
                                ikeAdvancedPhase1.life_time = int.Parse(ipSecRule.IkePhase1.LifeTime);
                                ikeAdvancedPhase1.life_timeSpecified = true;
                            }

                            if (ipSecRule.IkePhase1.DiffieHellmanMode != null)
                            {
                                // By default Enum.Parse matches member names case-sensitively, so
                                // the string must be a name as produced by Vo2Ui's ToString. An
                                // unknown name throws, and the result becomes null; the same holds
                                // for every Enum.Parse below.
                                ikeAdvancedPhase1.diffie_hellman_mode = (DeviceSettings.IPSEC_IKE_DIFFIE_HELLMAN_TYPE)Enum.
                                    Parse(typeof(DeviceSettings.IPSEC_IKE_DIFFIE_HELLMAN_TYPE), ipSecRule.IkePhase1.DiffieHellmanMode);
                                ikeAdvancedPhase1.diffie_hellman_modeSpecified = true;
                            }
                        }

                        // The phase-1 entry exists only when a mode or an advanced block is
                        // present. Otherwise ike_phase1 is set to null, so a UI phase 1 with
                        // nothing chosen sends no phase-1 block.
                        DeviceSettings.IPSEC_IKE_PHASE1_ENTRY ikePhas1 = null;
                        //Check if IkePhase1Mode has to be set
                        if (ipSecRule.IkePhase1.IkePhase1Mode != null || ikeAdvancedPhase1 != null)
                        {
                            ikePhas1 = new DeviceSettings.IPSEC_IKE_PHASE1_ENTRY();

                            if (ipSecRule.IkePhase1.IkePhase1Mode != null)
                            {
                                ikePhas1.ike_phase1_mode = (DeviceSettings.IPSEC_IKE_PHASE_TYPE)Enum.
                                    Parse(typeof(DeviceSettings.IPSEC_IKE_PHASE_TYPE), ipSecRule.IkePhase1.IkePhase1Mode);
                                ikePhas1.ike_phase1_modeSpecified = true;
                            }

                            if (ikeAdvancedPhase1 != null)
                            {
                                ikePhas1.advanced_ike_phase1_mode = ikeAdvancedPhase1;
                            }
                        }
                        IPSecRule.ike_phase1 = ikePhas1;
                        #endregion
                    }

                    if (ipSecRule.IkePhase2 != null)
                    {
                        #region Building Ike Phase2

                        // Phase 2 offers more encryption choices than phase 1. The three AES_GCM
                        // sizes and AES_CTR follow the four shared ones, in this fixed order.
                        List<DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE> ikeEncryptionMode = new List<DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE>();
                        ikeEncryptionMode = new List<DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE>();
                        if (ipSecRule.IkePhase2._3DES != null)
                        {
                            if (ipSecRule.IkePhase2._3DES.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE._3DES);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES != null)
                        {
                            if (ipSecRule.IkePhase2.AES.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_CBC_192 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_CBC_192.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_CBC_192);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_CBC_256 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_CBC_256.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_CBC_256);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_GCM_128 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_GCM_128.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_GCM_128);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_GCM_192 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_GCM_192.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_GCM_192);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_GCM_256 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_GCM_256.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_GCM_256);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_CTR != null)
                        {
                            if (ipSecRule.IkePhase2.AES_CTR.Value == true)
                            {
                                ikeEncryptionMode.Add(DeviceSettings.IPSEC_IKE_ENCRYPTION_TYPE.AES_CTR);
                            }
                        }

                        // Hash choices repeat the phase-1 list, then add GCM and GMAC variants.
                        // The GCM hash choices come from HASH_AES_GCM_* flags, not the AES_GCM_*
                        // encryption flags above, and map to the hash enum members of the same
                        // size.
                        List<DeviceSettings.IPSEC_IKE_HASH_TYPE> ikeHashMode = new List<DeviceSettings.IPSEC_IKE_HASH_TYPE>();
                        if (ipSecRule.IkePhase2.SHA1 != null)
                        {
                            if (ipSecRule.IkePhase2.SHA1.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA1);
                            }
                        }
                        if (ipSecRule.IkePhase2.MD5 != null)
                        {
                            if (ipSecRule.IkePhase2.MD5.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.MD5);
                            }
                        }
                        if (ipSecRule.IkePhase2.SHA256 != null)
                        {
                            if (ipSecRule.IkePhase2.SHA256.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA256);
                            }
                        }
                        if (ipSecRule.IkePhase2.SHA384 != null)
                        {
                            if (ipSecRule.IkePhase2.SHA384.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA384);
                            }
                        }
                        if (ipSecRule.IkePhase2.SHA512 != null)
                        {
                            if (ipSecRule.IkePhase2.SHA512.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.SHA512);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_XCBC != null)
                        {
                            if (ipSecRule.IkePhase2.AES_XCBC.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_XCBC);
                            }
                        }
                        if (ipSecRule.IkePhase2.HASH_AES_GCM_128 != null)
                        {
                            if (ipSecRule.IkePhase2.HASH_AES_GCM_128.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_GCM_128);
                            }
                        }
                        if (ipSecRule.IkePhase2.HASH_AES_GCM_192 != null)
                        {
                            if (ipSecRule.IkePhase2.HASH_AES_GCM_192.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_GCM_192);
                            }
                        }
                        if (ipSecRule.IkePhase2.HASH_AES_GCM_256 != null)
                        {
                            if (ipSecRule.IkePhase2.HASH_AES_GCM_256.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_GCM_256);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_GMAC_128 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_GMAC_128.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_GMAC_128);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_GMAC_192 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_GMAC_192.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_GMAC_192);
                            }
                        }
                        if (ipSecRule.IkePhase2.AES_GMAC_256 != null)
                        {
                            if (ipSecRule.IkePhase2.AES_GMAC_256.Value == true)
                            {
                                ikeHashMode.Add(DeviceSettings.IPSEC_IKE_HASH_TYPE.AES_GMAC_256);
                            }
                        }


                        // Check if any of encryption, hash & lifetime are set and then build IPSEC_IKE_ADVANCED_PHASE2_ENTRY
                        DeviceSettings.IPSEC_IKE_ADVANCED_PHASE2_ENTRY ikeAdvancedPhase2 = null;
                        // Any one set field is enough to create the advanced block. Unlike phase
                        // 1, once the block exists it always gets encryption_mode and hash_mode
                        // arrays, even empty ones.
                        if (ipSecRule.IkePhase2.ProtocolMode != null || ipSecRule.IkePhase2.ESN != null
                            || ipSecRule.IkePhase2.PFSMode != null || ipSecRule.IkePhase2.DiffieHellmanMode != null
                            || ipSecRule.IkePhase2.SessionTime != null || ipSecRule.IkePhase2.SessionDataSize != null
                            || ipSecRule.IkePhase2.LifetimeMeasurement != null
                            || ikeEncryptionMode.Count > 0 || ikeHashMode.Count > 0)
                        {
                            ikeAdvancedPhase2 = new DeviceSettings.IPSEC_IKE_ADVANCED_PHASE2_ENTRY();

                            if (ipSecRule.IkePhase2.ProtocolMode != null)
                            {
                                // Protocol, ESN and PFS strings are parsed back into the enums
                                // whose names Vo2Ui showed. ESN and PFS use the on/off enum from
                                // the AuthenticationAuthorization namespace.
                                ikeAdvancedPhase2.protocol_mode = (DeviceSettings.IPSEC_IKE_PROTOCOL_TYPE)Enum.
                                    Parse(typeof(DeviceSettings.IPSEC_IKE_PROTOCOL_TYPE), ipSecRule.IkePhase2.ProtocolMode);
                                ikeAdvancedPhase2.protocol_modeSpecified = true;
                            }

                            if (ipSecRule.IkePhase2.ESN != null)
                            {
                                ikeAdvancedPhase2.esn = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)Enum.Parse(typeof(Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE), ipSecRule.IkePhase2.ESN);
                                ikeAdvancedPhase2.esnSpecified = true;
                            }

                            if (ipSecRule.IkePhase2.PFSMode != null)
                            {
                                ikeAdvancedPhase2.pfs_mod = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)Enum.Parse(typeof(Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE), ipSecRule.IkePhase2.PFSMode);
                                ikeAdvancedPhase2.pfs_modSpecified = true;
                            }

                            if (ipSecRule.IkePhase2.DiffieHellmanMode != null)
                            {
                                // Diffie-Hellman: This field is set to 'None' if PFS is 'Off'. It is mandatory if PFS is On
                                // QA added this requirement..so setting it null if PFS is off
                                if (readOneRecord || (!readOneRecord && ipSecRule.IkePhase2.PFSMode != null && ikeAdvancedPhase2.pfs_mod.Equals(Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON)))
                                {
                                    ikeAdvancedPhase2.diffie_hellman_mode = (DeviceSettings.IPSEC_IKE_DIFFIE_HELLMAN_TYPE)Enum.
                                        Parse(typeof(DeviceSettings.IPSEC_IKE_DIFFIE_HELLMAN_TYPE), ipSecRule.IkePhase2.DiffieHellmanMode);
                                    ikeAdvancedPhase2.diffie_hellman_modeSpecified = true;
                                }
                                else
                                    ipSecRule.IkePhase2.DiffieHellmanMode = null;
                            }

                            int retValue;
                            // TryParse never throws. A null or non-numeric SessionTime gives false
                            // and 0, so session_time is written as 0 but marked unspecified.
                            // Example: "3600" gives true and 3600.
                            ikeAdvancedPhase2.session_timeSpecified = int.TryParse(ipSecRule.IkePhase2.SessionTime, out retValue);
                            ikeAdvancedPhase2.session_time = retValue;

                            int retValue1;
                            // The data size is handled the same way. A size that Vo2Ui defaulted
                            // to "500" parses here and is marked specified, unless the next check
                            // clears it.
                            ikeAdvancedPhase2.session_data_sizeSpecified = int.TryParse(ipSecRule.IkePhase2.SessionDataSize, out retValue1);
                            ikeAdvancedPhase2.session_data_size = retValue1;

                            // "Lifetime" means time only, so any parsed data size is dropped by
                            // clearing its flag, while session_data_size keeps the number.
                            // "Lifetime & Data size" or null leave both flags as parsed.
                            if (ipSecRule.IkePhase2.LifetimeMeasurement != null && ipSecRule.IkePhase2.LifetimeMeasurement.Equals("Lifetime"))
                            {
                                ikeAdvancedPhase2.session_data_sizeSpecified = false;
                            }

                            ikeAdvancedPhase2.encryption_mode = ikeEncryptionMode.ToArray();
                            ikeAdvancedPhase2.hash_mode = ikeHashMode.ToArray();
                        }

                        DeviceSettings.IPSEC_IKE_PHASE2_ENTRY ikePhase2 = null;
                        // The phase-2 entry only wraps the advanced block; without that block,
                        // ike_phase2 is null.
                        if (ikeAdvancedPhase2 != null)
                        {
                            ikePhase2 = new DeviceSettings.IPSEC_IKE_PHASE2_ENTRY();
                            ikePhase2.advanced_ike_phase2_mode = ikeAdvancedPhase2;
                        }
                        IPSecRule.ike_phase2 = ikePhase2;
                        #endregion
                    }

                    // A policy block is always attached, even when every UI policy field is null.
                    // Only its name and remote peer address are copied without conditions.
                    var policy = IPSecRule.policy = new DeviceSettings.IPSEC_POLICY_ENTRY();
                    if (ipSecRule.EnableMode != null)
                    {
                        policy.enable_mode = (Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE)Enum.Parse(typeof(Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE), ipSecRule.EnableMode);
                        policy.enable_modeSpecified = true;
                    }

                    if (ipSecRule.IPMode != null)
                    {
                        policy.ip_mode = (DeviceSettings.IP_TYPE)Enum.Parse(typeof(DeviceSettings.IP_TYPE), ipSecRule.IPMode);
                        policy.ip_modeSpecified = true;
                    }
                    policy.name = ipSecRule.Name;
                    // Addresses are written only for the family that IPMode names, compared with
                    // the enum names IPV4 and IPV6; with IPMode null, no address fields are
                    // written. Within a family, null sends no wrapper, an empty string sends a
                    // wrapper with no value, and other text is sent as the value, mirroring Vo2Ui.
                    if (ipSecRule.IPMode == DeviceSettings.IP_TYPE.IPV4.ToString())
                    {
                        if (ipSecRule.IPv4Address != null)
                        {
                            policy.ipv4_address = new DeviceSettings.IPV4_ADDRESS_TYPE();
                            if (ipSecRule.IPv4Address != string.Empty)
                                policy.ipv4_address.Value = ipSecRule.IPv4Address;
                        }
                        if (ipSecRule.SubnetMask != null)
                        {
                            policy.subnet_mask = new DeviceSettings.IPV4_ADDRESS_TYPE();
                            if (ipSecRule.SubnetMask != string.Empty)
                                policy.subnet_mask.Value = ipSecRule.SubnetMask;
                        }
                    }
                    else if (ipSecRule.IPMode == DeviceSettings.IP_TYPE.IPV6.ToString())
                    {
                        if (ipSecRule.IPv6Address != null)
                        {
                            policy.ipv6_address = new DeviceSettings.IPV6_ADDRESS_TYPE();
                            if (ipSecRule.IPv6Address != string.Empty)
                                policy.ipv6_address.Value = ipSecRule.IPv6Address;
                        }
                        // The prefix length is written only for IPv6, and only when the nullable
                        // Prefix has a value.
                        policy.prefix_lengthSpecified = ipSecRule.Prefix != null;
                        if (policy.prefix_lengthSpecified)
                            policy.prefix_length = ipSecRule.Prefix.Value;
                    }
                    // The three labels from Vo2Ui are turned back into IKE_V1, IKE_V2 and MANUAL.
                    policy.key_management_typeSpecified = ipSecRule.KeyManagementType != null;
                    if (policy.key_management_typeSpecified)
                    {
                        var keyMgnt = ipSecRule.KeyManagementType;
                        if (keyMgnt.Equals("IKEv1"))
                            policy.key_management_type = DeviceSettings.IPSEC_KEY_MANAGEMENT_TYPE.IKE_V1;
                        else if (keyMgnt.Equals("IKEv2"))
                            policy.key_management_type = DeviceSettings.IPSEC_KEY_MANAGEMENT_TYPE.IKE_V2;
                        else if (keyMgnt.Equals("Manual"))
                            policy.key_management_type = DeviceSettings.IPSEC_KEY_MANAGEMENT_TYPE.MANUAL;
                    }
                    // Parsed by enum name, so the string must match what Vo2Ui's ToString
                    // produced.
                    policy.capsulation_modeSpecified = ipSecRule.CapsulationMode != null;
                    if (policy.capsulation_modeSpecified)
                        policy.capsulation_mode = (DeviceSettings.IPSEC_CAPSULATION_MODE_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_CAPSULATION_MODE_TYPE), ipSecRule.CapsulationMode);


                    policy.remote_peer_address = ipSecRule.RemotePeerAddress;
                    // When present, local authentication replaces the empty block created earlier.
                    // The mode is parsed by enum name and the ID type by the display labels Vo2Ui
                    // produces. ID and shared key are copied only when not null.
                    if (ipSecRule.LocalAuthentication != null)
                    {
                        var localAuth = IPSecRule.ike_authentication = new DeviceSettings.IPSEC_IKE_AUTHENTICATION_ENTRY();
                        if (ipSecRule.LocalAuthentication.AuthenticationMode != null)
                        {
                            localAuth.authentication_mode = (DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE), ipSecRule.LocalAuthentication.AuthenticationMode);
                            localAuth.authentication_modeSpecified = true;
                        }
                        if (ipSecRule.LocalAuthentication.IdType != null)
                        {
                            if (ipSecRule.LocalAuthentication.IdType.Equals("Distinguished name"))
                                localAuth.local_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.DISTINGUISHED_NAME;
                            else if (ipSecRule.LocalAuthentication.IdType.Equals("IP address"))
                                localAuth.local_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.IP_ADDRESS;
                            else if (ipSecRule.LocalAuthentication.IdType.Equals("FQDN"))
                                localAuth.local_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.FQDN;
                            else if (ipSecRule.LocalAuthentication.IdType.Equals("E-mail address"))
                                localAuth.local_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.EMAIL;
                            else if (ipSecRule.LocalAuthentication.IdType.Equals("Key ID"))
                                localAuth.local_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.KEY_ID;
                            localAuth.local_id_typeSpecified = true;
                        }
                        if (ipSecRule.LocalAuthentication.Id != null)
                            localAuth.local_id = ipSecRule.LocalAuthentication.Id;
                        if (ipSecRule.LocalAuthentication.SharedKey != null)
                            localAuth.shared_key = ipSecRule.LocalAuthentication.SharedKey;
                    }

                    // Remote authentication uses a separate entry type with remote_id_type and
                    // remote_id. It is attached only when the UI rule has RemoteAuthentication, so
                    // no empty remote block is sent.
                    if (ipSecRule.RemoteAuthentication != null)
                    {
                        var remoteAuth = IPSecRule.ike_authentication_remote = new DeviceSettings.IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY();
                        if (ipSecRule.RemoteAuthentication.AuthenticationMode != null)
                        {
                            remoteAuth.authentication_mode = (DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_IKE_AUTHENTICATION_TYPE), ipSecRule.RemoteAuthentication.AuthenticationMode);
                            remoteAuth.authentication_modeSpecified = true;
                        }
                        if (ipSecRule.RemoteAuthentication.IdType != null)
                        {
                            if (ipSecRule.RemoteAuthentication.IdType.Equals("Distinguished name"))
                                remoteAuth.remote_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.DISTINGUISHED_NAME;
                            else if (ipSecRule.RemoteAuthentication.IdType.Equals("IP address"))
                                remoteAuth.remote_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.IP_ADDRESS;
                            else if (ipSecRule.RemoteAuthentication.IdType.Equals("FQDN"))
                                remoteAuth.remote_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.FQDN;
                            else if (ipSecRule.RemoteAuthentication.IdType.Equals("E-mail address"))
                                remoteAuth.remote_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.EMAIL;
                            else if (ipSecRule.RemoteAuthentication.IdType.Equals("Key ID"))
                                remoteAuth.remote_id_type = DeviceSettings.IPSEC_IKE_AUTHENTICATION_ID_TYPE.KEY_ID;
                            remoteAuth.remote_id_typeSpecified = true;
                        }
                        if (ipSecRule.RemoteAuthentication.Id != null)
                            remoteAuth.remote_id = ipSecRule.RemoteAuthentication.Id;
                        if (ipSecRule.RemoteAuthentication.SharedKey != null)
                            remoteAuth.shared_key = ipSecRule.RemoteAuthentication.SharedKey;
                    }

                    if (ipSecRule.ManualKey != null)
                    {
                        // Each manual key field is written only when its UI string is not null.
                        // Enums are parsed by name and have no Specified flags. SPI values use
                        // int.Parse and set their Specified flags, so a non-numeric SPI makes the
                        // whole conversion return null.
                        var manKey = IPSecRule.ike_manual_key_settings = new DeviceSettings.IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY();
                        if (ipSecRule.ManualKey.ProtocolMode != null)
                        {
                            manKey.protocol_mode = (DeviceSettings.IPSEC_IKE_PROTOCOL_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_IKE_PROTOCOL_TYPE), ipSecRule.ManualKey.ProtocolMode);
                        }
                        if (ipSecRule.ManualKey.HashMode != null)
                        {
                            manKey.hash_mode = (DeviceSettings.IPSEC_IKE_HASH_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_IKE_HASH_TYPE), ipSecRule.ManualKey.HashMode);
                        }
                        if (ipSecRule.ManualKey.EncryptionMode != null)
                        {
                            manKey.encryption_mode = (DeviceSettings.IPSEC_IKE_ENCRYPTION_MANUAL_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_IKE_ENCRYPTION_MANUAL_TYPE), ipSecRule.ManualKey.EncryptionMode);
                        }
                        if (ipSecRule.ManualKey.SpiFormat != null)
                        {
                            manKey.spi_format = (DeviceSettings.IPSEC_IKE_SPI_FORMAT_TYPE)Enum.Parse(typeof(DeviceSettings.IPSEC_IKE_SPI_FORMAT_TYPE), ipSecRule.ManualKey.SpiFormat);
                        }
                        if (ipSecRule.ManualKey.SpiForInbound != null)
                        {
                            manKey.spi_for_inbound = int.Parse(ipSecRule.ManualKey.SpiForInbound);
                            manKey.spi_for_inboundSpecified = true;
                        }
                        if (ipSecRule.ManualKey.SpiForOutbound != null)
                        {
                            manKey.spi_for_outbound = int.Parse(ipSecRule.ManualKey.SpiForOutbound);
                            manKey.spi_for_outboundSpecified = true;
                        }
                        if (ipSecRule.ManualKey.KeyFormat != null)
                        {
                            manKey.key_format = (DeviceSettings.IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE)Enum.
                                Parse(typeof(DeviceSettings.IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE), ipSecRule.ManualKey.KeyFormat);
                        }
                        // Key strings are copied as they are.
                        if (ipSecRule.ManualKey.AuthenticationKeyForInbound != null)
                        {
                            manKey.authentication_key_for_inbound = ipSecRule.ManualKey.AuthenticationKeyForInbound;
                        }
                        if (ipSecRule.ManualKey.AuthenticationKeyForOutbound != null)
                        {
                            manKey.authentication_key_for_outbound = ipSecRule.ManualKey.AuthenticationKeyForOutbound;
                        }
                        if (ipSecRule.ManualKey.EncryptionKeyForInbound != null)
                        {
                            manKey.encryption_key_for_inbound = ipSecRule.ManualKey.EncryptionKeyForInbound;
                        }
                        if (ipSecRule.ManualKey.EncryptionKeyForOutbound != null)
                        {
                            manKey.encryption_key_for_outbound = ipSecRule.ManualKey.EncryptionKeyForOutbound;
                        }
                    }
                    // Added in input order, one entry per UI item.
                    ipSecRuleFilters.Add(IPSecRule);
                }
                // Each entry in the array is a new object built here. The only change made to the
                // UI rules is the Diffie-Hellman value that may have been cleared above.
                return ipSecRuleFilters.ToArray();
            }
            catch (Exception ex)
            {
                // Every failure in the conversion ends here, and callers get null, the same value
                // returned for unsupported input.
                logger.LogError("IPSecRulesConvertor.Ui2Vo(): Exception while converting IPSecRule Filter from UI to VO", ex);
                return null;
            }
        }
    }
}
