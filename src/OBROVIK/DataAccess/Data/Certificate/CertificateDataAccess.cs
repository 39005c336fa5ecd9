/*
 * Reads and writes per-device certificate content and protocol support flags through a database
 * controller, with the SQL text chosen per database dialect. The constructor asks DatabaseFactory
 * for a QueryProvider, passing Settings and the MS SQL and Firebird providers as type arguments,
 * and keeps that provider for every call. Each public method opens its own controller in a using
 * block, builds named parameters with CertificateDbParamsHelper, runs one statement from the
 * provider and disposes the controller before returning, so no connection is held between calls.
 */
namespace OBROVIK.DataAccess.Data.Certificate
{
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.Certificate.Converters;
    using OBROVIK.DataAccess.Data.Certificate.Helpers;
    using OBROVIK.DataAccess.Data.Certificate.Query;
    using OBROVIK.DataAccess.DbController;
    using OBROVIK.DataAccess.DbController.Common;
    using OBROVIK.DataAccess.DbController.Controller;
    using OBROVIK.Utility.DomainModel.CertificateManagement;

    /// <summary>
    /// Certificate data access class.
    /// </summary>
    /// <seealso cref="OBROVIK.DataAccess.DbController.Common.BaseDataAccess" />
    /// <seealso cref="OBROVIK.DataAccess.Data.Abstract.ICertificateDataAccess" />
    public sealed class CertificateDataAccess
        : BaseDataAccess,
          ICertificateDataAccess
    {
        /// <summary>
        /// Holds the dialect's SQL text. It is set once in the constructor and only read
        /// afterwards, so all three methods run queries of the same dialect.
        /// </summary>
        private readonly QueryProvider _provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateDataAccess"/> class.
        /// </summary>
        public CertificateDataAccess()
        {
            this._provider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        /// <inheritdoc/>
        public string GetCertificateContent(string deviceId, string certificateNumber)
        {
            string content;
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = CertificateDbParamsHelper.CreateViewCertificateParams(dbController, deviceId, certificateNumber);
                // The as cast turns any non-string scalar, DBNull included, into null instead of
                // throwing, so callers get null whenever no content string comes back.
                content = dbController.ExecuteScalar(this._provider.SelectCertificateContent, parameters) as string;
            }

            return content;
        }

        /// <inheritdoc/>
        public AvailableProtocolsConstraints GetProtocolsConstraints(string deviceId)
        {
            AvailableProtocolsConstraints constraints;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = CertificateDbParamsHelper.CreateDeviceIdParams(dbController, deviceId);
                // GetConstraints reads only the first row and yields null when the device has no
                // row, so this method can return null.
                constraints = dbController.Select(this._provider.GetProtocolsConstraints, param, CertificateConverters.GetConstraints);
            }

            return constraints;
        }

        /// <inheritdoc/>
        public void InsertOrUpdateProtocolConstraints(string deviceId, AvailableProtocolsConstraints constraints)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The helper dereferences constraints, so a null argument throws here, after the
                // controller has been created; the using block still disposes it.
                var param = CertificateDbParamsHelper.CreateProtocolsConstraintsParams(dbController, deviceId, constraints);
                dbController.ExecuteNonQuery(this._provider.InsertOrUpdateProtocolConstraints, param);
            }
        }
    }
}
