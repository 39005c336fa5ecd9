/*
 * Implements the system-level Quartz job store over whichever database the settings select. The
 * constructor picks a query provider once, either the MS SQL or the Firebird one. Every method
 * then follows the same steps: open a fresh controller from Settings and ConnectionString, build
 * parameters with DbParamCommonHelper, fetch the dialect's SQL text from the provider, and run it.
 * Selects pass a CommonConverter reader to turn rows into results. Each controller lives for one
 * call only and is disposed by its using block, so nothing in this class ties two calls together.
 */
using OBROVIK.DataAccess.Data.Common.Converter;
using OBROVIK.DataAccess.Data.Common.Helpers;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.Data.Abstract;
using System.Collections.Generic;
using System;

namespace OBROVIK.DataAccess.Data.Common
{
    using System = global::System;

    public class CommonDataAccess : BaseDataAccess, ICommonDataAccess
    {
        /// <summary>
        /// Chosen once in the constructor from base.Settings and shared by all methods; it only
        /// yields SQL text, so its dialect must match the database the controllers connect to.
        /// </summary>
        private readonly global::QueryProviders.QueryProviderBase queryProvider;
        public CommonDataAccess() : base()
        {
            // The generic arguments name the base type and the two dialect providers; which one
            // comes back is decided inside DatabaseFactory from the settings passed in.
            queryProvider = OBROVIK.DataAccess.DbController.DatabaseFactory.CreateQueryProvider<global::QueryProviders.QueryProviderBase,
                                                                                   global::QueryProviders.MsSqlQueryProvider,
                                                                                   global::QueryProviders.FirebirdQueryProvider>(base.Settings);
        }


        /// <summary>
        /// Counts rows of this type whose host is the literal 'any', not rows of every host;
        /// ReadCount returns 0 if the query yields no row.
        /// </summary>
        public int GetSystemLevelQuartzJobCount(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, jobType);
                // Select hands the reader to ReadCount, which reads the column aliased count, the
                // alias both providers give COUNT(*).
                return controller.Select<int>(queryProvider.CountJobsForAnyHost(), parameters, global::OBROVIK.DataAccess.Data.Common.Converter.CommonConverter.ReadCount);
            }
        }

        /// <summary>
        /// Same count limited to rows whose host column equals the given host.
        /// </summary>
        public int GetSystemLevelQuartzJobCount(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                                System.String host)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, jobType, host);
                return controller.Select<int>(queryProvider.CountJobsForHost(), parameters, global::OBROVIK.DataAccess.Data.Common.Converter.CommonConverter.ReadCount);
            }
        }

        /// <summary>
        /// Returns the first row of this type with host 'any', mapped by ReadJob, or null when
        /// there is none; further matching rows are not read.
        /// </summary>
        public OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob GetSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, jobType);
                return controller.Select<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob>(queryProvider.SelectJobsForAnyHost(), parameters, global::OBROVIK.DataAccess.Data.Common.Converter.CommonConverter.ReadJob);
            }
        }

        /// <summary>
        /// Like the 'any' overload but filtered on the given host; again only the first matching
        /// row is mapped.
        /// </summary>
        public OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob GetSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                                                                             System.String host)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, jobType, host);
                return controller.Select<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob>(queryProvider.SelectJobsForHost(), parameters, global::OBROVIK.DataAccess.Data.Common.Converter.CommonConverter.ReadJob);
            }
        }

        /// <summary>
        /// Filters on type only, so rows of every host, 'any' included, come back; ReadJobList
        /// walks the reader to its end.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob> GetSystemLevelQuartzJobs(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, jobType);
                return controller.Select<System.Collections.Generic.List<OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob>>(queryProvider.SelectJobsForType(), parameters, global::OBROVIK.DataAccess.Data.Common.Converter.CommonConverter.ReadJobList);
            }
        }

        /// <summary>
        /// Inserts one row from the job's type, id, timestamp and host.
        /// </summary>
        public void AddSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJob job)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, job);

                // A null or empty Host picks the insert that leaves out the host column, so the
                // database supplies that column's value; any other Host is written as given.
                // Example: Host "" runs InsertJob, while Host "node1" runs InsertJobWithHost.
                System.String query = string.IsNullOrEmpty(job.Host)
                                      ? queryProvider.InsertJob()
                                      : queryProvider.InsertJobWithHost();

                controller.ExecuteNonQuery(query, parameters);
            }
        }

        /// <summary>
        /// Deletes every row of this type whose host is 'any'; rows stored under named hosts stay.
        /// </summary>
        public void RemoveSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateRemovalParameters(controller, jobType);

                controller.ExecuteNonQuery(queryProvider.DeleteJobsForAnyHost(), parameters);
            }
        }

        /// <summary>
        /// Deletes only rows of this type for the given host.
        /// </summary>
        public void RemoveSystemLevelQuartzJob(OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType jobType,
                                               System.String host)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateRemovalParameters(controller, jobType, host);

                controller.ExecuteNonQuery(queryProvider.DeleteJobsForHost(), parameters);
            }
        }

        /// <summary>
        /// Deletes by Quartz job id with no type or host filter, so every row holding that id is
        /// removed.
        /// </summary>
        public void RemoveSystemLevelQuartzJob(System.String jobId)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, jobId);

                controller.ExecuteNonQuery(queryProvider.DeleteJobById(), parameters);
            }
        }

        /// <summary>
        /// Sets the timestamp on every 'any' row of this type; if none exists the statement changes
        /// nothing and no row is added.
        /// </summary>
        public void UpdateSystemLevelQuartzJobTimestamp(System.DateTime updateTime,
                                                        OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType type)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, updateTime, type);

                controller.ExecuteNonQuery(queryProvider.UpdateTimestampForAnyHost(), parameters);
            }
        }

        /// <summary>
        /// Host-specific variant; a host with no row of this type is likewise left without one.
        /// </summary>
        public void UpdateSystemLevelQuartzJobTimestamp(System.DateTime updateTime,
                                                        OBROVIK.DataAccess.Data.Common.Model.SystemLevelQuartzJobType type,
                                                        System.String host)
        {
            using (OBROVIK.DataAccess.DbController.Controller.IDbController controller = global::OBROVIK.DataAccess.DbController.DatabaseFactory.CreateController(Settings,
                       ConnectionString))
            {
                System.Data.IDbDataParameter[] parameters = DbParamCommonHelper.CreateParameters(controller, updateTime, type, host);

                controller.ExecuteNonQuery(queryProvider.UpdateTimestampForHost(), parameters);
            }
        }
    }
}
