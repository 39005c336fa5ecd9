/*
 * Supplies the Firebird SQL text for each statement the system-level job store runs, overriding
 * every abstract method of QueryProviderBase. It is one of the two provider types handed to
 * DatabaseFactory.CreateQueryProvider in the CommonDataAccess constructor. The methods only return
 * strings; execution, parameter binding and row reading all happen in CommonDataAccess and
 * CommonConverter. Identifiers are double-quoted, which Firebird treats as case-sensitive names.
 */
namespace QueryProviders
{
    internal sealed class FirebirdQueryProvider : QueryProviderBase, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {
        internal override string CountJobsForAnyHost()
        {
            // COUNT(*) without grouping yields one row, so ReadCount gets a number even when no
            // job matches.
            return @"SELECT COUNT(*) AS ""count""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
        }

        internal override string CountJobsForHost()
        {
            return @"SELECT COUNT(*) AS ""count""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";
        }

        internal override string SelectJobsForAnyHost()
        {
            // The four selected columns are exactly those ReadJob looks up by name.
            return @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
        }

        internal override string SelectJobsForType()
        {
            return @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type";
        }

        internal override string SelectJobsForHost()
        {
            return @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";
        }

        internal override string InsertJob()
        {
            // Leaves out host; CommonDataAccess picks this when the job's Host is null or empty.
            return @"INSERT INTO ""SystemLevelQuartzJob""
              (""job_type"", ""quartz_job_id"", ""timestamp"")
              VALUES (@type, @quartz_job_id, @timestamp)";
        }

        internal override string InsertJobWithHost()
        {
            return @"INSERT INTO ""SystemLevelQuartzJob""
              (""job_type"", ""quartz_job_id"", ""timestamp"", ""host"")
              VALUES (@type, @quartz_job_id, @timestamp, @host)";
        }

        internal override string DeleteJobsForAnyHost()
        {
            // 'any' is a stored host value, so this removes only rows saved under it.
            return @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
        }

        internal override string DeleteJobsForHost()
        {
            return @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";
        }

        internal override string DeleteJobById()
        {
            // Removes by id whatever the type or host.
            return @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""quartz_job_id"" = @jobId;";
        }

        internal override string UpdateTimestampForAnyHost()
        {
            // Sets @timestamp on the type's 'any' rows; zero matching rows is not an error.
            return @"UPDATE ""SystemLevelQuartzJob""
              SET ""timestamp"" = @timestamp
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
        }

        internal override string UpdateTimestampForHost()
        {
            return @"UPDATE ""SystemLevelQuartzJob""
              SET ""timestamp"" = @timestamp
              WHERE ""job_type"" = @type AND ""host"" = @host";
        }
    }
}
