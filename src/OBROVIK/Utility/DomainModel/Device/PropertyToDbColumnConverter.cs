/*
 * Turns device property enum values into database column names through one shared static
 * dictionary. Callers look up a DevicePropertiesEnum value and get back the column string to use.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// Class for mapping enum and tables' column names.
    /// Prevents the enum from DataBase dependency
    /// </summary>
    public class PropertyToDbColumnConverter
    {
        /// <summary>
        /// Each string has to match the table exactly, spelling included, as in v3_is_encription
        /// and use_snmpv1_v2. Description and SysDescription both map to description, so a reverse
        /// lookup by column cannot give back a single enum value. Indexing with a value that is not
        /// listed throws KeyNotFoundException, and TryGetValue avoids that. A duplicate key in this
        /// initializer throws when the class is first used. The field is readonly, but the
        /// dictionary's contents can still be changed.
        /// </summary>
        public static readonly Dictionary<DevicePropertiesEnum, string> Map = new Dictionary
            <DevicePropertiesEnum, string>
            {
                {DevicePropertiesEnum.Description, "description"},
                {DevicePropertiesEnum.SerialNumber, "serial_number"},
                {DevicePropertiesEnum.IpAddress, "ip_address"},
                {DevicePropertiesEnum.ModelName, "model_name"},
                {DevicePropertiesEnum.BrandName, "brand_name"},
                {DevicePropertiesEnum.TcpIpPort, "tcp_ip_port"},
                {DevicePropertiesEnum.SnmpTimeout, "snmp_timeout"},
                {DevicePropertiesEnum.SnmpRetries, "snmp_retries"},
                {DevicePropertiesEnum.UseSnmpV12, "use_snmpv1_v2"},
                {DevicePropertiesEnum.IsUseSSL, "is_use_ssl"},
                {DevicePropertiesEnum.LoginType, "login_type"},
                {DevicePropertiesEnum.ReadCommunity, "read_community"},
                {DevicePropertiesEnum.WriteCommunity, "write_community"},
                {DevicePropertiesEnum.UserName, "username"},
                {DevicePropertiesEnum.Password, "password"},
                {DevicePropertiesEnum.SnmpV3UserName, "v3_username"},
                {DevicePropertiesEnum.SnmpV3Password, "v3_password"},
                {DevicePropertiesEnum.SnmpV3Authentication, "v3_authentication"},
                {DevicePropertiesEnum.SnmpV3AuthenticationMethod, "v3_authentication_method"},
                {DevicePropertiesEnum.SnmpV3IsEncryption, "v3_is_encription"},
                {DevicePropertiesEnum.SnmpV3EncryptionType, "v3_encription_type"},
                {DevicePropertiesEnum.CommandCenterPassword, "command_center_password"},
                {DevicePropertiesEnum.BaseModelName, "base_model_name"},
                {DevicePropertiesEnum.SysDescription, "description"}
            };
    }
}
