using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.SCEPCertificates;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Data-access contract for the certificate tables: the certificate store, its device mapping
    /// and the one-time challenge passwords.
    /// </summary>
    public interface IScepDataAccess
    {
        #region Unenroll API
        /// <summary>
        /// Unenrolls all certificates from SCEP and drop SCEP configuration from obrovikDB.
        /// </summary>
        /// <returns>
        /// SCEPUnenrollCounters
        /// </returns>
        SCEPUnenrollCounters UnenrollAllCertificates();

        /// <summary>
        /// Unenrolls all certificates from SCEP and drop SCEP configuration from obrovikDB.
        /// </summary>
        /// <returns>Counter of dropped SCEP configuration entries in obrovikDB</returns>
        int UnenrollAllCertificatesAndDropScepConf();

        /// <summary>
        /// Unenrolls all certificates used on a device with the specified device Id.
        /// </summary>
        /// <param name="deviceId">The device id which is assosiated with the certificates that are being unenrolled</param>
        /// <returns></returns>
        IReadOnlyCollection<string> UnenrollCertificatesUsedOnDevice(string deviceId);

        /// <summary>
        /// Clears DeviceCertificate table and removes certificates slot assignment.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>
        /// Count of rows affected
        /// </returns>
        int CleanCertificatesUsedOnDevice(string deviceId);
        #endregion

        #region Import API
        /// <summary>
        /// Inserts a ready certificate into SCEPCertificates table.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <returns>
        /// True if inserted false if no value inserted
        /// </returns>
        bool InsertCertificate(SCEPCertificate certificate);

        /// <summary>
        /// Selects the specific certificate from SCEPCertificates table.
        /// </summary>
        /// <param name="thumbprint">The thumbprint.</param>
        /// <returns>Found certificate.</returns>
        SCEPCertificate SelectCertificate(string thumbprint);
        #endregion

        #region Enroll API
        /// <summary>
        /// Enroll slot certificates for all devices.
        /// </summary>
        /// <returns>
        /// Certificates counters.
        /// </returns>
        SCEPCheckEnrollCounters CheckAndEnrollAllDevices();

        /// <summary>
        /// Enroll slot certificates for the specified devices.
        /// </summary>
        /// <param name="deviceIds">The device identifiers.</param>
        /// <returns>
        /// Certificates counters.
        /// </returns>
        SCEPCheckEnrollCounters CheckAndEnrollDevices(string[] deviceIds);
        #endregion

        #region GetCounters API
        /// <summary>
        /// Gets counts of active, inactive and expired certificates including total number of certificates installed on obrovikDB instance.
        /// </summary>
        /// <returns>
        /// SCEPCertificatesCount foe every SCEPStatus.
        /// </returns>
        SCEPCounters GetCertificateCounters();

        /// <summary>
        /// Gets counts of active, inactive and expired certificates including total number of certificates installed on obrovikDB instance for specified devices.
        /// </summary>
        /// <param name="deviceIds">A collection of device ids.</param>
        /// <returns>
        /// SCEPCertificatesCount foe every SCEPStatus.
        /// </returns>
        SCEPCounters GetCertificateCounters(string[] deviceIds);
        #endregion

        /// <summary>
        /// Clean SCEPCertificatesDevice and then clean SCEPCertificates.
        /// </summary>
        /// <returns>
        /// Counter of deleted certificates.
        /// </returns>
        int CleanExpiredCertificates();

        /// <summary>
        /// Determines whether any deviceIds contains in SCEPCertificateDevice.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>
        ///   <c>true</c> if any has; otherwise, <c>false</c>.
        /// </returns>
        bool IsAnyDeviceEnrolled(string[] deviceIds);

        #region Renew API
        /// <summary>
        /// Selects certificates enrolled on the device.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>
        /// Collection of certificates.
        /// </returns>
        List<SCEPCertificate> SelectDeviceEnrolledCertificates(string deviceId);

        /// <summary>
        /// Selects the device enrolled certificate.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="thumbprint">The thumbprint.</param>
        /// <returns>
        /// The certificate.
        /// </returns>
        SCEPCertificate SelectDeviceEnrolledCertificate(string deviceId, string thumbprint);

        /// <summary>
        /// Updates SCEPCertificateDevice with information about new thumbprint.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="thumbprint">The old certificate thumbprint.</param>
        /// <param name="renewed">The habitual thumbprint.</param>
        void Renew(string deviceId, string thumbprint, SCEPCertificate renewed);
        #endregion

        #region EstAPI
        /// <summary>
        /// Returns all devices that have the specified certificate on storage.
        /// </summary>
        /// <param name="thumbprint">The thumbprint.</param>
        /// <returns>
        /// Collection with device ids.
        /// </returns>
        IEnumerable<string> GetEnrolledDevices(string thumbprint);

        /// <summary>
        /// Gets certificates enrolled on the specified device and signed by CA.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="caThumbprint">The ca thumbprint.</param>
        /// <returns>
        /// Collection of certificates.
        /// </returns>
        IEnumerable<AssignedScepCertificate> GetEnrolledCertificates(string deviceId, string caThumbprint = null);

        /// <summary>
        /// Gets all devices and certificates enrolled on the respective device signed by the given CA.
        /// </summary>
        /// <param name="caThumbprint">The thumbprint of the CA thumbprint certificate.</param>
        /// <returns></returns>
        IDictionary<string, List<string>> GetAllEnrolled(string caThumbprint);
        #endregion

        #region Challenge Password Management
        /// <summary>
        /// Saves the challenge passwords sent by the client.
        /// </summary>
        /// <param name="passes">The passes which is a collection of plain text passwords.</param>
        string SaveChallengePasswords(IEnumerable<string> passes);

        /// <summary>
        /// Selects single password without its deletion. EST AA
        /// deletes this records by itself.
        /// </summary>
        /// <param name="collectionId">The collection identifier.</param>
        /// <returns></returns>
        string PopEncrChallengePass(string collectionId);

        /// <summary>
        /// Gets the challenge pass collection.
        /// </summary>
        /// <param name="collectionId">The collection identifier.</param>
        /// <returns></returns>
        IEnumerable<string> GetChallengePassCollection(string collectionId);
        #endregion

        /// <summary>
        /// Determines whether the device exists and gets attributes which are used while csr generation.
        /// Only SCEP protocol can be enrolled to these devices.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns></returns>
        DeviceCsrInfo GetDeviceCsrInfo(string deviceId);

        /// <summary>
        /// Gets the total amount of certificates.
        /// </summary>
        /// <returns>Amount of certificates in SCEPCertificates.</returns>
        int GetTotalAmountOfCertificates();

        /// <summary>
        /// Gets the total amount of active certificates installed on obrovikDB instance.
        /// Active certificate means that the corresponding SCEPCertificate is not expired and
        /// it associates with at least one device.
        /// </summary>
        /// <returns>Amount of active certificates.</returns>
        int GetTotalAmountOfActiveCertificates();

        /// <summary>
        /// Gets detailed information about SCEP certificates for CSV export.
        /// </summary>
        /// <returns>List of SCEPCertificatesExport objects.</returns>
        List<SCEPCertificatesExport> GetSCEPCertificatesForExport();
    }
}
