using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;
using OBROVIK.Utility.DomainModel.Device.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device {

    /// <summary>
    /// <para>Data is aggregated in this class that is required to discover a device.</para>
    /// <para>All members must be assigned a value.</para>
    /// </summary>
    [DataContract(Name = "deviceConnectionParams")]
    public class DeviceConnectionParams {
        #region Fields and actual version
        /// <summary>
        /// These defaults are what a new instance carries until the caller or the deserializer
        /// assigns a value, so a changed literal changes the behaviour of every caller that leaves
        /// the property unset.
        /// </summary>
        private string writeCommunity = "public";
        private string readCommunity = "public";
        /// <summary>
        /// Milliseconds, so 10000 means a ten second SNMP wait; IsValidData accepts zero but
        /// rejects anything negative.
        /// </summary>
        private int timeout = 10000;
        /// <summary>
        /// Left at zero, so no retries happen unless a caller sets SnmpRetries.
        /// </summary>
        private int retry;
        /// <summary>
        /// Used as the TCP port whenever no other is assigned; IsValidData accepts only 1 to 65535.
        /// </summary>
        private int tcpPort = 9100;
        private string userName = "Admin";
        private string password = "Admin";
        private string snmpV3Username = "Admin";
        private string snmpV3Password = "administrator";
        private string snmpV3ContextName = "";
        private bool isUseSnmpv1v2 = true;
        private bool isUseSnmpV3Authentycation;
        private AuthProtocol authProtocol = AuthProtocol.MD5;
        private bool isUseSnmpV3Encription;
        private PrivProtocol privProtocol = PrivProtocol.DES;
        private bool isUseSSL;
        private bool isUseSnmpv3;
        private string commandCenterPassword = "admin00";
        private string systemFirmwareVersion = "000_0000.000.000";
        /// <summary>
        /// SystemFirmwareVersion falls back to this when the field is null, so the getter never
        /// returns null.
        /// </summary>
        private const string DEFAULT_SYSTEM_FIRMWARE_VERSION = "000_0000.000.000";
        /// <summary>
        /// Not exposed through any property here and not part of the data contract, so it keeps its
        /// default enum value.
        /// </summary>
        private ProtocolVersion protocolVersion;
        private AuthenticateModeValues authenticationType;
        #endregion Fields and actual version

        #region Properties
        /// <summary>
        /// TCP port used to communicate with the device.
        /// </summary>
        [Required]
        [DataMember(Name = "tcpPort")]
        public int TcpPort {
            get => this.tcpPort;
            set => this.tcpPort = value;
        }

        /// <summary>
        /// SNMP timeout in milliseconds.
        /// </summary>
        [Required]
        [DataMember(Name = "timeout")]
        public int SnmpTimeout {
            get => this.timeout;
            set => this.timeout = value;
        }

        /// <summary>
        /// How many times to retry SNMP requests until finding the object.
        /// </summary>
        [DataMember(Name = "snmpRetries")]
        public int SnmpRetries {
            get => this.retry;
            set => this.retry = value;
        }

        /// <summary>
        /// Should it use SSL for communication?
        /// </summary>
        [Required]
        [DataMember(Name = "useSsl")]
        public bool IsUseSSL {
            get => this.isUseSSL;
            set => this.isUseSSL = value;
        }

        /// <summary>
        /// Device Authentication type. Integrated/Local/None.
        /// </summary>
        [Required]
        [DataMember(Name = "authType")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AuthenticateModeValues AuthenticationType {
            get => this.authenticationType;
            set => this.authenticationType = value;
        }

        /// <summary>
        /// Is SNMPv1 or v2 version enabled?
        /// </summary>
        [Required]
        [DataMember(Name = "isUseSnmpv1v2")]
        public bool IsUseSnmpv1v2 {
            get => this.isUseSnmpv1v2;
            set => this.isUseSnmpv1v2 = value;
        }

        /// <summary>
        /// Is SNMP v3 version enabled?
        /// </summary>
        [Required]
        [DataMember(Name = "isUseSnmpv3")]
        public bool IsUseSnmpv3 {
            get => this.isUseSnmpv3;
            set => this.isUseSnmpv3 = value;
        }

        /// <summary>
        /// SNMP v1/v2 get community name.
        /// </summary>
        [Required]
        [DataMember(Name = "readCommunity")]
        public string ReadCommunity {
            get => this.readCommunity;
            set => this.readCommunity = value;
        }

        /// <summary>
        /// SNMP v1/v2 set community name.
        /// </summary>
        [Required]
        [DataMember(Name = "writeCommunity")]
        public string WriteCommunity {
            get => this.writeCommunity;
            set => this.writeCommunity = value;
        }

        /// <summary>
        /// Must not be null for IsValidData to pass, even though an empty string is accepted.
        /// </summary>
        [Required]
        [DataMember(Name = "loginUserName")]
        public string LoginUserName {
            get => this.userName;
            set => this.userName = value;
        }

        /// <summary>
        /// Not checked by IsValidData and deliberately left out of ToString.
        /// </summary>
        [Required]
        [DataMember(Name = "loginPassword")]
        public string LoginPassword {
            get => this.password;
            set => this.password = value;
        }

        /// <summary>
        /// SNMP v3 user name.
        /// </summary>
        [Required]
        [DataMember(Name = "snmpV3UserName")]
        public string SnmpV3UserName {
            get => this.snmpV3Username;
            set => this.snmpV3Username = value;
        }

        /// <summary>
        /// SNMP v3 password.
        /// </summary>
        [Required]
        [DataMember(Name = "snmpV3Password")]
        public string SnmpV3Password {
            get => this.snmpV3Password;
            set => this.snmpV3Password = value;
        }

        /// <summary>
        /// SNMP v3 context name.
        /// </summary>
        [DataMember(Name = "snmpV3ContextName")]
        public string SnmpV3ContextName {
            get => this.snmpV3ContextName;
            set => this.snmpV3ContextName = value;
        }

        /// <summary>
        /// Is SNMP v3 authentification enabled?
        /// </summary>
        [Required]
        [DataMember(Name = "snmpV3Authentication")]
        public bool SnmpV3Authentycation {
            get => this.isUseSnmpV3Authentycation;
            set => this.isUseSnmpV3Authentycation = value;
        }

        /// <summary>
        /// SNMP v3 authentification protocol.
        /// </summary>
        [DataMember(Name = "snmpV3AuthenticationMethod")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AuthProtocol SnmpV3AuthentycationMethod {
            get => this.authProtocol;
            set => this.authProtocol = value;
        }

        /// <summary>
        /// Is SNMP v3 encryption enabled?
        /// </summary>
        [Required]
        [DataMember(Name = "snmpV3IsEncription")]
        public bool SnmpV3IsEncryption {
            get => this.isUseSnmpV3Encription;
            set => this.isUseSnmpV3Encription = value;
        }

        /// <summary>
        /// SNMP v3 encryption protocol.
        /// </summary>
        [DataMember(Name = "snmpV3EncriptionType")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrivProtocol SnmpV3EncryptionType {
            get => this.privProtocol;
            set => this.privProtocol = value;
        }
            
        /// <summary>
        /// Serialized like the other credentials but not required and not checked by IsValidData.
        /// </summary>
        [DataMember(Name = "commandCenterPassword")]
        public string CommandCenterPassword {
            get => this.commandCenterPassword;
            set => this.commandCenterPassword = value;
        }

        /// <summary>
        /// A null sent by the peer or assigned by a caller reads back as the default version
        /// string.
        /// </summary>
        [DataMember(Name = "systemFirmwareVersion")]
        public string SystemFirmwareVersion {
            // Null, but not an empty string, is replaced by the default; an empty value is
            // returned as it stands.
            get { return this.systemFirmwareVersion ?? DEFAULT_SYSTEM_FIRMWARE_VERSION; }
            set { this.systemFirmwareVersion = value; }
        }

        /// <summary>
        /// Auto-property with no initializer, so it is false unless set.
        /// </summary>
        [DataMember(Name = "isLocalDeviceAgent")]
        public bool IsLocalDeviceAgent { get; set; }

        /// <summary>
        /// Set when we need to set a new password and once it is set reset back to false/NotSet.
        /// </summary>
        [DataMember(Name = "isNewPasswordSet")]
        public NewPasswordSet IsNewPasswordSet { get; set; }

        #endregion Properties

        /// <summary>
        /// Checks only the port range, a non-negative timeout and that the four name fields are
        /// non-null. Passwords, SNMP v3 settings and enum values are not checked, and an empty
        /// string passes.
        /// </summary>
        public bool IsValidData() {
            return this.TcpPort > 0 && this.TcpPort <= 65535 &&
                this.SnmpTimeout >= 0 &&
                this.ReadCommunity != null &&
                this.WriteCommunity != null &&
                this.LoginUserName != null &&
                this.SnmpV3UserName != null;
        }

        /// <summary>
        /// A shallow copy. The fields are strings, value types and enums, so changing the clone
        /// does not affect the original.
        /// </summary>
        public DeviceConnectionParams Clone() => (DeviceConnectionParams) this.MemberwiseClone();

        /// <summary>
        /// Returns a string suitable for trace. Does not display local or remote user passwords.
        /// </summary>
        /// <returns></returns>
        public override string ToString() =>
                $"TcpPort - {this.TcpPort}, SnmpTimeout - {this.SnmpTimeout}, SnmpRetries - {this.SnmpRetries} , ReadCommunity - {this.ReadCommunity},\r\n                WriteCommunity - {this.WriteCommunity}, Username - {this.LoginUserName}, SnmpV3UserName - {this.SnmpV3UserName},\r\n                SnmpV3Authentycation - {this.SnmpV3Authentycation}, SnmpV3AuthentycationMethod - {this.SnmpV3AuthentycationMethod}, SnmpV3IsEncryption - {this.SnmpV3IsEncryption},\r\n                SnmpV3EncryptionType - {this.SnmpV3EncryptionType}";
    }

}
