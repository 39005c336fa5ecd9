/*
 * Builds the named parameter sets that the SCEP queries bind. Each method takes the active
 * IDbController, so the parameter objects come from whichever database provider is in use. The
 * list-based sets go through the base class's CreateListParams, which also receives the query text
 * and the placeholder the list fills. The sets with a datetime_now_utc value take DateTime.UtcNow
 * at the moment the parameters are built, not when the query later runs.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.SCEPCertificates;
using System;
using System.Data;

namespace OBROVIK.DataAccess.Data.Scep.Helpers
{
    /// <summary>
    /// Builds the parameters of the SCEP queries; the names match the placeholders in Queries.
    /// </summary>
    internal class ScepDbParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Configuration keys under which the SCEP settings are stored.
        /// </summary>
        private static readonly string[] ScepConfigurationKeys = { "scepSettings" };

        internal static IDbDataParameterForList CreateScepConfigurationParams(IDbController dbController, string query)
        {
            return CreateListParams(dbController, ScepConfigurationKeys, "@scepKeys", query);
        }

        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Pairs the device with the current UTC time, so a query can compare stored times against
        /// the same instant for that device.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceDatetimeUTCParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("datetime_now_utc", DateTime.UtcNow)
            };
        }

        internal static IDbDataParameter[] CreateDateTimeUTCParams(IDbController dbController)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("datetime_now_utc", DateTime.UtcNow)
            };
        }

        /// <summary>
        /// The certificate content goes through CreateBlobParameter so it is bound as binary rather
        /// than as an ordinary value. The Password property is bound to password_hash as it stands,
        /// with no hashing done in this method.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCertificateParams(IDbController dbController, SCEPCertificate certificate)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("thumbprint", certificate.Thumbprint),
                dbController.CreateParameter("serial_number", certificate.SerialNumber),
                dbController.CreateParameter("subject", certificate.Subject),
                dbController.CreateParameter("expiration_date", certificate.ExpirationDate),
                dbController.CreateBlobParameter("content", certificate.Content),
                dbController.CreateParameter("password_hash", certificate.Password)
            };
        }

        internal static IDbDataParameterForList CreateEnrollDevicesParams(IDbController dbController, string[] deviceIds, string query)
        {
            // The device ids fill "@deviceIds", and the single datetime_now_utc parameter is
            // passed as extra parameters alongside the generated list parameters.
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, CreateDateTimeUTCParams(dbController));
        }

        internal static IDbDataParameterForList GetCertificateCountersParams(IDbController dbController, string[] deviceIds, string query)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", query);
        }

        internal static IDbDataParameter[] CreateSelectCertificateParams(IDbController dbController, string thumbprint)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("thumbprint", thumbprint)
            };
        }

        /// <summary>
        /// Unlike the thumbprint-only overload, this set also binds device_id, so the query can tie
        /// the certificate to one device.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectCertificateParams(IDbController dbController, string deviceId, string thumbprint)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("thumbprint", thumbprint)
            };
        }

        internal static IDbDataParameter[] CreateUpdateMappingParams(IDbController dbController, string deviceId, string previousThumbprint, string currentThumbprint)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("previousThumbprint", previousThumbprint),
                dbController.CreateParameter("currentThumbprint", currentThumbprint)
            };
        }

        /// <summary>
        /// The array order (collection_id, then encr_password) differs from the argument order
        /// (encryptedPassword, then collectionId); callers must pass the encrypted password first.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertChallengePassParams(IDbController dbController, string encryptedPassword, string collectionId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("collection_id", collectionId),
                dbController.CreateParameter("encr_password", encryptedPassword)
            };
        }

        /// <summary>
        /// Besides the collection id, carries the encr_password output parameter that the pop query
        /// fills with the removed password.
        /// </summary>
        internal static IDbDataParameter[] CreateChallengePassIdParams(IDbController dbController, string collectionId)
        {
            // The output parameter starts with a null value; the query fills it, and the caller
            // reads it from the second entry of the returned array after execution.
            var password = dbController.CreateParameter("encr_password", null);
            // String output parameters need an explicit type and size so the provider can allocate
            // room for the returned text; a password longer than 128 characters would not fit.
            password.DbType = DbType.String;
            password.Size = 128;
            password.Direction = ParameterDirection.Output;

            return new IDbDataParameter[]
            {
                dbController.CreateParameter("collection_id", collectionId),
                password
            };
        }
    }
}
