/*
 * Gives the Firebird provider its SCEP statements by returning constants from Queries. Every
 * property except PopSingleChallEncrPass uses the same constant as the SQL Server provider, so
 * most SQL changes belong in Queries and affect both databases.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Scep.Query
{
    /// <summary>
    /// Firebird text for the SCEP queries, selected when the settings choose Firebird.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string SelectEnrolledDevicesCount => Queries.SelectEnrolledDevicesCount;

        /// <summary>
        /// Only SCEPCertificates rows are deleted here; the mapping rows in SCEPCertificatesDevice
        /// are left in place.
        /// </summary>
        public override string UnenrollAllCertificates => Queries.UnenrollAllCertificates;

        public override string CleanScepConfiguration => Queries.CleanScepConfiguration;

        public override string SelectEnrolledSlots => Queries.SelectEnrolledSlots;

        /// <summary>
        /// After this, DeleteExpiredCertificates also removes the device's certificates, unless
        /// another device still maps them and they have not expired.
        /// </summary>
        public override string UnenrollCertificatesUsedOnDevice => Queries.UnenrollCertificatesUsedOnDevice;

        public override string DeleteExpiredCertificatesUsedOnDevice => Queries.DeleteExpiredCertificatesUsedOnDevice;

        public override string DeleteExpiredCertificates => Queries.DeleteExpiredCertificates;

        public override string InsertCertificate => Queries.InsertCertificate;

        public override string SelectSlotsToBeEnrolled => Queries.SelectSlotsToBeEnrolled;

        public override string GetAmountOfCertificatesForEnroll => Queries.GetAmountOfCertificatesForEnroll;

        /// <summary>
        /// GetAmountOfCertificatesForEnroll can report beforehand how many distinct certificates
        /// this will map, but its count leaves out expired ones.
        /// </summary>
        public override string EnrollAllDevices => Queries.EnrollAllDevices;

        public override string SelectDevicesSlotsToBeEnrolled => Queries.SelectDevicesSlotsToBeEnrolled;

        public override string GetAmountOfCertificatesForEnrollOnDevices => Queries.GetAmountOfCertificatesForEnrollOnDevices;

        public override string EnrollDevices => Queries.EnrollDevices;

        /// <summary>
        /// The property and constant names differ; the single row holds the Active, Inactive,
        /// Expired and Total counts.
        /// </summary>
        public override string SelectCertificateCounters => Queries.SelectScepCounters;

        public override string SelectScepCountersForDevices => Queries.SelectScepCountersForDevices;

        public override string ScepCertificatesNumberUsedOnDevices => Queries.ScepCertificatesNumberUsedOnDevices;

        public override string SelectCertificate => Queries.SelectCertificate;

        public override string SelectDeviceEnrolledCertificates => Queries.SelectDeviceEnrolledCertificates;

        public override string SelectDeviceEnrolledCertificate => Queries.SelectDeviceEnrolledCertificate;

        public override string UpdateMapping => Queries.UpdateMapping;

        public override string SelectEnrolledDevices => Queries.SelectEnrolledDevices;

        public override string SelectEnrolledCertificates => Queries.SelectEnrolledCertificates;

        public override string GetAllEnrolled => Queries.GetAllEnrolled;

        public override string InsertChallengePasswords => Queries.InsertChallengePasswords;

        /// <summary>
        /// Firebird uses its own pop, which returns the removed password as a result row, so the
        /// caller reads it from the reader rather than from an output parameter.
        /// </summary>
        public override string PopSingleChallEncrPass => Queries.PopSingleChallEncrPassFirebird;

        public override string SelectDeviceCsrInfo => Queries.SelectDeviceCsrInfo;

        public override string SelectChallPassCollection => Queries.SelectChallPassCollection;

        public override string GetTotalAmountOfCertificates => Queries.GetTotalAmountOfCertificates;

        public override string GetTotalAmountOfActiveCertificates => Queries.GetTotalAmountOfActiveCertificates;

        public override string GetCertificatesToExport => Queries.GetActiveInactiveCertificates;
    }
}
