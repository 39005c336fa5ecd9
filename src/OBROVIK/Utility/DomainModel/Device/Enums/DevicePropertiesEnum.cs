/*
 * Numbers device properties, from identity and address through SNMP, login and password settings,
 * serialized under the data-contract name devicePropertiesEnum. Values run 0–23 with no gaps.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    [DataContract(Name = "devicePropertiesEnum")]
    public enum DevicePropertiesEnum
    {
        Description =0,
        IpAddress = 1,
        ModelName = 2,
        SerialNumber = 3,
        BrandName = 4,
        TcpIpPort = 5,
        SnmpTimeout = 6,
        SnmpRetries = 7,
        UseSnmpV12 = 8,
        IsUseSSL = 9,
        LoginType = 10,
        ReadCommunity = 11,
        WriteCommunity = 12,
        UserName =13,
        Password =14,
        SnmpV3UserName =15,
        SnmpV3Password =16,
        SnmpV3Authentication = 17,
        SnmpV3AuthenticationMethod =18,
        SnmpV3IsEncryption =19,
        SnmpV3EncryptionType =20,
        /// <summary>
        /// Members 21–23 come after the SNMPv3 block rather than sitting with the other passwords
        /// and names.
        /// </summary>
        CommandCenterPassword =21,
        BaseModelName =22,
        SysDescription = 23
    }
}
