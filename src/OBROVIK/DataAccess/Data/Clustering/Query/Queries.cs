/*
 * Keeps the SQL Server text for the ClusteringInformation table as constants.
 */
namespace OBROVIK.DataAccess.Data.Clustering.Query
{
    /// <summary>
    /// SQL Server queries.
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// Both attach_time and last_report_time are set to the server's UTC time, so the caller
        /// supplies neither.
        /// </summary>
        internal const string InsertQuery = @"INSERT INTO [ClusteringInformation]
            (
            [instance_id],
            [ip_address],
            [master_port],
            [replica_port],
            [attach_time],
            [last_report_time],
            [protocol]
            )
            VALUES
            (
            @instanceId,
            @ipAddress,
            @masterPort,
            @replicaPort,
            GETUTCDATE(),
            GETUTCDATE(),
            @protocol
            )";

        internal const string GetInstanceInfoList
            = @"SELECT instance_id, ip_address, master_port, replica_port, attach_time, last_report_time, protocol FROM [ClusteringInformation]";

        internal const string GetQuery = @"SELECT instance_id, ip_address, master_port, replica_port, attach_time, last_report_time, protocol FROM [ClusteringInformation]
                                                      WHERE instance_id IN (@instanceIds)";

        /// <summary>
        /// Refreshes only last_report_time, again from GETUTCDATE.
        /// </summary>
        internal const string UpdateQuery = @"UPDATE [ClusteringInformation] SET [last_report_time] = GETUTCDATE() WHERE [instance_id] = @instanceId";

        internal const string DeleteQuery = @"DELETE FROM [ClusteringInformation] WHERE instance_id IN (@instanceIds)";
    }
}
