/*
 * Contract for the system-level Quartz job records, keyed by job type and, for some operations,
 * also by host. The count, single-job lookup, type-based removal and timestamp update each come as
 * a pair of overloads, one without a host and one with it.
 */
using OBROVIK.DataAccess.Data.Common.Model;
using System;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface ICommonDataAccess
    {
        int GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType jobType);

        int GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType jobType, string host);

        SystemLevelQuartzJob GetSystemLevelQuartzJob(SystemLevelQuartzJobType jobType);

        SystemLevelQuartzJob GetSystemLevelQuartzJob(SystemLevelQuartzJobType jobType, string host);

        /// <summary>
        /// Returns a read-only collection for the job type, where the GetSystemLevelQuartzJob
        /// overloads return a single job.
        /// </summary>
        IReadOnlyCollection<SystemLevelQuartzJob> GetSystemLevelQuartzJobs(SystemLevelQuartzJobType jobType);

        void AddSystemLevelQuartzJob(SystemLevelQuartzJob job);

        void RemoveSystemLevelQuartzJob(SystemLevelQuartzJobType jobType);

        void RemoveSystemLevelQuartzJob(SystemLevelQuartzJobType jobType, string host);

        /// <summary>
        /// Removes by job id string instead of by job type.
        /// </summary>
        void RemoveSystemLevelQuartzJob(string jobId);

        void UpdateSystemLevelQuartzJobTimestamp(DateTime updateTime, SystemLevelQuartzJobType type);

        void UpdateSystemLevelQuartzJobTimestamp(DateTime updateTime, SystemLevelQuartzJobType type, string host);
    }
}
