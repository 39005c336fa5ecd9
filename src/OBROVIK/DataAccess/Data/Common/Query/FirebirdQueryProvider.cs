/*
 * Supplies the Firebird SQL text for the SystemLevelQuartzJob table, quoting identifiers with
 * double quotes. The statements come in pairs: one form matches host-independent rows by the
 * literal host 'any', and the ByHost form matches @host instead. Callers bind @type, @host,
 * @quartz_job_id, @timestamp and @jobId by these names, which are the same names the MS SQL
 * provider uses.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Common.Query {
  internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType {
    internal override string GetSystemLevelQuartzJobCount {
      get {
        return @"SELECT COUNT(*) AS ""count""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
      }
    }

    internal override string GetSystemLevelQuartzJobByHostCount {
      get {
        return @"SELECT COUNT(*) AS ""count""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";
      }
    }

    internal override string GetSystemLevelQuartzJob {
      get {
        return @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
      }
    }

    /// <summary>
    /// There is no host filter here, so rows for every host of the job type are returned, the 'any'
    /// row included.
    /// </summary>
    internal override string GetSystemLevelQuartzJobs {
      get {
        return @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type";
      }
    }

    internal override string GetSystemLevelQuartzJobByHost {
      get {
        return @"SELECT ""job_type"", ""quartz_job_id"", ""timestamp"", ""host""
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";
      }
    }

    /// <summary>
    /// Host is not listed, so the stored host is whatever the table supplies;
    /// GetSystemLevelQuartzJob and the other 'any' statements find the row only if that value is
    /// 'any'.
    /// </summary>
    internal override string AddSystemLevelQuartzJob {
      get {
        return @"INSERT INTO ""SystemLevelQuartzJob""
              (""job_type"", ""quartz_job_id"", ""timestamp"")
              VALUES (@type, @quartz_job_id, @timestamp)";
      }
    }

    internal override string AddSystemLevelQuartzJobWithHost {
      get {
        return @"INSERT INTO ""SystemLevelQuartzJob""
              (""job_type"", ""quartz_job_id"", ""timestamp"", ""host"")
              VALUES (@type, @quartz_job_id, @timestamp, @host)";
      }
    }

    internal override string DeleteSystemLevelQuartzJob {
      get {
        return @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
      }
    }

    internal override string DeleteSystemLevelQuartzJobByHost {
      get {
        return @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""job_type"" = @type AND ""host"" = @host";
      }
    }

    /// <summary>
    /// Matches on quartz_job_id alone, so it removes the row whatever its type or host.
    /// </summary>
    internal override string DeleteSystemLevelQuartzJobById {
      get {
        return @"DELETE
              FROM ""SystemLevelQuartzJob""
              WHERE ""quartz_job_id"" = @jobId;";
      }
    }

    /// <summary>
    /// Only the timestamp changes; job type, job id and host stay as they are.
    /// </summary>
    internal override string UpdateSystemLevelQuartzJob {
      get {
        return @"UPDATE ""SystemLevelQuartzJob""
              SET ""timestamp"" = @timestamp
              WHERE ""job_type"" = @type AND ""host"" = 'any'";
      }
    }

    internal override string UpdateSystemLevelQuartzJobByHost {
      get {
        return @"UPDATE ""SystemLevelQuartzJob""
              SET ""timestamp"" = @timestamp
              WHERE ""job_type"" = @type AND ""host"" = @host";
      }
    }
  }
}
