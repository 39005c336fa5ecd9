/*
 * Supplies Firebird SQL for the smart-discovery statements, with every table and column name in
 * double quotes so Firebird matches the exact case. A history row is inserted with only its before
 * values by AddSmartDiscovery and later completed by UpdateSmartDiscovery, keyed by task_id.
 * UnresolvedTaskIds finds rows still waiting for that update, and GetSmartDiscoveryResults returns
 * rows that already have it.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.SmartDiscovery.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string AddSmartDiscovery => "INSERT INTO \"SmartDiscoveryHistory\" " +
                                                    "(\"task_id\", \"before_count\", \"before_ts\")" +
                                                    " VALUES (@taskId, @beforeCount, @beforeTs)";

        /// <summary>
        /// Counts devices whose status equals 12; the converter reads the single value this
        /// returns.
        /// </summary>
        public override string DisconnectedDeviceCount => " SELECT COUNT(*) FROM \"Device\" AS D WHERE D.\"status\" = 12 ";

        public override string GetDeviceIps => "SELECT " +
            "\"Device\".\"device_id\", " +
            "\"DeviceBaseInfo\".\"ip_address\", " +
            "\"DeviceBaseInfo\".\"sortable_ip\", " +
            "\"Device\".\"status\"" +
            " FROM \"Device\" " +
             "INNER JOIN \"DeviceBaseInfo\" ON \"DeviceBaseInfo\".\"device_id\" = \"Device\".\"device_id\"";

        public override string GetSmartDiscoveryResults => "SELECT \"before_count\", \"before_ts\", \"after_count\", " +
                                                           "\"after_ts\" FROM \"SmartDiscoveryHistory\" " +
                                                           "WHERE (\"after_count\" IS NOT NULL OR " +
                                                           "\"after_ts\" IS NOT NULL) " +
                                                           "AND \"before_ts\" > @timeAfter";

        public override string UnresolvedTaskIds => "SELECT \"task_id\" " +
                                                    "FROM \"SmartDiscoveryHistory\" AS SDH " +
                                                    " WHERE SDH.\"after_count\" IS NULL" +
                                                    " AND SDH.\"after_ts\" IS NULL ";

        /// <summary>
        /// Sets the after values on every row carrying the given task_id and leaves other rows
        /// unchanged.
        /// </summary>
        public override string UpdateSmartDiscovery => "UPDATE \"SmartDiscoveryHistory\" SET " +
                                                        " \"after_count\" = @afterCount," +
                                                        " \"after_ts\" = @afterTs" +
                                                        " WHERE \"task_id\" = @taskId";
    }
}
