/*
 * Stores and queries SCEP certificates, device enrolments, expiry cleanup, counters, renewals and
 * challenge-password collections. Every public method opens its own controller from
 * DatabaseFactory using the inherited Settings and ConnectionString, and disposes it when its
 * using block ends. Each method runs SQL text taken from one query provider chosen in the
 * constructor. ScepDbParamsHelper builds the parameters and ScepConverters maps the results to
 * domain objects. Methods that must change several tables as a unit call BeginTransaction and
 * Commit on that one controller; the rest run each statement on its own.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Helpers;
using OBROVIK.DataAccess.Data.Scep.Converters;
using OBROVIK.DataAccess.Data.Scep.Helpers;
using OBROVIK.DataAccess.Data.Scep.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.DomainModel.SCEPCertificates;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace OBROVIK.DataAccess.Data.Scep
{
    public class ScepDataAccess : BaseDataAccess, IScepDataAccess
    {
        /// <summary>
        /// Supplies the SQL text for every operation here. It is created once per instance and
        /// never reassigned, so all calls on the instance share the same database dialect.
        /// </summary>
        private readonly QueryProvider _queryProvider;
        /// <summary>
        /// Static, so every ScepDataAccess instance writes through one logger.
        /// </summary>
        private static readonly ILogger<ScepDataAccess> _logger = Logger.Create<ScepDataAccess>();

        public ScepDataAccess()
        {
            // The factory gets the three provider types as type arguments and picks one based on
            // Settings.
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Returns two numbers: the enrolled-device count read before the unenroll, and the rows
        /// the unenroll statement affected. The two statements run without a transaction.
        /// </summary>
        public SCEPUnenrollCounters UnenrollAllCertificates()
        {
            _logger.LogDebug("UnenrollCertificates(): Received request to unenroll all certificates");

            int enrolledDevicesSumCount;
            int deletedCertificatesCount;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Read before the unenroll statement runs, so EnrolledDevices reflects the state
                // before anything is removed.
                enrolledDevicesSumCount = dbController.Select(_queryProvider.SelectEnrolledDevicesCount, ScepConverters.CountFrom);
                // ExecuteNonQuery returns the affected row count, which is reported as
                // DeletedCertificates.
                deletedCertificatesCount = dbController.ExecuteNonQuery(_queryProvider.UnenrollAllCertificates);
                _logger.LogDebug($"UnenrollCertificates(): Unenrolled {deletedCertificatesCount} certificates");
            }

            return new SCEPUnenrollCounters() { EnrolledDevices = enrolledDevicesSumCount, DeletedCertificates = deletedCertificatesCount };
        }

        /// <summary>
        /// Clears the SCEP configuration and unenrolls all certificates inside one transaction.
        /// Only the unenrolled count is returned; the configuration statement's row count is
        /// discarded.
        /// </summary>
        public int UnenrollAllCertificatesAndDropScepConf()
        {
            _logger.LogDebug("UnenrollCertificates(): Received request to unenroll all certificates");

            var deletedCertificatesCount = 0;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Both statements run inside one transaction and are committed together by the
                // Commit at the end of the block.
                dbController.BeginTransaction();
                IDbDataParameterForList dataParameters;

                // The helper takes the configuration-cleaning query and returns a bundle of query
                // text plus parameter array. The bundle's Query is executed rather than the
                // provider's text, since the helper produces the final statement.
                dataParameters = ScepDbParamsHelper.CreateScepConfigurationParams(dbController, _queryProvider.CleanScepConfiguration);
                dbController.ExecuteNonQuery(dataParameters.Query, dataParameters.ParametersArray);

                deletedCertificatesCount = dbController.ExecuteNonQuery(_queryProvider.UnenrollAllCertificates);
                _logger.LogDebug($"UnenrollCertificates(): Unenrolled {deletedCertificatesCount} certificates");

                dbController.Commit();
            }

            return deletedCertificatesCount;
        }

        /// <summary>
        /// Returns the slots that were enrolled on the device before the unenroll. The device id is
        /// hashed before it reaches the log.
        /// </summary>
        public IReadOnlyCollection<string> UnenrollCertificatesUsedOnDevice(string deviceId)
        {
            _logger.LogDebug("UnenrollCertificatesUsedOnDevice(): Received request to unenroll certificates used on device " + Utility.Common.Security.LogProtector.Hash(deviceId));

            IReadOnlyCollection<string> affectedSlots = new List<string>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                // One parameter set is reused for both the slot select and the unenroll, so both
                // target the same device.
                var parameters = ScepDbParamsHelper.CreateDeviceIdParams(dbController, deviceId);
                // Runs before the unenroll in the same transaction, so it captures the slots that
                // the unenroll then removes.
                affectedSlots = dbController.Select(_queryProvider.SelectEnrolledSlots, parameters, ScepConverters.SlotsFrom);
                int count = dbController.ExecuteNonQuery(_queryProvider.UnenrollCertificatesUsedOnDevice, parameters);
                dbController.Commit();
                _logger.LogDebug($"UnenrollCertificatesUsedOnDevice(): Unenrolled {count} certificates");
            }

            return affectedSlots;
        }

        /// <summary>
        /// Deletes the device's certificates selected by the expiry query and returns the number of
        /// rows removed. The helper builds a parameter set with the device id and a UTC date-time.
        /// </summary>
        public int CleanCertificatesUsedOnDevice(string deviceId)
        {
            _logger.LogDebug("CleanCertificatesUsedOnDevice(): Received request to remove expired certificates used on device " + Utility.Common.Security.LogProtector.Hash(deviceId));

            int affectedRecords = 0;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateDeviceDatetimeUTCParams(dbController, deviceId);
                affectedRecords = dbController.ExecuteNonQuery(_queryProvider.DeleteExpiredCertificatesUsedOnDevice, parameters);
                _logger.LogDebug($"CleanCertificatesUsedOnDevice(): Removed {affectedRecords} certificates");
            }

            return affectedRecords;
        }

        /// <summary>
        /// Same cleanup as the per-device method but across all devices, so only the date-time
        /// parameter is bound.
        /// </summary>
        public int CleanExpiredCertificates()
        {
            _logger.LogDebug("CleanCertificatesUsedOnDevice(): Received request to remove expired certificates from DB");

            int affectedRecords = 0;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameter = ScepDbParamsHelper.CreateDateTimeUTCParams(dbController);
                affectedRecords = dbController.ExecuteNonQuery(_queryProvider.DeleteExpiredCertificates, parameter);
                _logger.LogDebug($"CleanCertificatesUsedOnDevice(): Removed {affectedRecords} certificates");
            }

            return affectedRecords;
        }

        /// <summary>
        /// Returns true only when the insert affects at least one row. It returns false when a
        /// certificate with the same thumbprint already exists, or when the insert fails with a
        /// SqlException whose message mentions PRIMARY KEY.
        /// </summary>
        public bool InsertCertificate(SCEPCertificate certificate)
        {
            bool result = false;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Uses the private overload so the existence check runs on the same controller as
                // the insert.
                var existingCertificate = SelectCertificate(dbController, certificate.Thumbprint);

                if (existingCertificate != null)
                {
                    // Returning here leaves the using block, so the controller is disposed without
                    // any insert.
                    return result;
                }

                var parameters = ScepDbParamsHelper.CreateInsertCertificateParams(dbController, certificate);

                try
                {
                    // The existence check and the insert are separate statements. A row with the
                    // same key that appears between them surfaces as the primary-key exception
                    // caught below, which also yields false.
                    result = dbController.ExecuteNonQuery(_queryProvider.InsertCertificate, parameters) > 0;
                }
                catch (SqlException ex) when (ex.Message.Contains("PRIMARY KEY"))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Inside one transaction, reads the slots due for enrolment, counts the certificates to
        /// enrol, then performs the enrolment and commits. Both the slot list and the count are
        /// returned.
        /// </summary>
        public SCEPCheckEnrollCounters CheckAndEnrollAllDevices()
        {
            List<CertificateSlot> slotsToBeEnrolled = new List<CertificateSlot>();
            int enrolledCertificatesCount = 0;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();

                slotsToBeEnrolled = dbController.Select(_queryProvider.SelectSlotsToBeEnrolled, ScepConverters.SlotsToBeEnrolledFrom);

                // This single date-time parameter set is shared by the count and the enroll
                // statements, so both use the same moment.
                var dataParameters = ScepDbParamsHelper.CreateDateTimeUTCParams(dbController);
                enrolledCertificatesCount = dbController.Select(_queryProvider.GetAmountOfCertificatesForEnroll, dataParameters, ScepConverters.CountFrom);

                dbController.ExecuteNonQuery(_queryProvider.EnrollAllDevices, dataParameters);
                dbController.Commit();
            }

            var result = new SCEPCheckEnrollCounters()
            {
                SlotsToBeEnrolled = slotsToBeEnrolled,
                EnrolledCertificates = enrolledCertificatesCount
            };

            return result;
        }

        /// <summary>
        /// Does the same as CheckAndEnrollAllDevices but only for the given device ids. The
        /// list-dependent query text means each step builds its own query/parameter bundle.
        /// </summary>
        public SCEPCheckEnrollCounters CheckAndEnrollDevices(string[] deviceIds)
        {
            List<CertificateSlot> slotsToBeEnrolled = new List<CertificateSlot>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();

                // Builds a query/parameter pair for the id list, bound to the @deviceIds
                // placeholder in the select.
                var query = ScepDbParamsHelper.CreateListParams(dbController, deviceIds, "@deviceIds", _queryProvider.SelectDevicesSlotsToBeEnrolled);
                slotsToBeEnrolled = dbController.Select(query.Query, query.ParametersArray, ScepConverters.SlotsToBeEnrolledFrom);

                // A separate bundle is created for the count query, because each bundle carries
                // the query text it was built from.
                var queryEnrolledCertificatesCount = ScepDbParamsHelper.CreateEnrollDevicesParams(dbController, deviceIds, _queryProvider.GetAmountOfCertificatesForEnrollOnDevices);
                var enrolledCertificatesCount = dbController.Select(queryEnrolledCertificatesCount.Query, queryEnrolledCertificatesCount.ParametersArray, ScepConverters.CountFrom);

                // Built again for the enroll statement; it cannot reuse the count bundle, whose
                // Query holds the count SQL.
                var queries = ScepDbParamsHelper.CreateEnrollDevicesParams(dbController, deviceIds, _queryProvider.EnrollDevices);
                dbController.ExecuteNonQuery(queries.Query, queries.ParametersArray);
                dbController.Commit();
                var result = new SCEPCheckEnrollCounters()
                {
                    SlotsToBeEnrolled = slotsToBeEnrolled,
                    EnrolledCertificates = enrolledCertificatesCount
                };
                // Returning inside the using block happens after Commit; the controller is
                // disposed as the method exits.
                return result;
            }
        }

        /// <summary>
        /// Counters across all certificates, computed by the query against the current UTC
        /// date-time parameter.
        /// </summary>
        public SCEPCounters GetCertificateCounters()
        {
            SCEPCounters result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dateTimeParameters = ScepDbParamsHelper.CreateDateTimeUTCParams(dbController);
                result = dbController.Select(_queryProvider.SelectCertificateCounters, dateTimeParameters, ScepConverters.CertificateCountersFrom);
            }

            return result;
        }

        /// <summary>
        /// Takes one of two paths depending on BaseUnlimitedHelper's check of the database name and
        /// the id count. If the check allows it, each id is bound as a query parameter. Otherwise
        /// DataAccessUnlimitedHelper generates the query from the ids, and only the date-time
        /// parameter is bound.
        /// </summary>
        public SCEPCounters GetCertificateCounters(string[] deviceIds)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Length, 1))
                {
                    var dataParameters = ScepDbParamsHelper.GetCertificateCountersParams(dbController, deviceIds, _queryProvider.SelectScepCountersForDevices);
                    return dbController.Select(dataParameters.Query, dataParameters.ParametersArray, ScepConverters.CertificateCountersFrom);
                }

                // Wraps each id in an object with a DeviceId property, which is the input shape
                // the query helper receives.
                var parameters = deviceIds.Select(x => new { DeviceId = x });
                var dateTimeParameters = ScepDbParamsHelper.CreateDateTimeUTCParams(dbController);

                var unlimited = new DataAccessUnlimitedHelper(dbController);
                // Builds the counters query for all the ids at the @deviceIds placeholder without
                // a parameter per id.
                var query = unlimited.GetSelectUnlimitedQuery(parameters, _queryProvider.SelectScepCountersForDevices, "@deviceIds");

                return dbController.Select(query, dateTimeParameters, ScepConverters.CertificateCountersFrom);
            }
        }

        /// <summary>
        /// Counts the certificates used on the given devices and reports whether that count is
        /// above zero. It uses the same parameter-limit split as GetCertificateCounters, and no
        /// date-time parameter is involved.
        /// </summary>
        public bool IsAnyDeviceEnrolled(string[] deviceIds)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Length, 1))
                {
                    var dataParameters = ScepDbParamsHelper.CreateListParams(dbController, deviceIds, "@deviceIds", _queryProvider.ScepCertificatesNumberUsedOnDevices);
                    // The scalar must come back boxed as int, because unboxing with (int) throws
                    // for null or any other numeric type.
                    return (int)dbController.ExecuteScalar(dataParameters.Query, dataParameters.ParametersArray) > 0;
                }
                else
                {
                    var parameters = deviceIds.Select(x => new { DeviceId = x });

                    var unlimited = new DataAccessUnlimitedHelper(dbController);
                    var query = unlimited.GetSelectUnlimitedQuery(parameters, _queryProvider.ScepCertificatesNumberUsedOnDevices, "@deviceIds");

                    return (int)dbController.ExecuteScalar(query) > 0;
                }
            }
        }

        /// <summary>
        /// Runs on a controller the caller owns, so it shares that caller's connection.
        /// InsertCertificate treats a null result as meaning no certificate with that thumbprint
        /// exists.
        /// </summary>
        private SCEPCertificate SelectCertificate(IDbController dbController, string thumbprint)
        {
            var parameters = ScepDbParamsHelper.CreateSelectCertificateParams(dbController, thumbprint);
            return dbController.Select(_queryProvider.SelectCertificate, parameters, ScepConverters.CertificateFrom);
        }

        /// <summary>
        /// Returns whatever list CertificateListFrom builds for the device's enrolled certificates.
        /// </summary>
        public List<SCEPCertificate> SelectDeviceEnrolledCertificates(string deviceId)
        {
            List<SCEPCertificate> certificates = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateDeviceIdParams(dbController, deviceId);
                certificates = dbController.Select(_queryProvider.SelectDeviceEnrolledCertificates, parameters, ScepConverters.CertificateListFrom);
            }

            return certificates;
        }

        /// <summary>
        /// Looks up a single enrolled certificate by device id and thumbprint together, using the
        /// two-value overload of the select-certificate parameter helper.
        /// </summary>
        public SCEPCertificate SelectDeviceEnrolledCertificate(string deviceId, string thumbprint)
        {
            SCEPCertificate certificate = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateSelectCertificateParams(dbController, deviceId, thumbprint);
                certificate = dbController.Select(_queryProvider.SelectDeviceEnrolledCertificate, parameters, ScepConverters.CertificateFrom);
            }

            return certificate;
        }

        /// <summary>
        /// Inside one transaction, inserts the renewed certificate and then switches the device's
        /// mapping from the old thumbprint to renewed.Thumbprint. Unlike InsertCertificate, there
        /// is no existence check and no primary-key catch, so a duplicate thumbprint raises an
        /// exception before Commit.
        /// </summary>
        public void Renew(string deviceId, string thumbprint, SCEPCertificate renewed)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();

                var insertParams = ScepDbParamsHelper.CreateInsertCertificateParams(dbController, renewed);
                dbController.ExecuteNonQuery(_queryProvider.InsertCertificate, insertParams);

                // The mapping update receives both the old thumbprint and the new one taken from
                // the renewed certificate.
                var updateParams = ScepDbParamsHelper.CreateUpdateMappingParams(dbController, deviceId, thumbprint, renewed.Thumbprint);
                dbController.ExecuteNonQuery(_queryProvider.UpdateMapping, updateParams);

                dbController.Commit();
            }
        }

        /// <summary>
        /// Returns the devices that EnrolledDevicesFrom reads for the given certificate thumbprint.
        /// </summary>
        public IEnumerable<string> GetEnrolledDevices(string thumbprint)
        {
            IEnumerable<string> enrolledDevices;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateSelectCertificateParams(dbController, thumbprint);
                enrolledDevices = dbController.Select(_queryProvider.SelectEnrolledDevices, parameters, ScepConverters.EnrolledDevicesFrom);
            }

            return enrolledDevices;
        }

        /// <summary>
        /// caThumbprint defaults to null and is passed unchanged to the parameter helper together
        /// with the device id.
        /// </summary>
        public IEnumerable<AssignedScepCertificate> GetEnrolledCertificates(string deviceId, string caThumbprint = null)
        {
            IEnumerable<AssignedScepCertificate> enrolledDevices;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateSelectCertificateParams(dbController, deviceId, caThumbprint);
                enrolledDevices = dbController.Select(_queryProvider.SelectEnrolledCertificates, parameters, ScepConverters.EnrolledCertificatesFrom);
            }

            return enrolledDevices;
        }

        /// <summary>
        /// Returns the dictionary built by AllEnrolledFrom from all enrolment rows selected for the
        /// given CA thumbprint.
        /// </summary>
        public IDictionary<string, List<string>> GetAllEnrolled(string caThumbprint)
        {
            IDictionary<string, List<string>> enrollments;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateSelectCertificateParams(dbController, caThumbprint);
                enrollments = dbController.Select(_queryProvider.GetAllEnrolled, parameters, ScepConverters.AllEnrolledFrom);
            }

            return enrollments;
        }

        /// <summary>
        /// Public counterpart of the private overload: same query and converter, but on a
        /// controller it opens and disposes itself.
        /// </summary>
        public SCEPCertificate SelectCertificate(string thumbprint)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateSelectCertificateParams(dbController, thumbprint);
                return dbController.Select(_queryProvider.SelectCertificate, parameters, ScepConverters.CertificateFrom);
            }
        }

        /// <summary>
        /// Inserts each password as its own row under one collection id and returns that id. The id
        /// is the first 8 characters of a new GUID string, for example "3f2504e0-..." gives
        /// "3f2504e0", which is only 32 bits. There is no transaction, so a failure partway through
        /// leaves the earlier rows stored. An empty sequence returns an id that has no rows.
        /// </summary>
        public string SaveChallengePasswords(IEnumerable<string> passes)
        {
            string collectionId = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                collectionId = Guid.NewGuid().ToString().Substring(0, 8);

                foreach (var pass in passes)
                {
                    var dataParameters = ScepDbParamsHelper.CreateInsertChallengePassParams(dbController, pass, collectionId);
                    dbController.ExecuteNonQuery(_queryProvider.InsertChallengePasswords, dataParameters);
                }
            }

            return collectionId;
        }

        /// <summary>
        /// Executes the pop statement for the collection, then reads the password back through
        /// ChallengePassFrom from the parameter set rather than from a result set. The statement
        /// therefore delivers its value through parameters.
        /// </summary>
        public string PopEncrChallengePass(string collectionId)
        {
            string challengePass;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dataParameters = ScepDbParamsHelper.CreateChallengePassIdParams(dbController, collectionId);

                dbController.ExecuteNonQuery(_queryProvider.PopSingleChallEncrPass, dataParameters);
                challengePass = ScepConverters.ChallengePassFrom(dataParameters);
            }

            return challengePass;
        }

        /// <summary>
        /// Returns the CSR details that DeviceCsrInfoFrom maps for one device.
        /// </summary>
        public DeviceCsrInfo GetDeviceCsrInfo(string deviceId)
        {
            DeviceCsrInfo singleDeviceCsrInfo;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateDeviceIdParams(dbController, deviceId);
                singleDeviceCsrInfo = dbController.Select(_queryProvider.SelectDeviceCsrInfo, parameters, ScepConverters.DeviceCsrInfoFrom);
            }

            return singleDeviceCsrInfo;
        }

        /// <summary>
        /// Reads every password in the collection without removing any, unlike
        /// PopEncrChallengePass.
        /// </summary>
        public IEnumerable<string> GetChallengePassCollection(string collectionId)
        {
            IEnumerable<string> passes;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ScepDbParamsHelper.CreateChallengePassIdParams(dbController, collectionId);
                passes = dbController.Select(_queryProvider.SelectChallPassCollection, parameters, ScepConverters.ChallengePassCollectionFrom);
            }

            return passes;
        }

        /// <summary>
        /// Single count from the total-certificates query, read through CountFrom.
        /// </summary>
        public int GetTotalAmountOfCertificates()
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = dbController.Select(_queryProvider.GetTotalAmountOfCertificates, ScepConverters.CountFrom);
            }

            return result;
        }

        /// <summary>
        /// Same as the total count, but runs the active-certificates query instead.
        /// </summary>
        public int GetTotalAmountOfActiveCertificates()
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = dbController.Select(_queryProvider.GetTotalAmountOfActiveCertificates, ScepConverters.CountFrom);
            }

            return result;
        }

        /// <summary>
        /// Export rows are selected against the current UTC date-time parameter and mapped by
        /// CertificateListExportFrom.
        /// </summary>
        public List<SCEPCertificatesExport> GetSCEPCertificatesForExport()
        {
            List<SCEPCertificatesExport> result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dateTimeParameters = ScepDbParamsHelper.CreateDateTimeUTCParams(dbController);
                result = dbController.Select(_queryProvider.GetCertificatesToExport, dateTimeParameters, ScepConverters.CertificateListExportFrom);
            }
            return result;
        }
    }
}
