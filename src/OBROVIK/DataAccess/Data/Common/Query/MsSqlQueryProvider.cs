/*
 * Supplies the SQL Server text for the SystemLevelQuartzJob table, with the same statements and
 * parameter names as the Firebird provider but with identifiers in square brackets. Each
 * host-independent statement filters on the literal host 'any', while its ByHost twin compares
 * against @host, so a job stored for a specific host never matches the 'any' form. An edit to one
 * statement must be mirrored in the Firebird provider, or the two databases behave differently.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Common.Query
{
    internal sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        internal override string GetSystemLevelQuartzJobCount
        {
            get
            {
                // COUNT(*) always yields one row under the alias count, with 0 when no job of the
                // type is stored for 'any'.
                return @"SELECT COUNT(*) AS [count]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";
            }
        }

        internal override string GetSystemLevelQuartzJobByHostCount
        {
            get
            {
                return @"SELECT COUNT(*) AS [count]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";
            }
        }

        internal override string GetSystemLevelQuartzJob
        {
            get
            {
                return @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";
            }
        }

        internal override string GetSystemLevelQuartzJobs
        {
            get
            {
                // Returns the row of every host for the job type, the 'any' row included.
                return @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type";
            }
        }

        internal override string GetSystemLevelQuartzJobByHost
        {
            get
            {
                return @"SELECT [job_type], [quartz_job_id], [timestamp], [host]
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";
            }
        }

        internal override string AddSystemLevelQuartzJob
        {
            get
            {
                // The host column is left out, so the row's host is whatever the table supplies;
                // the 'any' statements only see the row if that value is 'any'.
                return @"INSERT INTO [SystemLevelQuartzJob]
              ([job_type], [quartz_job_id], [timestamp])
              VALUES (@type, @quartz_job_id, @timestamp)";
            }
        }
        
        internal override string AddSystemLevelQuartzJobWithHost 
        {
          get {
            return @"INSERT INTO [SystemLevelQuartzJob]
              ([job_type], [quartz_job_id], [timestamp], [host])
              VALUES (@type, @quartz_job_id, @timestamp, @host)";
          }
        }

        internal override string DeleteSystemLevelQuartzJob
        {
            get
            {
                return @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = 'any'";
            }
        }

        internal override string DeleteSystemLevelQuartzJobByHost {
          get {
              return @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [job_type] = @type AND [host] = @host";
            }
        }

        /// <summary>
        /// Deletes by quartz_job_id only, ignoring type and host.
        /// </summary>
        internal override string DeleteSystemLevelQuartzJobById {
            get {
                return @"DELETE
              FROM [SystemLevelQuartzJob]
              WHERE [quartz_job_id] = @jobId;";
            }
        }

        internal override string UpdateSystemLevelQuartzJob
        {
            get
            {
                // Refreshes only the timestamp of the host-independent row. When no such row
                // exists, the update affects zero rows and nothing is inserted.
                return @"UPDATE [SystemLevelQuartzJob]
              SET [timestamp] = @timestamp
              WHERE [job_type] = @type AND [host] = 'any'";
            }
        }
        
        internal override string UpdateSystemLevelQuartzJobByHost {
          get {
            return @"UPDATE [SystemLevelQuartzJob]
              SET [timestamp] = @timestamp
              WHERE [job_type] = @type AND [host] = @host";
          }
        }
    }
}
