/*
 * Carries a partial update of a device's connection settings: port, SNMP timeout and retries, SSL,
 * login, SNMP community and v3 settings, and a command-center password. Every value-type member
 * except IsNewPasswordSet is nullable, so an unset field can be told apart from false or zero. The
 * three enum members are written as names by StringEnumConverter.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Device.Enums;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;

namespace OBROVIK.Utility.DomainModel.Device
{
    [DataContract(Name = "updateDeviceConnectionParams")]
    public class UpdateDeviceConnectionParams
    {
        [DataMember(Name = "tcpPort")]
        public int? TcpPort { get; set; }

        /// <summary>
        /// The wire name is timeout, not snmpTimeout.
        /// </summary>
        [DataMember(Name = "timeout")]
        public int? SnmpTimeout { get; set; }

        [DataMember(Name = "snmpRetries")]
        public int? SnmpRetries { get; set; }

        [DataMember(Name = "useSsl")]
        public bool? IsUseSSL { get; set; }

        /// <summary>
        /// StringEnumConverter makes Json.NET write the enum member's name instead of its number
        /// and read names back in. A null value stays null.
        /// </summary>
        [DataMember(Name = "authType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthenticateModeValues? AuthenticationType { get; set; }

        [DataMember(Name = "isUseSnmpv1v2")]
        public bool? IsUseSnmpv1v2 { get; set; }

        [DataMember(Name = "isUseSnmpv3")]
        public bool? IsUseSnmpv3 { get; set; }

        [DataMember(Name = "readCommunity")]
        public string ReadCommunity { get; set; }

        [DataMember(Name = "writeCommunity")]
        public string WriteCommunity { get; set; }

        [DataMember(Name = "loginUserName")]
        public string LoginUserName { get; set; }

        [DataMember(Name = "loginPassword")]
        public string LoginPassword { get; set; }

        [DataMember(Name = "snmpV3UserName")]
        public string SnmpV3UserName { get; set; }

        [DataMember(Name = "snmpV3Password")]
        public string SnmpV3Password { get; set; }

        [DataMember(Name = "snmpV3ContextName")]
        public string SnmpV3ContextName { get; set; }

        /// <summary>
        /// The property is spelled SnmpV3Authentycation, but the wire name is snmpV3Authentication.
        /// C# code uses the first spelling and JSON uses the second.
        /// </summary>
        [DataMember(Name = "snmpV3Authentication")]
        public bool? SnmpV3Authentycation { get; set; }

        [DataMember(Name = "snmpV3AuthenticationMethod")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthProtocol? SnmpV3AuthentycationMethod { get; set; }

        /// <summary>
        /// The wire names here keep the Encription spelling while the property names use
        /// Encryption, so payloads have to use the wire spelling.
        /// </summary>
        [DataMember(Name = "snmpV3IsEncription")]
        public bool? SnmpV3IsEncryption { get; set; }

        [DataMember(Name = "snmpV3EncriptionType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PrivProtocol? SnmpV3EncryptionType { get; set; }

        [DataMember(Name = "commandCenterPassword")]
        public string CommandCenterPassword { get; set; }
        
        /// <summary>
        /// Not nullable, unlike the members above, so when the key is missing it keeps its type's
        /// default value.
        /// </summary>
        [DataMember(Name = "isNewPasswordSet")]
        public NewPasswordSet IsNewPasswordSet { get; set; }
    }
}
