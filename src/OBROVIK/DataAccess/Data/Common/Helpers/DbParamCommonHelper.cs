/*
 * Builds the parameter arrays that CommonDataAccess passes with each of its queries. There is one
 * builder per call shape: type alone, type with host, a whole job for the inserts, a job id, and
 * an update time with type and optionally host. Each builder asks the controller it is given to
 * create the parameters, so they suit whichever database that controller serves. The job type is
 * always bound under "type" as its Int32 value. The builders keep no state, and every call returns
 * a new array.
 */
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OBROVIK.DataAccess.Data.Common.Helpers
{
    using System = global::System;

    /// <summary>
    /// Parameter names here are given without the @ prefix. They must stay aligned with the @-names
    /// in both dialects' SQL.
    /// </summary>
    public class DbParamCommonHelper
    {
        /// <summary>
        /// The enum is stored as its Int32 value. Renumbering SystemLevelQuartzJobType members
        /// would make existing rows match a different type.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            // Used by the count and select overloads that take no host, and by
            // GetSystemLevelQuartzJobs. Those queries filter on @type, and the SQL text chosen by
            // the query provider decides whether the 'any' host limit applies.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("type",
                                                                          (System.Int32) jobType)};
        }
        
        /// <summary>
        /// The host value is passed through as given. Unlike the insert builder, no null or blank
        /// check is made here.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                                         System.String host)
        {
            // Type comes first and host second, the same order as CreateRemovalParameters with a
            // host.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("type",
                                                                          (System.Int32) jobType),
                                                        controller.CreateParameter("host",
                                                                          host)};
        }
        
        /// <summary>
        /// Builds parameters for the insert statements.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob job)
        {
            // Type, quartz_job_id and timestamp are always bound. For example, a job with Host
            // "node1" gives four parameters, and a job with a null Host gives three.
            System.Collections.Generic.List<System.Data.IDbDataParameter> parameters = new System.Collections.Generic.List<System.Data.IDbDataParameter> { controller.CreateParameter("type",
                                                                                                                                                                       (System.Int32) job.QuartzJobType),
                                                                                                                                                   controller.CreateParameter("quartz_job_id",
                                                                                                                                                                     job.QuartzJobID),
                                                                                                                                                   controller.CreateParameter("timestamp",
                                                                                                                                                                     job.Timestamp)};
            
            // "host" is added only when Host has non-whitespace text. A blank or null Host yields
            // three parameters, matching the insert without @host.
            if (!string.IsNullOrWhiteSpace(job.Host))
            {
                // Host is appended after timestamp, so it is always the last element when present.
                parameters.Add(controller.CreateParameter("host",
                                                          job.Host));
            }

            // The list exists only to allow the optional host. It is copied to an array because
            // every controller call in CommonDataAccess takes an array.
            return parameters.ToArray();
        }

        /// <summary>
        /// Builds the same single parameter as the matching CreateParameters overload.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateRemovalParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            // Used only by RemoveSystemLevelQuartzJob with a type alone, together with
            // DeleteJobsForAnyHost.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("type",
                                                                          (System.Int32) jobType)};
        }

        /// <summary>
        /// Builds the same two parameters as the matching CreateParameters overload.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateRemovalParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                                         System.String host)
        {
            // Used only by RemoveSystemLevelQuartzJob with a type and a host, together with
            // DeleteJobsForHost.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("type",
                                                                          (System.Int32) jobType),
                                                        controller.CreateParameter("host",
                                                                          host)};
        }

        /// <summary>
        /// The string parameter is what separates this overload from the type-only one. A job id
        /// therefore can never be mistaken for a job type.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         System.String jobId)
        {
            // The name is "jobId", not snake_case like the others, so the delete-by-id SQL in both
            // dialects must refer to @jobId.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("jobId",
                                                                          jobId)};
        }

        /// <summary>
        /// Used by UpdateSystemLevelQuartzJobTimestamp without a host, which runs
        /// UpdateTimestampForAnyHost.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         System.DateTime updateTime,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            // The new time is bound under "timestamp", the same name the insert builder uses for
            // job.Timestamp. The update SQL must use @timestamp for the new value.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("type",
                                                                          (System.Int32) jobType),
                                                        controller.CreateParameter("timestamp",
                                                                          updateTime)};
        }

        /// <summary>
        /// Used by the host overload of UpdateSystemLevelQuartzJobTimestamp.
        /// </summary>
        internal static System.Data.IDbDataParameter[] CreateParameters(OBROVIK.DataAccess.DbController.Controller.IDbController controller,
                                                         System.DateTime updateTime,
                                                         OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                                         System.String host)
        {
            // This is the type-and-time pair from the overload above with host added third. For
            // example, type 2, a given time and "node1" bind @type, @timestamp and @host.
            return new System.Data.IDbDataParameter[] { controller.CreateParameter("type",
                                                                          (System.Int32) jobType),
                                                        controller.CreateParameter("timestamp",
                                                                          updateTime),
                                                        controller.CreateParameter("host",
                                                                          host)};
        }
    }
}
