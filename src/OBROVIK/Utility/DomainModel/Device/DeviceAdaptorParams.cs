/*
 * Extends DeviceConnectionParams with the device's address, serial number, model names, brand and
 * network names, so one object carries both how to connect and which device it is. The copy
 * constructor takes only the connection settings and leaves these identity fields null for the
 * caller to set. GetModelName picks between the two model names.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// Connection parameters of one known device together with the identity the adaptors need to
    /// reach it.
    /// </summary>
    [DataContract(Name = "deviceAdaptorParams")]
    public class DeviceAdaptorParams : DeviceConnectionParams
    {
        /// <summary>
        /// Leaves every property at its default.
        /// </summary>
        public DeviceAdaptorParams()
        {
        }

        /// <summary>
        /// Copies every connection setting; a null source leaves the defaults.
        /// </summary>
        public DeviceAdaptorParams(DeviceConnectionParams connectionParams)
        {
            // With a null source the result matches a parameterless construction.
            if (connectionParams == null)
            {
                return;
            }

            // Only the settings listed below are copied. A DeviceConnectionParams property not
            // named here keeps its default. The identity fields are not copied even when the
            // source is itself a DeviceAdaptorParams, because the parameter is typed as the base
            // class.
            TcpPort = connectionParams.TcpPort;
            SnmpTimeout = connectionParams.SnmpTimeout;
            SnmpRetries = connectionParams.SnmpRetries;
            IsUseSSL = connectionParams.IsUseSSL;
            AuthenticationType = connectionParams.AuthenticationType;
            IsUseSnmpv1v2 = connectionParams.IsUseSnmpv1v2;
            IsUseSnmpv3 = connectionParams.IsUseSnmpv3;
            ReadCommunity = connectionParams.ReadCommunity;
            WriteCommunity = connectionParams.WriteCommunity;
            LoginUserName = connectionParams.LoginUserName;
            LoginPassword = connectionParams.LoginPassword;
            SnmpV3UserName = connectionParams.SnmpV3UserName;
            SnmpV3Password = connectionParams.SnmpV3Password;
            SnmpV3ContextName = connectionParams.SnmpV3ContextName;
            SnmpV3Authentycation = connectionParams.SnmpV3Authentycation;
            SnmpV3AuthentycationMethod = connectionParams.SnmpV3AuthentycationMethod;
            SnmpV3IsEncryption = connectionParams.SnmpV3IsEncryption;
            SnmpV3EncryptionType = connectionParams.SnmpV3EncryptionType;
            // The password and the IsNewPasswordSet flag are copied as they are, so the copy
            // reports the same new-password state as the source.
            CommandCenterPassword = connectionParams.CommandCenterPassword;
            SystemFirmwareVersion = connectionParams.SystemFirmwareVersion;
            IsLocalDeviceAgent = connectionParams.IsLocalDeviceAgent;
            IsNewPasswordSet = connectionParams.IsNewPasswordSet;
        }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        [DataMember(Name = "brandName")]
        public string BrandName { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        [DataMember(Name = "macAddress")]
        public string MacAddress { get; set; }

        /// <summary>
        /// The model name the device controllers are chosen by: the base model when known,
        /// otherwise the model itself.
        /// </summary>
        public string GetModelName()
        {
            // IsNullOrEmpty treats "" like null. For example, BaseModelName "" with ModelName "X"
            // gives "X". If both are null or empty, ModelName is returned as it is, possibly null.
            return string.IsNullOrEmpty(BaseModelName) ? ModelName : BaseModelName;
        }
    }
}
