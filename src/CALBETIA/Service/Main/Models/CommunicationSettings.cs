/*
 * Holds SNMP connection parameters for a device: timeout, retries, an SSL flag, v1/v2 communities
 * and v3 user, authentication and privacy choices. Each property wraps a backing field. The field
 * initializers supply the defaults when an instance is built with new. The two enum properties
 * travel through JSON as member names. IsDataValid is a minimal check, ToString builds a flat text
 * dump, and Clone copies every property into a new instance.
 */
namespace CALBETIA.Service.Main.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.Text;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using OBROVIK.Utility.DomainModel.DeviceController.Enum;

    [DataContract(Name = "deviceConnectionParams")]
    public sealed class CommunicationSettings : System.ICloneable
    {
        /// <summary>
        /// Defaults to 10000, and the unit is not stated here. IsDataValid rejects negatives;
        /// SnmpRetries, defaulting to 0, has no range check at all.
        /// </summary>
        private int _communicationTimeout = 10000;
        private int _snmpCommunicationRetries;
        private string _writeCommunity = "public";
        private string _readCommunity = "public";
        private bool _useSnmpv1v2;
        private bool _useSnmpv3;
        private string _snmpV3Username = "Admin";
        private string _snmpV3Password = "administrator";
        private bool _useSnmpV3Authentycation;
        /// <summary>
        /// The default hash and cipher are stored even while the matching Use flags are false.
        /// Flags and enum values are independent, so turning a flag on picks up whatever value is
        /// already stored here.
        /// </summary>
        private AuthProtocol _authenticationHash = AuthProtocol.MD5;
        private bool _useSnmpV3Encription;
        private PrivProtocol _privacyEncryption = PrivProtocol.AES128;
        private bool _useSSL;

        /// <summary>
        /// Required comes from DataAnnotations and only takes effect where a validator runs.
        /// IsDataValid does not consult it, and SnmpRetries and the two enum properties carry no
        /// Required.
        /// </summary>
        [Required]
        [DataMember(Name = "timeout")]
        public int SnmpTimeout
        {
            get { return _communicationTimeout; }
            set { _communicationTimeout = value; }
        }

        [DataMember(Name = "snmpRetries")]
        public int SnmpRetries
        {
            get { return _snmpCommunicationRetries; }
            set { _snmpCommunicationRetries = value; }
        }

        [Required]
        [DataMember(Name = "useSsl")]
        public bool UseSSL
        {
            get { return _useSSL; }
            set { _useSSL = value; }
        }

        [Required]
        [DataMember(Name = "isUseSnmpv1v2")]
        public bool UseSnmpv1v2
        {
            get { return _useSnmpv1v2; }
            set { _useSnmpv1v2 = value; }
        }

        [Required]
        [DataMember(Name = "isUseSnmpv3")]
        public bool UseSnmpv3
        {
            get { return _useSnmpv3; }
            set { _useSnmpv3 = value; }
        }

        [Required]
        [DataMember(Name = "readCommunity")]
        public string ReadCommunity
        {
            get { return _readCommunity; }
            set { _readCommunity = value; }
        }

        [Required]
        [DataMember(Name = "writeCommunity")]
        public string WriteCommunity
        {
            get { return _writeCommunity; }
            set { _writeCommunity = value; }
        }

        [Required]
        [DataMember(Name = "snmpV3UserName")]
        public string SnmpV3UserName
        {
            get { return _snmpV3Username; }
            set { _snmpV3Username = value; }
        }

        [Required]
        [DataMember(Name = "snmpV3Password")]
        public string SnmpV3Password
        {
            get { return _snmpV3Password; }
            set { _snmpV3Password = value; }
        }

        [Required]
        [DataMember(Name = "snmpV3Authentication")]
        public bool UseSnmpV3Authentycation
        {
            get { return _useSnmpV3Authentycation; }
            set { _useSnmpV3Authentycation = value; }
        }

        /// <summary>
        /// StringEnumConverter writes the member name, such as "MD5", instead of its number, and
        /// reads names back. Renaming an enum member therefore changes the JSON.
        /// </summary>
        [DataMember(Name = "snmpV3AuthenticationMethod")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthProtocol AuthenticationHash
        {
            get { return _authenticationHash; }
            set { _authenticationHash = value; }
        }

        [Required]
        [DataMember(Name = "snmpV3IsEncription")]
        public bool UseSnmpv3Encryption
        {
            get { return _useSnmpV3Encription; }
            set { _useSnmpV3Encription = value; }
        }

        [DataMember(Name = "snmpV3EncriptionType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PrivProtocol PrivacyEncryption
        {
            get { return _privacyEncryption; }
            set { _privacyEncryption = value; }
        }

        /// <summary>
        /// Checks four things only: the timeout is non-negative, and the two communities and the v3
        /// user name are non-null. Empty strings pass, and the password, retries, flags and enums
        /// are not examined. For example, SnmpTimeout = -1 gives false whatever else is set, while
        /// ReadCommunity = "" still gives true.
        /// </summary>
        public bool IsDataValid()
        {
            return SnmpTimeout >= 0 &&
                   ReadCommunity != null &&
                   WriteCommunity != null &&
                   SnmpV3UserName != null;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            // Entries are appended with no separator. A default instance therefore begins
            // "communication timeout: 10000retries: 0use SNMPv1v2: False".
            sb.AppendFormat($"communication timeout: {_communicationTimeout}");
            sb.AppendFormat($"retries: {_snmpCommunicationRetries}");
            sb.AppendFormat($"use SNMPv1v2: {_useSnmpv1v2}");
            sb.Append($"write сommunity: {_writeCommunity}");
            sb.Append($"read community: {_readCommunity}");
            sb.AppendFormat($"use SNMPv3: {_useSnmpv3}");
            sb.Append($"SNMPv3 user name: {_snmpV3Username}");
            sb.Append($"SNMPv3 password: {_snmpV3Password}");
            sb.AppendFormat($"use SNMPv3 authentycation: {_useSnmpV3Authentycation}");
            sb.AppendFormat($"use SNMPv3 encription: {_useSnmpV3Encription}");
            sb.AppendFormat($"use SSL: {_useSSL}");
            sb.AppendFormat($"authentication hash: {_authenticationHash}");
            sb.AppendFormat($"privacy encryption: {_privacyEncryption}");

            return sb.ToString();
        }

        /// <summary>
        /// Copies all thirteen properties through their setters. Strings are immutable and the rest
        /// are value types, so the copy and the source share no mutable state. The result is typed
        /// object, and callers must cast it back.
        /// </summary>
        public object Clone()
        {
            return new CommunicationSettings
            {
                SnmpTimeout = SnmpTimeout,
                SnmpRetries = SnmpRetries,
                UseSSL = UseSSL,
                UseSnmpv1v2 = UseSnmpv1v2,
                UseSnmpv3 = UseSnmpv3,
                ReadCommunity = ReadCommunity,
                WriteCommunity = WriteCommunity,
                SnmpV3UserName = SnmpV3UserName,
                SnmpV3Password = SnmpV3Password,
                UseSnmpV3Authentycation = UseSnmpV3Authentycation,
                AuthenticationHash = AuthenticationHash,
                UseSnmpv3Encryption = UseSnmpv3Encryption,
                PrivacyEncryption = PrivacyEncryption
            };
        }
    }
}
