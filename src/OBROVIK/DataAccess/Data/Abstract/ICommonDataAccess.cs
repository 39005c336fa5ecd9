/*
 * Declares the contract for storing system-level Quartz job records: counting, reading, adding,
 * removing and timestamping them by job type, optionally narrowed to one host. In the implementing
 * queries, overloads without a host argument work on rows whose host is the literal 'any'.
 * GetSystemLevelQuartzJobs returns rows of a type whatever their host, and one overload removes a
 * record by its Quartz job id alone.
 */
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.DataAccess.DbController.Common;

namespace OBROVIK.DataAccess.Data.Abstract;

using System = global::System;

public interface ICommonDataAccess : DbController.Common.IBaseDataAccess
{
    /// <summary>
    /// Counts only rows of the type stored under the host 'any', not rows across all hosts.
    /// </summary>
    int GetSystemLevelQuartzJobCount(OBROVIK.DataAccess.Data.Common.Model
                                                .SystemLevelQuartzJobType jobType);

    int GetSystemLevelQuartzJobCount(OBROVIK.DataAccess.Data.Common.Model
                                                .SystemLevelQuartzJobType jobType,
                                     string host);

    /// <summary>
    /// Gives back the first 'any' row of the type, or null when there is none.
    /// </summary>
    SystemLevelQuartzJob
        GetSystemLevelQuartzJob(SystemLevelQuartzJobType jobType);

    SystemLevelQuartzJob
        GetSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model
                                           .SystemLevelQuartzJobType jobType,
                                string host);

    /// <summary>
    /// Returns every job of the type across hosts, as the list ReadJobList builds, which is empty
    /// rather than null when nothing matches.
    /// </summary>
    System.Collections.Generic.IReadOnlyCollection<SystemLevelQuartzJob>
        GetSystemLevelQuartzJobs(OBROVIK.DataAccess.Data.Common.Model
                                            .SystemLevelQuartzJobType jobType);

    void
        AddSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob job);

    void
        RemoveSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType);

    void
        RemoveSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                   string host);

    /// <summary>
    /// Matches on the Quartz job id alone, with no type or host condition.
    /// </summary>
    void
        RemoveSystemLevelQuartzJob(string jobId);

    void
        UpdateSystemLevelQuartzJobTimestamp(System.DateTime updateTime,
                                            OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType type);

    void
        UpdateSystemLevelQuartzJobTimestamp(System.DateTime updateTime,
                                            OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType type,
                                            string host);
}
