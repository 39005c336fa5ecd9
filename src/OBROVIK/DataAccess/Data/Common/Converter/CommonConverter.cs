using OBROVIK.DataAccess.Data.Common.Model;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.Data.Common.Converter
{
    public class CommonConverter
    {
        /// <summary>
        /// Reads at most one row. When there is no row, the result is 0.
        /// </summary>
        internal static int ReadCount(global::System.Data.IDataReader d)
        {
            while (d.Read())
            {
                return d.GetInt32(d.GetOrdinal("count"));
            }

            return 0;
        }

        /// <summary>
        /// Advances the reader by one row per call and maps that row, or returns null once the rows
        /// run out. Host must be non-null, because GetString throws on DBNull.
        /// </summary>
        internal static OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob ReadJob(global::System.Data.IDataReader d)
        {
            while (d.Read())
            {
                OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob job = new OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob();

                job.QuartzJobType = (OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType)d.GetInt32(d.GetOrdinal("job_type"));
                job.QuartzJobID = d.GetString(d.GetOrdinal("quartz_job_id"));
                job.Host = d.GetString(d.GetOrdinal("host"));

                global::System.Int32 timestampOrdinal = d.GetOrdinal("timestamp");

                if (!d.IsDBNull(timestampOrdinal))
                {
                    job.Timestamp = d.GetDateTime(timestampOrdinal);
                }

                return job;
            }

            return null;
        }

        /// <summary>
        /// Relies on each ReadJob call consuming exactly one row. The loop stops at the first null,
        /// which comes after the last row; with no rows it returns an empty list.
        /// </summary>
        internal static global::System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob> ReadJobList(global::System.Data.IDataReader d)
        {
            global::System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob> jobs = new global::System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob>();
            OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob temp = null;

            do
            {
                temp = ReadJob(d);

                if (temp != null)
                {
                    jobs.Add(temp);
                }
            } while (temp != null);

            return jobs;
        }
    }
}
