/*
 * Builds the named parameter arrays that CertificateDataAccess passes with each query, letting the
 * controller create every parameter object. The names here must stay in step with the placeholders
 * in Queries, or the statements will not bind.
 */
namespace OBROVIK.DataAccess.Data.Certificate.Helpers
{
    using global::System.Data;
    using OBROVIK.DataAccess.DbController.Controller;
    using OBROVIK.Utility.DomainModel.CertificateManagement;

    /// <summary>
    /// Certificate DB params helper class.
    /// </summary>
    internal class CertificateDbParamsHelper
    {
        /// <summary> Creates the view certificate parameters. </summary>
        internal static IDbDataParameter[] CreateViewCertificateParams(IDbController dbController, string deviceId, string certificateNumber)
        {
            // deviceId and certificateNumber match the @deviceId and @certificateNumber
            // placeholders in both certificate content queries.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("certificateNumber", certificateNumber)
            };
        }

        /// <summary> Creates the device identifier parameters. </summary>
        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            // Used for the constraints SELECT, whose only placeholder is @deviceId.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary> Creates the protocols constraints parameters. </summary>
        internal static IDbDataParameter[] CreateProtocolsConstraintsParams(IDbController dbController, string deviceId, AvailableProtocolsConstraints constraints)
        {
            // All five names match the placeholders in both upsert statements. The flags are read
            // straight from constraints, which must therefore not be null.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("is_thinprint_support", constraints.SupportThinprint),
                dbController.CreateParameter("is_dsm_support", constraints.SupportDSM),
                dbController.CreateParameter("is_escl_support", constraints.SupportEscl),
                dbController.CreateParameter("is_wifi_support", constraints.SupportWifi)
            };
        }
    }
}
