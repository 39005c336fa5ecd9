/*
 * Turns data reader rows from the system-level job queries into counts and SystemLevelQuartzJob
 * objects, finding columns by name so the order of the select list does not matter. ReadJobList is
 * built on ReadJob, and each ReadJob call moves the reader forward by one row.
 */
using OBROVIK.DataAccess.Data.Common.Model;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.Data.Common.Converter
{
    public class CommonConverter
    {
        internal static int ReadCount(global::System.Data.IDataReader dataReader)
        {
            // The loop body returns on its first pass, so at most one row is read; 0 stands for an
            // empty result.
            while (dataReader.Read())
            {
                return dataReader.GetInt32(dataReader.GetOrdinal("count"));
            }

            return 0;
        }

        internal static OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob ReadJob(global::System.Data.IDataReader dataReader)
        {
            // Returns after the first row it reads, or null when Read finds no row left.
            while (dataReader.Read())
            {
                OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob job = new OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob();

                // The stored integer is cast to the enum without a range check, so an unknown
                // number yields an undefined enum value rather than an error.
                job.QuartzJobType = (OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType)dataReader.GetInt32(dataReader.GetOrdinal("job_type"));
                job.QuartzJobID = dataReader.GetString(dataReader.GetOrdinal("quartz_job_id"));
                job.Host = dataReader.GetString(dataReader.GetOrdinal("host"));

                global::System.Int32 timestampOrdinal = dataReader.GetOrdinal("timestamp");

                // Only timestamp is checked for DBNull; a NULL there leaves Timestamp null, while
                // the other three columns must hold values.
                if (!dataReader.IsDBNull(timestampOrdinal))
                {
                    job.Timestamp = dataReader.GetDateTime(timestampOrdinal);
                }

                return job;
            }

            return null;
        }

        internal static global::System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob> ReadJobList(global::System.Data.IDataReader dataReader)
        {
            global::System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob> jobs = new global::System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob>();
            OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob job = null;

            // Each ReadJob call uses up one row and null marks the end: three rows give three
            // jobs, and a fourth call ends the loop. An empty reader gives an empty list.
            do
            {
                job = ReadJob(dataReader);

                if (job != null)
                {
                    jobs.Add(job);
                }
            } while (job != null);

            return jobs;
        }
    }
}
