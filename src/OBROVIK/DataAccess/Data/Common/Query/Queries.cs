/*
 * Holds the SQL for the system-level job table twice, once in MS SQL Server syntax with bracketed
 * identifiers and once in Firebird syntax with double-quoted identifiers. Each constant's text
 * matches the string returned by the like-named method of MsSqlQueryProvider or
 * FirebirdQueryProvider, and a change to one copy is not carried to the other. The statements use
 * the named parameters @type, @host, @timestamp, @quartz_job_id and @jobId, which must match the
 * parameter names supplied at execution.
 */
namespace OBROVIK.DataAccess.Data.Common.Query{
    public class Queries
    {
        /// <summary>
        /// The alias count is the column name that CommonConverter.ReadCount looks up.
        /// </summary>
        internal const string MsSqlCountJobsForAnyHost = @"SELECT COUNT(*) AS [count]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";

        internal const string MsSqlCountJobsForHost = @"SELECT COUNT(*) AS [count]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";

        /// <summary>
        /// The AnyHost variants compare host with the literal 'any', so they see only rows stored
        /// under that value, not rows of every host.
        /// </summary>
        internal const string MsSqlSelectJobsForAnyHost = @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";

        /// <summary>
        /// No host filter: rows of all hosts for the type.
        /// </summary>
        internal const string MsSqlSelectJobsForType = @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type";

        internal const string MsSqlSelectJobsForHost = @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";

        /// <summary>
        /// Host is left out of the column list, so the table supplies its value for new rows.
        /// </summary>
        internal const string MsSqlInsertJob = @"INSERT INTO [SystemLevelQuartzJob]
              ([job_type], [quartz_job_id], [timestamp])
              VALUES (@type, @quartz_job_id, @timestamp)";

        internal const string MsSqlInsertJobWithHost = @"INSERT INTO [SystemLevelQuartzJob]
              ([job_type], [quartz_job_id], [timestamp], [host])
              VALUES (@type, @quartz_job_id, @timestamp, @host)";

        /// <summary>
        /// Removes only the type's rows stored under 'any'.
        /// </summary>
        internal const string MsSqlDeleteJobsForAnyHost = @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";

        internal const string MsSqlDeleteJobsForHost = @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";

        /// <summary>
        /// Matches on quartz_job_id with no type or host condition.
        /// </summary>
        internal const string MsSqlDeleteJobById = @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [quartz_job_id] = @jobId;";

        /// <summary>
        /// Only the timestamp changes; type and host choose the rows.
        /// </summary>
        internal const string MsSqlUpdateTimestampForAnyHost = @"UPDATE [SystemLevelQuartzJob]
              SET [timestamp] = @timestamp
              WHERE [job_type] = @type AND [host] = 'any'";

        internal const string MsSqlUpdateTimestampForHost = @"UPDATE [SystemLevelQuartzJob]
              SET [timestamp] = @timestamp
              WHERE [job_type] = @type AND [host] = @host";

        /// <summary>
        /// Firebird versions follow: double quotes make each name a case-sensitive delimited
        /// identifier, so the table and columns must exist with exactly this spelling.
        /// </summary>
        internal const string FirebirdCountJobsForAnyHost = @"SELECT COUNT(*) AS ""count""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";

        internal const string FirebirdCountJobsForHost = @"SELECT COUNT(*) AS ""count""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";

        internal const string FirebirdSelectJobsForAnyHost = @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";

        internal const string FirebirdSelectJobsForType = @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type";

        internal const string FirebirdSelectJobsForHost = @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";

        /// <summary>
        /// As with MS SQL, the plain insert leaves out host.
        /// </summary>
        internal const string FirebirdInsertJob = @"INSERT INTO ""SystemLevelQuartzJob""
              (""job_type"", ""quartz_job_id"", ""timestamp"")
              VALUES (@type, @quartz_job_id, @timestamp)";

        internal const string FirebirdInsertJobWithHost = @"INSERT INTO ""SystemLevelQuartzJob""
              (""job_type"", ""quartz_job_id"", ""timestamp"", ""host"")
              VALUES (@type, @quartz_job_id, @timestamp, @host)";

        internal const string FirebirdDeleteJobsForAnyHost = @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";

        internal const string FirebirdDeleteJobsForHost = @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";

        internal const string FirebirdDeleteJobById = @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""quartz_job_id"" = @jobId;";

        internal const string FirebirdUpdateTimestampForAnyHost = @"UPDATE ""SystemLevelQuartzJob""
              SET ""timestamp"" = @timestamp
              WHERE ""job_type"" = @type AND ""host"" = 'any'";

        internal const string FirebirdUpdateTimestampForHost = @"UPDATE ""SystemLevelQuartzJob""
              SET ""timestamp"" = @timestamp
              WHERE ""job_type"" = @type AND ""host"" = @host";
    }
}
