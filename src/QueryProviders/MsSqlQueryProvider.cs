/*
 * Supplies the MS SQL Server text for the same statements as FirebirdQueryProvider and is the
 * other provider type handed to DatabaseFactory.CreateQueryProvider. Square brackets delimit
 * identifiers such as count and timestamp. The named @ parameters are bound by the controller that
 * runs the text.
 */
namespace QueryProviders
{
    internal sealed class MsSqlQueryProvider : QueryProviderBase, OBROVIK.DataAccess.DbController.Abstract.IMsSqlQueryProviderType
    {
        internal override string CountJobsForAnyHost()
        {
            // The [count] alias is the name ReadCount reads, and COUNT(*) returns one row even
            // when nothing matches.
            return @"SELECT COUNT(*) AS [count]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";
        }

        internal override string CountJobsForHost()
        {
            return @"SELECT COUNT(*) AS [count]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";
        }

        internal override string SelectJobsForAnyHost()
        {
            // Host 'any' is compared as a literal, so rows of named hosts are not included.
            return @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";
        }

        internal override string SelectJobsForType()
        {
            // The only select without a host condition; its rows feed ReadJobList.
            return @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type";
        }

        internal override string SelectJobsForHost()
        {
            return @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";
        }

        internal override string InsertJob()
        {
            // Used when Host is null or empty; the host column gets whatever the table supplies.
            return @"INSERT INTO [SystemLevelQuartzJob]
              ([job_type], [quartz_job_id], [timestamp])
              VALUES (@type, @quartz_job_id, @timestamp)";
        }

        internal override string InsertJobWithHost()
        {
            // Writes @host as given, with no check that it differs from 'any'.
            return @"INSERT INTO [SystemLevelQuartzJob]
              ([job_type], [quartz_job_id], [timestamp], [host])
              VALUES (@type, @quartz_job_id, @timestamp, @host)";
        }

        internal override string DeleteJobsForAnyHost()
        {
            return @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";
        }

        internal override string DeleteJobsForHost()
        {
            return @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";
        }

        internal override string DeleteJobById()
        {
            // Deletes every row holding this id.
            return @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [quartz_job_id] = @jobId;";
        }

        internal override string UpdateTimestampForAnyHost()
        {
            return @"UPDATE [SystemLevelQuartzJob]
              SET [timestamp] = @timestamp
              WHERE [job_type] = @type AND [host] = 'any'";
        }

        internal override string UpdateTimestampForHost()
        {
            // Updates only the timestamp of rows for the given type and host.
            return @"UPDATE [SystemLevelQuartzJob]
              SET [timestamp] = @timestamp
              WHERE [job_type] = @type AND [host] = @host";
        }
    }
}
