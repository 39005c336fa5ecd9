/*
 * Maps a result row of the protocol constraints query onto an AvailableProtocolsConstraints
 * object.
 */
namespace OBROVIK.DataAccess.Data.Certificate.Converters
{
    using global::System.Data;
    using OBROVIK.Utility.DomainModel.CertificateManagement;

    /// <summary>
    /// Certificate converters class.
    /// </summary>
    internal static class CertificateConverters
    {
        /// <summary> Gets the constraints. </summary>
        internal static AvailableProtocolsConstraints GetConstraints(IDataReader reader)
        {
            AvailableProtocolsConstraints constraints = null;
            // Only the first row is read: with no rows the method returns null, and any further
            // rows are ignored.
            if (reader.Read())
            {
                constraints = new AvailableProtocolsConstraints();
                // Columns are looked up by name, which fits the SELECT * queries as long as the
                // table keeps these column names; GetBoolean needs a non-null value in each of the
                // four.
                constraints.SupportThinprint = reader.GetBoolean(reader.GetOrdinal("is_thinprint_support"));
                constraints.SupportDSM = reader.GetBoolean(reader.GetOrdinal("is_dsm_support"));
                constraints.SupportEscl = reader.GetBoolean(reader.GetOrdinal("is_escl_support"));
                constraints.SupportWifi = reader.GetBoolean(reader.GetOrdinal("is_wifi_support"));
            }

            return constraints;
        }
    }
}
