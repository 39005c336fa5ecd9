/*
 * Turns one DeviceImportInfo into the flat array of named parameters that ImportKnaDataAccess
 * passes to InsertDeviceInfo, once for each device, on that device's own connection. Every
 * parameter is made through the given IDbController, so it fits whichever database that controller
 * serves. Most values are copied straight from the device and its ConnParams. The login, SNMPv3
 * and command center passwords go through the shared Encryptor before they are added. The added
 * time is taken from the clock when the array is built.
 */
namespace OBROVIK.DataAccess.Data.ImportKna
{
    using System;
    using global::System.Data;
    using Utility.Common.Security;
    using Utility.Common.Security.Abstract;
    using Utility.DomainModel.ImportKna;
    using global::OBROVIK.DataAccess.DbController.Common;
    using global::OBROVIK.DataAccess.DbController.Controller;

    /// <summary>
    /// Builds the device insert parameters for the import. The names must match the placeholders in
    /// InsertDeviceInfo.
    /// </summary>
    public static class ImportKnaHelper
    {
        /// <summary>
        /// One static instance serves every call. All three password parameters are built through
        /// it, so anything that later reads those columns has to decrypt them with the same scheme.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// device.ConnParams is read with no null check, so a device without it throws here.
        /// ImportDevices catches that exception, and the device then counts only toward
        /// DevicesTotal. Several parameters are not copied field for field. added_time is
        /// DateTime.UtcNow at call time, not a value from the import data. sortable_ip takes
        /// ConvertedIp, not IpAddress. color_mono takes IsColor. login_type,
        /// v3_authentication_method and v3_encription_type are cast to int, so these enums are
        /// stored as their numbers. A null command center password becomes an empty string before
        /// encryption, so that column always gets an encrypted value.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateConnSettParams(IDbController dbController,
            DeviceImportInfo device)
        {
            // A null serial number is sent as an empty string. Other nulls pass through to
            // CreateParameter unchanged.
            return new[]
            {
                dbController.CreateParameter("device_id", device.DeviceId),
                dbController.CreateParameter("serial_number",
                    device.SerialNumber == null ? String.Empty : device.SerialNumber),
                dbController.CreateParameter("status", device.Status),
                dbController.CreateParameter("model_name", device.ModelName),
                dbController.CreateParameter("base_model_name", device.BaseModelName),
                dbController.CreateParameter("ip_address", device.IpAddress),
                dbController.CreateParameter("host_name", device.HostName),
                dbController.CreateParameter("mac_address", device.MacAddress),
                dbController.CreateParameter("description", device.Description),
                dbController.CreateParameter("brand_name", device.BrandName),
                dbController.CreateParameter("oem_brand_name", device.OemBrandName),
                dbController.CreateParameter("sys_location", device.SysLocation),
                dbController.CreateParameter("print_speed", device.PrintSpeed),
                dbController.CreateParameter("sortable_ip", device.ConvertedIp),
                dbController.CreateParameter("asset_number", device.AssetNumber),
                dbController.CreateParameter("is_local_device_agent", device.IsLocalDeviceAgent),
                dbController.CreateParameter("import_status", device.ImportStatus),
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("color_mono", device.IsColor),
                dbController.CreateParameter("support_duplexer", device.SupportDuplexer),
                dbController.CreateParameter("system_firmware", device.SystemFirmware),
                dbController.CreateParameter("scanner_firmware", device.ScannerFirmware),
                dbController.CreateParameter("fax_firmware_port2", device.FaxFirmwarePort2),
                dbController.CreateParameter("panel_firmware", device.PanelFirmware),
                dbController.CreateParameter("nic_firmware", device.NicFirmware),
                dbController.CreateParameter("engine_firmware", device.EngineFirmware),
                dbController.CreateParameter("fax_system_firmware", device.FaxSystemFirmware),
                dbController.CreateParameter("total_memory", device.TotalMemory),
                dbController.CreateParameter("toner_level_black", device.TonerLevelBlack),
                dbController.CreateParameter("toner_level_cyan", device.TonerLevelCyan),
                dbController.CreateParameter("toner_level_yellow", device.TonerLevelYellow),
                dbController.CreateParameter("toner_level_magenta", device.TonerLevelMagenta),
                dbController.CreateParameter("tcp_ip_port", device.ConnParams.TcpPort),
                dbController.CreateParameter("snmp_timeout", device.ConnParams.SnmpTimeout),
                dbController.CreateParameter("snmp_retries", device.ConnParams.SnmpRetries),
                dbController.CreateParameter("is_use_ssl", device.ConnParams.IsUseSSL),
                dbController.CreateParameter("login_type", (int)device.ConnParams.AuthenticationType),
                dbController.CreateParameter("read_community", device.ConnParams.ReadCommunity),
                dbController.CreateParameter("write_community", device.ConnParams.WriteCommunity),
                dbController.CreateParameter("username", device.ConnParams.LoginUserName),
                dbController.CreateParameter("password", Encryptor.Encrypt(device.ConnParams.LoginPassword)),
                dbController.CreateParameter("v3_username", device.ConnParams.SnmpV3UserName),
                dbController.CreateParameter("v3_password", Encryptor.Encrypt(device.ConnParams.SnmpV3Password)),
                dbController.CreateParameter("v3_authentication", device.ConnParams.SnmpV3Authentycation),
                dbController.CreateParameter("v3_authentication_method",
                    (int)device.ConnParams.SnmpV3AuthentycationMethod),
                dbController.CreateParameter("v3_is_encription", device.ConnParams.SnmpV3IsEncryption),
                dbController.CreateParameter("v3_encription_type", (int)device.ConnParams.SnmpV3EncryptionType),
                dbController.CreateParameter("command_center_password", Encryptor.Encrypt(device.ConnParams.CommandCenterPassword == null ? String.Empty : device.ConnParams.CommandCenterPassword)),
                dbController.CreateParameter("v3_context_name", device.ConnParams.SnmpV3ContextName)
            };
        }
    }
}
