/*
 * Declares, as abstract string properties, the query texts for the SCEP data layer, covering
 * enrolled devices and slots, certificates, challenge passwords and certificate totals. The class
 * holds no state and runs nothing. A concrete subclass for each database engine overrides every
 * property with its own statement text, and callers read the property they need and execute that
 * text themselves. Because every member is abstract, a non-abstract subclass that leaves one out
 * does not compile, so adding a member here obliges every dialect subclass to supply it.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Scep.Query
{
    /// <summary>
    /// Each dialect provider must override every query property; the statements are shared and only
    /// the challenge-password pop differs between the engines.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectEnrolledDevicesCount { get; }

        public abstract string UnenrollAllCertificates { get; }

        public abstract string CleanScepConfiguration { get; }

        public abstract string SelectEnrolledSlots { get; }

        public abstract string UnenrollCertificatesUsedOnDevice { get; }

        public abstract string DeleteExpiredCertificatesUsedOnDevice { get; }

        public abstract string DeleteExpiredCertificates { get; }

        public abstract string InsertCertificate { get; }

        public abstract string SelectSlotsToBeEnrolled { get; }

        public abstract string GetAmountOfCertificatesForEnroll { get; }

        public abstract string EnrollAllDevices { get; }

        public abstract string SelectDevicesSlotsToBeEnrolled { get; }

        public abstract string GetAmountOfCertificatesForEnrollOnDevices { get; }

        public abstract string EnrollDevices { get; }

        public abstract string SelectCertificateCounters { get; }

        public abstract string SelectScepCountersForDevices { get; }

        public abstract string ScepCertificatesNumberUsedOnDevices { get; }

        public abstract string SelectCertificate { get; }

        public abstract string SelectDeviceEnrolledCertificates { get; }

        public abstract string SelectDeviceEnrolledCertificate { get; }

        public abstract string UpdateMapping { get; }

        public abstract string SelectEnrolledDevices { get; }

        public abstract string SelectEnrolledCertificates { get; }

        public abstract string GetAllEnrolled { get; }

        public abstract string InsertChallengePasswords { get; }

        public abstract string PopSingleChallEncrPass { get; }

        public abstract string SelectDeviceCsrInfo { get; }

        public abstract string SelectChallPassCollection { get; }

        public abstract string GetTotalAmountOfCertificates { get; }

        public abstract string GetTotalAmountOfActiveCertificates { get; }

        public abstract string GetCertificatesToExport { get; }
    }
}
