using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.IO;

namespace OBROVIK.AccessDevice.CertificateController
{
    /// <summary>
    /// Represents interface for the starter for all certificate APIs
    /// </summary>
    public interface ICertificateController
    {
       
        #region Get imported certs
        /// <summary>
        /// Gets the certificates installed on the device.
        /// </summary>
        List<CertificateWrapper> GetImportedCertificates();
        #endregion
        #region import
        /// <summary>
        /// Import the certificate for the device.
        /// </summary>
        /// <param name="certStream">Stream containing the cert</param>
        /// <param name="password">Password of the certificate</param>
        /// <returns>Operation status</returns>
        OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);
        /// <summary>
        /// Same as the overload above, except that the installation area is handed back through
        /// installationArea instead of being passed in.
        /// </summary>
        OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, out DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);


        /// <summary>
        /// Imports the device certificate and assigns it to the specified protocols
        /// </summary>
        /// <param name="certStream">Stream containing the cert</param>
        /// <param name="password">Password of the certificate</param>
        /// <param name="protocols">Enumerable containg all protocols for the assignment</param>
        /// <returns>Operation status</returns>
        OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, IEnumerable<AssignmentProtocolType> protocols);

        /// <summary>
        /// Imports a root certificate into the given installation area.
        /// </summary>
        OperationStatusInfo ImportRootCertificate(Stream certStream, ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);
        /// <summary>
        /// Root import without a chosen installation area.
        /// </summary>
        OperationStatusInfo ImportRootCertificate(Stream certStream);
        #endregion

        #region Delete cert
        /// <summary>
        /// Deletes the device certificate in the given installation area.
        /// </summary>
        OperationStatusInfo DeleteDeviceCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);
        OperationStatusInfo DeleteRootCertificate(ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea);
        /// <summary>
        /// Deletes the device certificate whose subject matches the given subject.
        /// </summary>
        OperationStatusInfo DeleteDevicCertificate(string subject);
        /// <summary>
        /// Deletes the root certificate whose subject matches the given subject.
        /// </summary>
        OperationStatusInfo DeleteRootCertificate(string subject);

        #endregion

        #region Assign Cert to protocols
        /// <summary>
        /// Assigns the device certificate to the specified protocols, same as in the device UI. 
        /// </summary>
        /// <param name="assignProtocols">Protocols for the assignment per device certificate installation area</param>
        OperationStatusInfo AssignCertificateToProtocols(IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> assignProtocols);
        /// <summary>
        /// Assigns the certificate with the given subject to the listed protocols.
        /// </summary>
        OperationStatusInfo AssignCertificateToProtocols(string subject, IEnumerable<AssignmentProtocolType> protocols);
        #endregion

    }
}
