/*
 * Builds the per-protocol connection settings (TCP, FTP, SNMP, login, SOAP) that
 * FirmwareUpgradeModel.AdaptorParams assembles for one device. Most builders just copy fields from
 * the model's CommunicationParams, so DiscoveryParams must be non-null before any of them runs.
 * GetSoapParams is different: it opens a device controller for the model's name and address and
 * reads live properties (serial number, MAC, NIC firmware, feature versions), so it performs
 * device I/O and can throw. The SNMP hash and security level are derived from the AuthMode and
 * Privacy strings by separate checks.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;
using OBROVIK.Utility.Ioc;
using System;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    internal class FirmwareUpgradeModelHelper
    {
        /// <summary>
        /// Resolved from the IoC container only when Log is first used, which here is only the
        /// debug line in isIB5xInstalled.
        /// </summary>
        private readonly Lazy<ILogger<FirmwareUpgradeModelHelper>> lazyLogger = IoC.Instance().GetLazy<ILogger<FirmwareUpgradeModelHelper>>();
        public ILogger<FirmwareUpgradeModelHelper> Log => lazyLogger.Value;

        /// <summary>
        /// CommunicationTimeout is passed through unscaled here, unlike the SNMP timeout.
        /// </summary>
        public TcpParams GetTcpParams(string ip, FirmwareUpgradeModel.CommunicationParams discoveryParams)
        {
            return new TcpParams(ip)
            {
                Timeout = discoveryParams.CommunicationTimeout,
                Port = discoveryParams.TcpIpPort
            };
        }

        /// <summary>
        /// The FTP login name is fixed to "admin"; only the password comes from the model, taken
        /// from CommandCenterPassword.
        /// </summary>
        public FtpParams GetFtpParams(string ip, FirmwareUpgradeModel.CommunicationParams discoveryParams)
        {
            return new FtpParams(ip)
            {
                Pass = discoveryParams.CommandCenterPassword,
                Timeout = discoveryParams.CommunicationTimeout,
                User = "admin"
            };
        }

        public SoapParams GetSoapParams(FirmwareUpgradeModel model)
        {
            // The controller is created with bare AdaptorParams holding only the IP, so these
            // property reads use whatever defaults that object carries.
            var deviceController = DeviceController.DeviceController.GetController(model.ModelName, new AdaptorParams(model.IpAddress));
            
            // A null result leaves the serial number as an empty string rather than failing.
            var reqSerial = (RequestResult)deviceController.GetProperty((int)UUID.PRODUCT_SERIAL_NUMBER);
            var serialNumber = string.Empty;

            if (reqSerial != null)
                serialNumber = reqSerial.StringValue;


            string mac;
            // Devices that cannot report a MAC get the literal "Not support" instead of throwing
            // out of this method.
            try
            {
                RequestResult reqMac = (RequestResult)deviceController.GetProperty((int)UUID.HW_DEVICE_RO_MAC_ADDRESS);
                mac = reqMac.StringValue;
            }
            catch (Exception)
            {
                mac = "Not support";
            }
                           
            try
            {
                RequestResult reqModelName = (RequestResult)deviceController.GetProperty((int)UUID.PRODUCT_SHORT_NAME);
                string modelName = reqModelName.StringValue;
            }
            catch (Exception)
            {

            }

            // Generation is decided by model name alone; only the exact string "WC3" sets the WC3
            // flag.
            var isWc3 = DeviceController.DeviceController.GetDeviceGeneration(model.ModelName).Equals("WC3");

            // The port follows UseSsl: 9091 with SSL, 9090 without.
            var adaptorParams = new SoapParams(
                model.IpAddress,
                isWc3,
                model.DiscoveryParams.UseSsl,
                (model.DiscoveryParams.UseSsl ? 9091 : 9090),
                300000,
                model.DiscoveryParams.DeviceLogin,
                model.DiscoveryParams.DevicePass,
                serialNumber,
                mac,
                true);

            // This read is outside any try block, so a failing call here propagates out of
            // GetSoapParams and so out of the AdaptorParams getter.
            var reqIB5xInstalled = (RequestResult)deviceController.GetProperty((int)UUID.SUPPORT_DEVICE_RO_NIC_FIRMWARE_VERSION);
            adaptorParams.IsIB5xInstalled = isIB5xInstalled(model.ModelName, reqIB5xInstalled.StringValue);

            // Feature versions are read only when the SOAP params report SOAP in use.
            if (adaptorParams.IsUseSoap)
            {
                // Each of the eight consecutive property ids maps to one feature; the first vector
                // element is taken as that feature's version, and a null or empty vector skips
                // SetRequestVersion for it.
                RequestResult reqVector = (RequestResult)deviceController.GetProperty(2108152);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_1000_Actuator, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108153);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_200_EtcIO, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108154);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_003_Scanner, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108155);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_013_Printer, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108156);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_011_Usb, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108157);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_001_Administration_1, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108158);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_001_Administration_2, (string)reqVector.VectorValue[0]);

                reqVector = (RequestResult)deviceController.GetProperty(2108159);
                if (reqVector.VectorValue != null && reqVector.VectorValue.Count > 0)
                    adaptorParams.SetRequestVersion(SoapParams.FeatureList.CAP_100_Network, (string)reqVector.VectorValue[0]);
            }

            return adaptorParams;
        }

        /// <summary>
        /// AuthMode drives two things. The hash is MD5 only for "False", "0" or "MD5", otherwise SHA. The
        /// security level is chosen separately from the "MD5" or "SHA1" strings.
        /// </summary>
        public SnmpParams GetSnmpParams(FirmwareUpgradeModel model)
        {
            var adaptorParams = new SnmpParams(model.IpAddress)
            {
                Encryption = model.DiscoveryParams.Privacy == "AES" ? PrivProtocol.PrivAES : PrivProtocol.PrivDES,
                Hash = (model.DiscoveryParams.AuthMode == "False" || model.DiscoveryParams.AuthMode == "0" || model.DiscoveryParams.AuthMode == "MD5") ? AuthProtocol.AuthMD5 : AuthProtocol.AuthSHA,
                Level = GetSecurityLevel(model.DiscoveryParams.AuthMode, model.DiscoveryParams.Privacy),
                Protocol = model.DiscoveryParams.UserSnmpv3 ? ProtocolVersion.Snmpv3 : ProtocolVersion.Snmpv1,
                Password = model.DiscoveryParams.Password,
                User = model.DiscoveryParams.UserName,
                ReadCommunity = model.DiscoveryParams.ReadCommunity,
                WriteCommunity = model.DiscoveryParams.WriteCommunity,
                Retry = model.DiscoveryParams.SnmpRetries,
                Timeout = model.DiscoveryParams.CommunicationTimeout * 1000
            };

            return adaptorParams;
        }

        /// <summary>
        /// The Command Center login name is fixed to "admin", matching the FTP user, and AuthMode
        /// is passed on as the raw string.
        /// </summary>
        public LoginParams GetLoginParams(FirmwareUpgradeModel model)
        {
            return new LoginParams()
            {
                UserAccessLogin = model.DiscoveryParams.DeviceLogin,
                UserAccessPassword = model.DiscoveryParams.DevicePass,

                CommandCenterLogin = "admin",
                CommandCenterPassword = model.DiscoveryParams.CommandCenterPassword,

                AuthenticationMode = model.DiscoveryParams.AuthMode,

                IsUseDeviceUserInformation = true
            };
        }

        private SecLevel GetSecurityLevel(string authMode, string privacy)
        {
            // Only the exact strings "MD5" and "SHA1" count as authentication; "0", "False" or
            // null do not.
            var usesAuth = authMode == "MD5" ||
                           authMode == "SHA1";

            var usesPriv = privacy == "AES" ||
                           privacy == "DES";

            // e.g. ("MD5", "AES") gives AuthPriv and ("SHA1", null) gives AuthNoPriv.
            if (usesAuth && usesPriv)
                return SecLevel.AuthPriv;

            else if (usesAuth)
                return SecLevel.AuthNoPriv;

            // Privacy is ignored without authentication: ("0", "AES") still gives NoAuthNoPriv.
            return SecLevel.NoAuthNoPriv;
        }

        /// <summary>
        /// IB5x 사용 여부
        /// (!) WKT-541(WC3 IB51) 모델은 SOAP을 사용하지 못하므로 반드시 사전 체크 필요
        /// </summary>
        /// <param name="modelName">모델 명</param>
        /// <param name="nicVersion">NIC 펌웨어 버전</param>
        /// <returns></returns>
        private bool isIB5xInstalled(string modelName, string nicVersion)
        {
            // Non-WC3 models are never treated as having an IB5x card, whatever their NIC version
            // says.
            if (!DeviceController.DeviceController.GetDeviceGeneration(modelName).Equals("WC3"))
                return false;

            if (!string.IsNullOrEmpty(nicVersion))
            {
                // A substring match, so e.g. a NIC version "IB-51 2.0" counts, while a null or
                // empty version returns false.
                if (nicVersion.Contains("IB-50") || nicVersion.Contains("IB-51"))
                {
                    // The message reads FALSE because an IB5x card means SOAP cannot be used,
                    // while this method returns true.
                    Log.LogDebug("isSoapSupported: FALSE : Is WC3 and NicFirmware: {0}", nicVersion);
                    return true;
                }
            }

            return false;
        }
    }
}
