using OBROVIK.AccessDevice.CertificateController;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates
{
    /// <summary>
    /// Reads the device and root certificates of a device through the certificate controller
    /// and, after that read, the protocols the device lets certificates be assigned to. The
    /// controller's CertificateControllerException is passed on to the caller.
    /// </summary>
    public class CertificatesExtractor : IDevicePropertiesExtractor<IEnumerable<DeviceCertificate>>
    {
        private readonly CertificateController controller;

        public CertificatesExtractor(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            controller = new CertificateController(new CommunicationSettings(deviceId, adaptorParams));
        }

        /// <summary>
        /// Each installation area is one certificate, numbered by its area (DEVICE_1, ROOT_1, ...).
        /// </summary>
        public IEnumerable<DeviceCertificate> ExtractProperties(bool? pollingJobOperation = null)
        {
            return controller.GetImportedCertificates().Select(c => new DeviceCertificate
            {
                CertificateNumber = c.Type == CertificateType.Root ? c.RootInstallationArea.ToString() : c.DeviceInstallationArea.ToString(),
                Thumbprint = c.Certificate?.Thumbprint,
                Status = c.Status,
                AssignedProtocols = c.AssignedProtocols,
                Subject = c.Subject,
                Expiration = c.Expiration,
                CertificateContent = c.Content
            }).ToList();
        }

        /// <summary>
        /// The constraints the last ExtractProperties found.
        /// </summary>
        public AvailableProtocolsConstraints GetConstraints()
        {
            return new AvailableProtocolsConstraints
            {
                SupportThinprint = controller.IsUG_33_Activated,
                SupportDSM = controller.DSMScanSupported,
                SupportEscl = controller.EsclOverSslSupported,
                SupportWifi = controller.WifiSupported
            };
        }
    }
}
