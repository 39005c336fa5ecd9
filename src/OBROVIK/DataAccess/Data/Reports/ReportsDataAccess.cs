/*
 * Reads and writes report templates, their device or view targets and email recipients, generated
 * report records, and the counters, properties, errors and toner report data for lists of devices.
 * Each public method opens and disposes its own controller from DbFactory using the inherited
 * Settings and ConnectionString. It binds parameters through the helper classes, runs SQL text
 * taken from the QueryProvider chosen in the constructor, and maps rows through ReportsConverter.
 * Methods that take id lists use BaseUnlimitedHelper to choose between one bound parameter per id
 * and a DataAccessUnlimitedHelper query that writes the values into the text. Template writes
 * store the main row first, then targets and then recipients on one shared controller; the private
 * helpers take that controller rather than opening their own.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Helpers;
using OBROVIK.DataAccess.Data.Reports.Converters;
using OBROVIK.DataAccess.Data.Reports.Helpers;
using OBROVIK.DataAccess.Data.Reports.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.Reports.Templates.Exceptions;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction.Enum;
using OBROVIK.Utility.FeatureSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Ioc = OBROVIK.Utility.Ioc;
using DbFactory = OBROVIK.DataAccess.DbController.DatabaseFactory;

namespace OBROVIK.DataAccess.Data.Reports
{
    /// <summary>
    /// Manages data access Reports.
    /// </summary>
    /// <seealso cref="BaseDataAccess"/>
    /// <seealso cref="IReportsDataAccess"/>
    public sealed class ReportsDataAccess
        : BaseDataAccess, IReportsDataAccess
    {
        /// <summary>
        /// Query text source, created once in the constructor as one of the two concrete provider
        /// types. Every statement in this class comes from it, so the SQL dialect stays fixed for
        /// the life of the instance.
        /// </summary>
        private readonly QueryProvider _provider;
        /// <summary>
        /// Resolved from the IoC container only when logger is first read, so building this class
        /// does not resolve a logger. Entries are written under the NotificationDataAccess category
        /// type given here.
        /// </summary>
        private readonly Lazy<ILogger<Notifications.NotificationDataAccess>> lazyLogger = Ioc.IoC.Instance().GetLazy<ILogger<Notifications.NotificationDataAccess>>();
        /// <summary>
        /// Reading this property forces the lazy resolution. Only the view-target insert path reads
        /// it.
        /// </summary>
        private ILogger<Notifications.NotificationDataAccess> logger => this.lazyLogger.Value;

        /// <summary>
        /// The constructor picks the query provider from this.Settings, which comes from
        /// BaseDataAccess, so Settings must be usable by the time the base constructor has run.
        /// </summary>
        public ReportsDataAccess()
        {
            // The factory gets the base provider type and the MsSql and Firebird implementations,
            // and returns the implementation that matches the database in Settings, typed as
            // QueryProvider.
            _provider = DbFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(
                this.Settings);
        }

        #region IReportsDataAccess Members


        /// <summary>
        /// Loads one template with its targets and recipients. The main row, targets and recipients
        /// are read by three queries on one controller, and ReportTemplateNotFoundException is
        /// thrown before any target or recipient query runs.
        /// </summary>
        public ReportTemplate GetTemplate(int templateId)
        {
            ReportTemplate reportTemplate;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);
                reportTemplate = dbController.Select(_provider.SelectReportTemplateById, parameters, ReportsConverter.GetReportTemplate);
                // A non-positive Id is taken to mean the select found no row; the converter result
                // is checked instead of a null.
                if (reportTemplate.Id <= 0)
                {
                    //throw not found exception
                    throw new ReportTemplateNotFoundException();
                }
                // Targets and recipients are loaded with the same controller after the main row,
                // and only once the template is known to exist.
                reportTemplate.TargetIds = GetTemplateTargets(dbController, templateId, reportTemplate.SourceType);
                // Recipients are copied into an array by GetReportTemplateRecipients, so they are
                // already read when the controller is disposed at the end of the using block.
                reportTemplate.Recepients = GetReportTemplateRecipients(dbController, templateId);
            }

            return reportTemplate;
        }

        /// <summary>
        /// Follows the same steps as GetTemplate, but uses the details query and converter to fill
        /// a ReportTemplateDetails. It also throws ReportTemplateNotFoundException when the
        /// returned Id is not positive.
        /// </summary>
        public ReportTemplateDetails GetTemplateDetails(int templateId)
        {
            ReportTemplateDetails reportTemplate;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);
                reportTemplate = dbController.Select(_provider.SelectReportTemplateDetailsById, parameters, ReportsConverter.GetReportTemplateDetails);
                if (reportTemplate.Id <= 0)
                {
                    //throw not found exception
                    throw new ReportTemplateNotFoundException();
                }
                reportTemplate.TargetIds = GetTemplateTargets(dbController, templateId, reportTemplate.SourceType);
                reportTemplate.Recepients = GetReportTemplateRecipients(dbController, templateId);
            }

            return reportTemplate;
        }

        /// <summary>
        /// Returns every template row with no filter or paging. It reuses the row converter of
        /// GetTemplatesPage, so both methods produce the same ReportTemplateRow shape.
        /// </summary>
        public IEnumerable<ReportTemplateRow> GetAllTemplates()
        {
            IEnumerable<ReportTemplateRow> result;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                result = dbController.Select(_provider.SelectAllReportTemplates, ReportsConverter.GetTemplatesPage);
            }

            return result;
        }

        /// <summary>
        /// Builds one page of templates plus the total number of matches, both read on one
        /// controller. The page size, ordering and locale handling are in the query text the
        /// provider builds from the request, not in this method.
        /// </summary>
        public ReportTemplatePage GetTemplatesPage(GetReportTemplatesRequest request, string locale)
        {
            var result = new ReportTemplatePage();

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                // Only request.SearchValue is bound as a parameter; the other request fields reach
                // the database only through the query text built below.
                var parameters = ReportsDbParamsHelper.CreateTemplateSearchParams(dbController, request.SearchValue);

                // The locale is passed into query building, so the same request can give different
                // SQL for different locales.
                var query = _provider.SelectReportTemplates(request, locale);

                result.ReportTemplates = dbController.Select(query, parameters, ReportsConverter.GetTemplatesPage);

                var countQuery = _provider.SelectTemplatesCount(request, locale);

                // The count query reuses the search parameters of the page query so the total
                // matches the same filter.
                result.TotalTemplateCount = dbController.Select(countQuery, parameters, ReportsConverter.GetTotalCount);
            }

            return result;
        }


        /// <summary>
        /// Reads the editable template properties with targets but without recipients. It throws
        /// ReportTemplateNotFoundException when the returned Id is not positive, the same check
        /// GetTemplate uses.
        /// </summary>
        public ReportTemplateDbModel GetTemplateProperties(int templateId)
        {
            ReportTemplateDbModel reportTemplate;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);
                reportTemplate = dbController.Select(_provider.SelectReportTemplateProperties, parameters, ReportsConverter.GetTemplateProperties);
                if (reportTemplate.Id <= 0)
                {
                    //throw not found exception
                    throw new ReportTemplateNotFoundException();
                }
                reportTemplate.TargetIds = GetTemplateTargets(dbController, templateId, reportTemplate.SourceType);
            }

            return reportTemplate;
        }

        /// <summary>
        /// Returns the task linked to one template. The converter decides when the result is null,
        /// and no not-found exception is thrown here.
        /// </summary>
        public int? GetTemplateTask(int templateId)
        {
            int? taskId;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);
                taskId = dbController.Select(_provider.SelectTemplateTask, parameters, ReportsConverter.GetTemplateTask);
            }
            return taskId;
        }

        /// <summary>
        /// Returns the task ids for a set of templates. templateIds is enumerated several times
        /// (Count, then Select), so a lazy sequence passed in is evaluated more than once.
        /// </summary>
        public IEnumerable<int> GetTemplatesTasks(IEnumerable<int> templateIds)
        {
            IEnumerable<int> taskIds;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                // Lists small enough for the database's parameter limit use one bound parameter
                // per id; larger lists go through DataAccessUnlimitedHelper, which builds the
                // query from the values rather than from parameters. addedParameters counts the
                // extra parameter the query needs beyond the ids.
                if (BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), templateIds.Count(), addedParameters: 1))
                {
                    // The ids are turned into strings because the list parameter helper takes a
                    // string array. It returns the query text and the parameter array, which must
                    // be used together.
                    var dbParamsForList = ReportsDbParamsHelper.CreateTemplatesParams(dbController, templateIds.Select(x => x.ToString()).ToArray(), _provider.SelectTemplatesTasks);

                    taskIds = dbController.Select(dbParamsForList.Query, dbParamsForList.ParametersArray, ReportsConverter.GetTemplatesTasks);
                }
                else
                {
                    // Unlimited branch: each id is wrapped in an anonymous object under the
                    // TemplateIds property, and "@templateIds" names the placeholder in the query
                    // that the helper fills with those values.
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = templateIds.Select(x => new { TemplateIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, _provider.SelectTemplatesTasks, "@templateIds");

                    // No parameters are passed here because the ids are already part of the query
                    // text.
                    taskIds = dbController.Select(query, ReportsConverter.GetTemplatesTasks);
                }
            }
            return taskIds;
        }

        /// <summary>
        /// Same two-branch flow as GetTemplatesTasks, but the result maps each template id to a
        /// task id that may be null, instead of a flat list of task ids.
        /// </summary>
        public IDictionary<int, int?> GetTemplatesTasksWithNullableTasks(IEnumerable<int> templateIds)
        {
            IDictionary<int, int?> taskIds;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), templateIds.Count(), addedParameters: 1))
                {
                    var dbParamsForList = ReportsDbParamsHelper.CreateTemplatesParams(dbController, templateIds.Select(x => x.ToString()).ToArray(), _provider.SelectTemplatesTasksWithNullableTaskId);

                    taskIds = dbController.Select(dbParamsForList.Query, dbParamsForList.ParametersArray, ReportsConverter.GetTemplatesTasksWithNullableValues);
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = templateIds.Select(x => new { TemplateIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, _provider.SelectTemplatesTasksWithNullableTaskId, "@templateIds");

                    taskIds = dbController.Select(query, ReportsConverter.GetTemplatesTasksWithNullableValues);
                }
            }

            return taskIds;
        }

        /// <summary>
        /// Updates the template row, then replaces its targets and recipients with the values in
        /// reportTemplate. Targets are always deleted, but new ones are inserted only for the
        /// Device and View source types. The whole reportTemplate.Recepients list is written again,
        /// not only the changed entries.
        /// </summary>
        public void EditTemplate(ReportTemplateDbModel reportTemplate)
        {
            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateUpdateParams(dbController, reportTemplate);
                dbController.ExecuteNonQuery(_provider.UpdateTemplate, parameters);
                // Targets and recipients are replaced by delete-then-insert. These steps and the
                // template update are separate statements, so a failure partway through can leave
                // the template updated with its old targets removed and new ones not yet inserted.
                DeleteTargets(dbController, reportTemplate.Id);
                // Target insertion opens and commits its own transaction on this controller,
                // covering only the target rows.
                InsertTemplateTargets(dbController, reportTemplate.Id, reportTemplate.SourceType, reportTemplate.TargetIds);
                DeleteReportRecipients(dbController, reportTemplate.Id);
                InsertReportTemplateRecipients(dbController, reportTemplate.Id, reportTemplate);
            }
        }

        /// <summary>
        /// Works on the caller's controller and does not open or dispose one, so it runs inside
        /// whatever connection or transaction the caller has.
        /// </summary>
        public void DeleteReportRecipients(IDbController dbController, int templateId)
        {
            var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);
            dbController.ExecuteNonQuery(_provider.DeleteTemplateEmailRecipients, parameters);
        }

        /// <summary>
        /// Inserts one row per recipient with a single command. It uses the caller's controller and
        /// opens no transaction of its own.
        /// </summary>
        public void InsertReportTemplateRecipients(IDbController dbController, int templateId, ReportTemplateDbModel reportTemplate)
        {
            // A null recipient list inserts nothing, which after a delete in EditTemplate leaves
            // the template with no recipients.
            if (reportTemplate.Recepients == null)
                return;

            // The recipient parameter starts as DBNull and is overwritten before each execution;
            // the template id parameter stays fixed for every row.
            var recipientParam = dbController.CreateParameter("recipient", DBNull.Value);

            // The template id parameter is bound once for every row. Both parameter objects must
            // be attached to the command before the loop changes the recipient value.
            var query = dbController.CreateCommand(_provider.InsertTemplateEmailRecipient,
                                                    dbController.CreateParameter("id", templateId),
                                                    recipientParam);

            foreach (var recipient in reportTemplate.Recepients)
            {
                // Recipients are inserted exactly as listed, so a duplicate address becomes a
                // second insert and no check is made here.
                recipientParam.Value = recipient;

                query.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets the enabled flag on the given templates. It returns the affected-row count that
        /// ExecuteNonQuery reports, which can differ from the number of ids passed in.
        /// </summary>
        public int EnableTemplates(IEnumerable<int> templateIds, bool isEnable)
        {
            int numberOfModifiedRows;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                // The enable flag parameter is created first and the id parameters are appended,
                // so the enable parameter is passed in both branches.
                var parameters = ReportsDbParamsHelper.CreateTemplateEnableParams(dbController, isEnable).ToList();
                if (BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), templateIds.Count(), addedParameters: 1))
                {
                    // The list helper rewrites the enable query for the id list. Its parameters
                    // are appended after the enable flag, so the final array holds the flag first
                    // and then one entry per id.
                    var dbParamsForList = ReportsDbParamsHelper.CreateTemplatesParams(dbController, templateIds.Select(x => x.ToString()).ToArray(), _provider.EnableTemplates);

                    parameters.AddRange(dbParamsForList.ParametersArray);

                    numberOfModifiedRows = dbController.ExecuteNonQuery(dbParamsForList.Query, parameters.ToArray());
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = templateIds.Select(x => new { TemplateIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, _provider.EnableTemplates, "@templateIds");

                    // The unlimited query text is built through the same helper used for selects,
                    // and the enable flag still goes in as a bound parameter.
                    numberOfModifiedRows = dbController.ExecuteNonQuery(query, parameters.ToArray());
                }
            }

            return numberOfModifiedRows;
        }

        /// <summary>
        /// Builds the counters report for the given devices over the requested time range. Rows
        /// come back filtered by the date condition assembled below and, in the parameterized
        /// branch, by the device id parameters.
        /// </summary>
        public IEnumerable<CounterReport> GetCountersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<CounterReport> report;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                // The settings name the condition and give the table alias and date column it
                // filters on, together with the requested start and end times.
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("countersCondition", "cnt", "added_time"),
                                                            dbParameters.StartTime, dbParameters.EndTime);

                // The query text is assembled from the date-range condition settings before the
                // device list is bound; the same text feeds both the parameterized and the
                // unlimited branch.
                var requestedQuery = ReportQueryConditionsHelper.ConvertStringQuery(_provider, querySettings, _provider.GetCountersReport, _provider.GetCountersReportLastDate);

                if (BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Count(), addedParameters: 1))
                {
                    // In this branch the helper binds the device ids together with the start and
                    // end times, so one parameter array covers both the list and the range.
                    var dbParamsForList = ReportsDbParamsHelper.CreateDevicesParams(dbController, deviceIds.ToArray(), requestedQuery, dbParameters.StartTime, dbParameters.EndTime);

                    report = dbController.Select(dbParamsForList.Query,
                                                                dbParamsForList.ParametersArray,
                                                                reader => ReportsConverter.GetCountersReport(reader));
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = deviceIds.Select(x => new { DeviceIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, requestedQuery, "@deviceIds");

                    // In the unlimited branch only the start and end range parameters are bound,
                    // because the device ids are already written into the query text.
                    var parameters = ReportsDbParamsHelper.CreateReportRangeParameters(dbController, dbParameters.StartTime, dbParameters.EndTime);

                    report = dbController.Select(query,
                                                                parameters,
                                                                reader => ReportsConverter.GetCountersReport(reader));
                }
            }

            return report;
        }

        /// <summary>
        /// Builds the device properties report over the requested time range. It uses the same
        /// two-branch device handling as the counters report, with a date condition on two tables.
        /// </summary>
        public IEnumerable<PropertiesReport> GetDevicePropertiesReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<PropertiesReport> report;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("countersCondition", "cnt", "added_time"),
                                                            dbParameters.StartTime, dbParameters.EndTime);
                // The properties report filters two tables by date, so a second condition on the
                // toner alias is added to the range settings.
                querySettings.AddTableFieldDateTime(new ReportQueryConditionSettings("tonersCondition", "dt", "added_time"));

                var requestedQuery = ReportQueryConditionsHelper.ConvertStringQuery(_provider, querySettings, _provider.GetDevicePropertiesReport, _provider.GetDevicePropertiesReportLastDate);

                // The parameter-limit check counts only the device ids plus one extra; the date
                // range parameters are not part of that count.
                if (BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Count(), addedParameters: 1))
                {
                    var dbParamsForList = ReportsDbParamsHelper.CreateDevicesParams(dbController, deviceIds.ToArray(), requestedQuery, dbParameters.StartTime, dbParameters.EndTime);

                    report = dbController.Select(dbParamsForList.Query,
                                                                dbParamsForList.ParametersArray,
                                                                reader => ReportsConverter.GetPropertiesReport(reader));
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = deviceIds.Select(x => new { DeviceIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, requestedQuery, "@deviceIds");

                    var parameters = ReportsDbParamsHelper.CreateReportRangeParameters(dbController, dbParameters.StartTime, dbParameters.EndTime);

                    report = dbController.Select(query,
                                                                parameters,
                                                                reader => ReportsConverter.GetPropertiesReport(reader));
                }
            }

            return report;
        }

        /// <summary>
        /// Builds the errors report. The date condition here uses the receive_time column on the
        /// "da" alias rather than added_time, and the device handling matches the counters report.
        /// </summary>
        public IEnumerable<ErrorsReport> GetErrorsReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<ErrorsReport> report;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("errorCondition", "da", "receive_time"),
                                                            dbParameters.StartTime, dbParameters.EndTime);

                var requestedQuery = ReportQueryConditionsHelper.ConvertStringQuery(_provider, querySettings, _provider.GetErrorTotalsReport, _provider.GetErrorTotalsReportLastDate);

                if (BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Count(), addedParameters: 1))
                {
                    var dbParamsForList = ReportsDbParamsHelper.CreateDevicesParams(dbController, deviceIds.ToArray(), requestedQuery, dbParameters.StartTime, dbParameters.EndTime);

                    report = dbController.Select(dbParamsForList.Query,
                                                                dbParamsForList.ParametersArray,
                                                                reader => ReportsConverter.GetErrorsReport(reader));
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = deviceIds.Select(x => new { DeviceIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, requestedQuery, "@deviceIds");

                    var parameters = ReportsDbParamsHelper.CreateReportRangeParameters(dbController, dbParameters.StartTime, dbParameters.EndTime);

                    report = dbController.Select(query,
                                                                parameters,
                                                                reader => ReportsConverter.GetErrorsReport(reader));
                }
            }

            return report;
        }

        /// <summary>
        /// Builds the toner report for the given devices. Toner rows in the range are read for all
        /// devices, each requested device's color capability is looked up, and both results are
        /// joined in memory.
        /// </summary>
        public IEnumerable<TonersReport> GetTonersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("tonerCondition", "tp", "added_time"),
                                                            dbParameters.StartTime, dbParameters.EndTime);

                // The query text is assembled from the range settings with the regular and
                // LastDate toner queries, in the same way as the other reports.
                var requestedQuery = ReportQueryConditionsHelper.ConvertStringQuery(_provider, querySettings, _provider.GetTonerReport, _provider.GetTonerReportLastDate);



                // The device list passed here is empty, so the toner query is not narrowed by
                // device; every device's rows in the range come back and are filtered against
                // deviceIds in memory below.
                var parameters = ReportsDbParamsHelper.CreateDevicesParams(dbController, new string[] { }, requestedQuery, dbParameters.StartTime, dbParameters.EndTime);

                // The toner query binds only the range values that CreateDevicesParams adds,
                // because it receives an empty device list.
                var tonersReport = dbController.Select(parameters.Query,
                                                                parameters.ParametersArray,
                                                                reader => ReportsConverter.GetTonersReport(reader));

                // The capability parameters are built with the device-query helper that
                // GetReportDeviceInformation also uses; each result item pairs a device id (Item1)
                // with a capability flag (Item2).
                var colorParameters = Device.DbParamsHelper.CreateSelectDevicesParams(dbController, deviceIds.ToArray(), _provider.SelectDeviceColorCapability);

                // The capability lookup alone goes through the parameter-limit check, so a long
                // device list switches it to the unlimited query while the toner query above is
                // unaffected.
                var devicesColorCapability = BaseUnlimitedHelper
                    .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Count(), addedParameters: 1)
                    ? dbController.Select(colorParameters.Query, colorParameters.ParametersArray,
                                                                 reader => ReportsConverter.GetDevicesCapability(reader))
                    : dbController.Select(new DataAccessUnlimitedHelper(dbController).GetSelectUnlimitedQuery(deviceIds.Select(x => new { DeviceIds = x }), _provider.SelectDeviceColorCapability, "@deviceIds"),
                                                                 reader => ReportsConverter.GetDevicesCapability(reader));

                var tonersResult = new List<TonersReport>();

                // Rows for devices outside deviceIds are dropped. A device whose color capability
                // is not true keeps only its black toner rows; a color-capable device keeps every
                // toner.
                foreach (var report in tonersReport)
                {
                    // deviceIds is scanned again for every toner row, and devicesColorCapability
                    // is scanned by First for every kept row. The cost grows with rows times
                    // devices.
                    if (deviceIds.Contains(report.DeviceId))
                    {
                        // First throws InvalidOperationException when a requested device has toner
                        // rows but no color-capability row.
                        var deviceSettings = devicesColorCapability.First(x => report.DeviceId == x.Item1);

                        // deviceSettings.Item2 is compared with "!= true", so a null capability is
                        // treated the same as false and only black toner is kept.
                        if (deviceSettings.Item2 != true && report.Toner != TonerColor.Black.ToString())
                            continue;
                        else
                        {
                            tonersResult.Add(report);
                        }
                    }
                }

                // The list is built fully before returning, so it does not depend on the
                // controller that is disposed after this line. Rows keep the order in which the
                // query returned them.
                return tonersResult;
            }
        }


        /// <summary>
        /// Saves the latest generation status of one template as a single update, with no check
        /// that the template exists.
        /// </summary>
        public void UpdateTemplateStatus(int templateId, GenerationStatus latestStatus)
        {
            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateStatusUpdateParams(dbController, templateId, latestStatus);
                dbController.ExecuteNonQuery(_provider.UpdateTemplateStatus, parameters);
            }
        }

        /// <summary>
        /// Creates a template and returns its new id. Targets are inserted in their own transaction
        /// and recipients outside it, so a recipient failure leaves the template and its targets
        /// stored.
        /// </summary>
        public int AddTemplate(ReportTemplateDbModel reportTemplate)
        {
            int templateId;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateAddParams(dbController, reportTemplate);
                // The insert query returns the new template id as a scalar; the cast assumes a
                // non-null int result, and the id is needed before targets and recipients can be
                // inserted.
                templateId = (int)dbController.ExecuteScalar(_provider.AddTemplate, parameters);
                // Targets are written with the id returned just above, so they belong to the new
                // row even when the caller's model carries a different Id.
                InsertTemplateTargets(dbController, templateId, reportTemplate.SourceType, reportTemplate.TargetIds);
                InsertReportTemplateRecipients(dbController, templateId, reportTemplate);
            }

            return templateId;
        }

        /// <summary>
        /// Deletes templates by id in either the parameterized or the unlimited form. The
        /// affected-row count is discarded, so ids that do not exist give no signal.
        /// </summary>
        public void DeleteScheduleReports(int[] templateIds)
        {
            using (var connection = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                if (BaseUnlimitedHelper
                   .IsQueryWithParametersAllowed(connection.GetDatabaseName(), templateIds.Count(), addedParameters: 1))
                {
                    var dbParamsForList = ReportsDbParamsHelper.CreateTemplatesParams(connection, templateIds.Select(x => x.ToString()).ToArray(), _provider.DeleteTemplates);

                    connection.ExecuteNonQuery(dbParamsForList.Query, dbParamsForList.ParametersArray);
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(connection);

                    var input = templateIds.Select(x => new { TemplateIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, _provider.DeleteTemplates, "@templateIds");

                    connection.ExecuteNonQuery(query);
                }
            }
        }

        /// <summary>
        /// Stores the resubmit values of the template in one update statement; targets and
        /// recipients are not touched.
        /// </summary>
        public void ResubmitTemplate(ReportTemplateDbModel reportTemplate)
        {
            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateTemplateResubmitUpdateParams(dbController, reportTemplate);
                dbController.ExecuteNonQuery(_provider.UpdateResubmitTemplate, parameters);
            }
        }

        /// <summary>
        /// Returns a dictionary from template id to enabled state, built by the converter. The
        /// result is returned from inside the using block, so the controller is disposed after the
        /// converter has run.
        /// </summary>
        public Dictionary<int, bool> GetEnabledScheduledReportStatus(IEnumerable<int> scheduledIds)
        {
            using (var connection = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Always takes the parameterized path with no check against the parameter limit,
                // unlike the other list queries.
                var dbParamsForList = ReportsDbParamsHelper.CreateTemplatesParams(connection, scheduledIds.Select(x => x.ToString()).ToArray(), _provider.SelectEnabledScheduledReportStatus);

                return connection.Select(dbParamsForList.Query, dbParamsForList.ParametersArray, ReportsConverter.ReportsEnabledConverters);
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns null for any source type other than Devices or Views, so callers may get a null
        /// TargetIds.
        /// </summary>
        IEnumerable<string> GetTemplateTargets(IDbController dbController, int templateId, ReportSourceType sourceType)
        {
            // Stays null when the switch matches no case, which the summary above describes.
            IEnumerable<string> target = null;

            var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);

            switch (sourceType)
            {
                case ReportSourceType.Device:
                    // Device targets are read directly as strings.
                    target = dbController.Select(_provider.SelectReportTemplateDevices, parameters, ReportsConverter.GetReportTemplateDevices);
                    break;
                case ReportSourceType.View:
                    // View ids are read as numbers and turned into strings so both target kinds
                    // share one IEnumerable<string>.
                    target = dbController.Select(_provider.SelectReportTemplateViews, parameters, ReportsConverter.GetReportTemplateViews)
                                        .Select(x => x.ToString());
                    break;
            }

            return target;
        }

        /// <summary>
        /// Binds the template id under the name "id" directly instead of through the template-id
        /// helper, and copies the recipients into an array before returning.
        /// </summary>
        IEnumerable<string> GetReportTemplateRecipients(IDbController dbController, int templateId)
        {
            var parameters = new IDbDataParameter[]
                {
                    dbController.CreateParameter("id", templateId),
                };

            return dbController.SelectMultiple<string>(_provider.SelectTemplateEmailRecipients, parameters, ReportsConverter.GetEmailRecipients).ToArray();
        }

        /// <summary>
        /// Sends each source type to its own insert routine. Source types other than Device and
        /// View insert nothing, which matches GetTemplateTargets returning null for them.
        /// </summary>
        void InsertTemplateTargets(IDbController dbController, int templateId, ReportSourceType sourceType, IEnumerable<string> targets)
        {
            switch (sourceType)
            {
                case ReportSourceType.Device:
                    InsertTemplateDeviceTargets(dbController, templateId, targets);
                    break;
                case ReportSourceType.View:
                    InsertTemplateViewsTargets(dbController, templateId, targets);
                    break;
            }
        }

        /// <summary>
        /// Inserts device targets inside a transaction on the caller's controller. Each device id
        /// is written by one execution of a shared command, and the commit happens only when all of
        /// them succeed.
        /// </summary>
        void InsertTemplateDeviceTargets(IDbController dbController, int templateId, IEnumerable<string> targets)
        {
            var completed = false;
            try
            {
                dbController.BeginTransaction();

                // The batch size is the database's parameter limit for this database name, as
                // reported by the helper.
                var batchSize = BaseUnlimitedHelper.MaximumParametersNumber(dbController.GetDatabaseName());
                // Batching by the database's parameter limit only groups the ids; each id is still
                // inserted with its own command execution, so batch size does not change the
                // statement count.
                var batch = targets.Batch(batchSize).Select(x => x.ToArray());

                // One command is built with a reusable parameter and only its value changes per
                // row, so the command text and parameter objects are created once for the whole
                // loop.
                var deviceIdParam = dbController.CreateParameter("deviceId", DBNull.Value);
                // The template id is bound once; only the device id value changes between
                // executions.
                var query = dbController.CreateCommand(_provider.InsertTemplateDevicesQuery, dbController.CreateParameter("templateId", templateId), deviceIdParam);

                foreach (var unit in batch)
                {
                    foreach (var deviceId in unit)
                    {
                        deviceIdParam.Value = deviceId;

                        query.ExecuteNonQuery();
                    }
                }
                completed = true;
            }
            finally
            {
                // Commit runs only when every insert succeeded; when an insert throws, the
                // transaction is left uncommitted and the exception propagates.
                if (completed)
                    dbController.Commit();
            }
        }

        /// <summary>
        /// Same insert pattern as the device routine but for view targets. It also logs the failure
        /// before passing the exception on to the caller.
        /// </summary>
        void InsertTemplateViewsTargets(IDbController dbController, int templateId, IEnumerable<string> targets)
        {
            var completed = false;
            try
            {
                dbController.BeginTransaction();

                var batchSize = BaseUnlimitedHelper.MaximumParametersNumber(dbController.GetDatabaseName());
                // View targets arrive as strings and are parsed to int before insertion; a
                // non-numeric id throws FormatException, which the catch below logs.
                var batch = targets.Select(int.Parse).Batch(batchSize).Select(x => x.ToArray());

                var viewIdParam = dbController.CreateParameter("viewId", DBNull.Value);
                var query = dbController.CreateCommand(_provider.InsertTemplateViewsQuery, dbController.CreateParameter("templateId", templateId), viewIdParam);

                // int.Parse runs lazily while this loop enumerates the batches, so a parse failure
                // happens inside the try, is logged, and stops the commit.
                foreach (var unit in batch)
                {
                    foreach (var targetId in unit)
                    {
                        viewIdParam.Value = targetId;

                        query.ExecuteNonQuery();
                    }
                }
                completed = true;
            }
            catch (Exception ex)
            {
                // The whole exception, including its stack trace text, goes into the log message.
                // The bare throw that follows rethrows the original exception with its stack
                // intact.
                logger.LogError($"InsertTemplateViewsTargets() has failed. Exception details: {ex}");
                throw;
            }
            finally
            {
                if (completed)
                    dbController.Commit();
            }
        }

        /// <summary>
        /// Deletes all targets of a template with one statement, without looking at the source
        /// type. Device and view targets are both handled by the provider's single DeleteTargets
        /// query.
        /// </summary>
        void DeleteTargets(IDbController dbController, int templateId)
        {
            var parameters = ReportsDbParamsHelper.CreateTemplateIdParams(dbController, templateId);
            dbController.ExecuteNonQuery(_provider.DeleteTargets, parameters);
        }

        #region Report

        /// <summary>
        /// Returns one page of generated reports plus the total number of matches. The filter comes
        /// from the request's search columns, conditions, values and match-all flag, read for the
        /// given locale.
        /// </summary>
        public ReportPage GetReports(GetReportRequest request, string locale)
        {
            var result = new ReportPage();

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                string conditionValue = null;
                // The constraint is built before any parameters, because the parameter helper
                // derives both the bound values and conditionValue from it.
                var constraint = ReportQueryHelper.CreateConstraint(request.SearchColumns, request.Conditions,
                    request.SearchValues, request.MatchAllCriteria, locale);

                // conditionValue comes from the search constraint and is used when building both
                // the page query and the count query, so the two share the same filter and the
                // same parameters.
                var parameters = ReportsDbParamsHelper.CreateReportSearchParams(dbController, constraint,
                    request.MatchAllCriteria, locale, out conditionValue);

                var query = _provider.SelectReports(request, conditionValue, locale);

                // The page and count queries use the same parameter array on one controller, in
                // this order.
                result.Reports = dbController.Select(query, parameters, ReportsConverter.GetReports);

                var countQuery = _provider.SelectReportCount(request, conditionValue, locale);

                result.TotalCount = dbController.Select(countQuery, parameters, ReportsConverter.GetTotalCount);
            }

            return result;
        }

        /// <summary>
        /// Counts every report with no filter; the search criteria used by GetReports do not apply
        /// here.
        /// </summary>
        public int GetReportsCount()
        {
            var ret = default(int);

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                ret = dbController.Select(_provider.SelectReportsCount, ReportsConverter.GetTotalCount);
            }

            return ret;
        }

        /// <summary>
        /// Reads the details of one report bound as "report_id". The returned value is whatever the
        /// converter produces for the selected row.
        /// </summary>
        public ReportDetails GetReportDetails(int id)
        {
            ReportDetails report = null;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = new IDbDataParameter[]
                {
                    dbController.CreateParameter("report_id", id)
                };

                report = dbController.Select(_provider.GetReportDetails, parameters, ReportsConverter.GetReportDetails);
            }

            return report;
        }

        /// <summary>
        /// Sets the same priority flag on every listed report. With an empty id list the
        /// transaction still begins and commits, and true is returned without any update.
        /// </summary>
        public bool ChangeReportPriority(IEnumerable<int> reportIds, ReportPriorityFlag priorityFlag)
        {
            using (var dbController = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // All priority updates run in one transaction and one reused command; the method
                // returns true whenever no exception is thrown.
                dbController.BeginTransaction();

                var reportIdParam = dbController.CreateParameter("report_id", DBNull.Value);
                // The priority flag parameter is bound once; only the report id value changes on
                // each execution.
                var query = dbController.CreateCommand(_provider.ChangeReportPriority, reportIdParam, dbController.CreateParameter("priority_flag", priorityFlag));

                foreach (var row in reportIds)
                {
                    reportIdParam.Value = row;

                    query.ExecuteNonQuery();
                }

                dbController.Commit();
            }

            return true;
        }

        /// <summary>
        /// Inserts a report and returns the id that the insert query gives back as a scalar, cast
        /// straight to int.
        /// </summary>
        public int AddReport(ReportDetails report)
        {
            var created = 0;

            using (var dbController = DbFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = ReportsDbParamsHelper.CreateReportAddParams(dbController, report);
                created = (int)dbController.ExecuteScalar(_provider.AddReportDetails, parameters);
            }

            return created;
        }

        public bool DeleteReports(IEnumerable<int> reportIds)
        {
            int deleted = 0;

            using (var connection = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                if (BaseUnlimitedHelper
                   .IsQueryWithParametersAllowed(connection.GetDatabaseName(), reportIds.Count(), addedParameters: 1))
                {
                    var dbParamsForList = BaseDbParamsHelper.CreateListParams(connection,
                                            values: reportIds.Select(x => x.ToString()).ToArray(),
                                            paramName: "@report_ids",
                                            query: _provider.DeleteReports);

                    // The affected-row count drives the result. Example: deleting ids 5 and 7 when
                    // both exist gives 2 and the method returns true; if neither exists it gives 0
                    // and returns false.
                    deleted = connection.ExecuteNonQuery(dbParamsForList.Query, dbParamsForList.ParametersArray);
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(connection);

                    var input = reportIds.Select(x => new { ReportIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, _provider.DeleteReports, "@report_ids");

                    deleted = connection.ExecuteNonQuery(query);
                }
            }

            // True when at least one row was deleted.
            return deleted > 0;
        }

        /// <summary>
        /// Writes new report and template names for predefined reports. Each dictionary key with
        /// its ReportName and TemplateName becomes one update statement.
        /// </summary>
        public void UpdatePredefinedReportNames(IDictionary<int, TemplateNames> reportNames)
        {
            // Null or empty input returns before any connection is opened.
            if (reportNames == null || !reportNames.Any())
            {
                return;
            }

            using (var connection = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Name updates are committed together only after every row succeeds.
                connection.BeginTransaction();

                foreach (var reportName in reportNames)
                {
                    // The key and both names are bound as a fresh parameter set for each entry,
                    // unlike the reused single command in the priority update.
                    var reportNameParameter = ReportsDbParamsHelper.CreateReportNameParameter(
                                                                                connection,
                                                                                reportName.Key,
                                                                                reportName.Value.ReportName,
                                                                                reportName.Value.TemplateName);

                    connection.ExecuteNonQuery(_provider.UpdateReportTemplateName, reportNameParameter);
                }

                // Commit is reached only after every update has run; an exception leaves the loop
                // before this call.
                connection.Commit();
            }
        }

        /// <summary>
        /// Returns the report and template names for the given templates, keyed by template id. The
        /// parameter helper is given the whole id list with no parameter-limit check, unlike the
        /// other list queries.
        /// </summary>
        public IDictionary<int, TemplateNames> GetTemplateNames(IEnumerable<int> templateIds)
        {
            using (var connection = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = ReportsDbParamsHelper.CreateGetTemplateNames(connection, templateIds, _provider.SelectTemplateNames);

                return connection.Select(parameter.Query, parameter.ParametersArray, ReportsConverter.GetReportTemplateNames);
            }
        }

        #endregion

        #region Report device

        /// <summary>
        /// Returns report-related device information keyed by device id string. It uses the same
        /// two-branch limit handling as the report queries.
        /// </summary>
        public IDictionary<string, ReportDeviceInfo> GetReportDeviceInformation(IEnumerable<string> deviceIds)
        {
            // An empty device list returns an empty dictionary without touching the database.
            if (deviceIds.Any() == false)
            {
                return new Dictionary<string, ReportDeviceInfo>();
            }

            using (var dbController = DbFactory.CreateController(this.Settings, this.ConnectionString))
            {
                if (BaseUnlimitedHelper
                   .IsQueryWithParametersAllowed(dbController.GetDatabaseName(), deviceIds.Count(), addedParameters: 1))
                {
                    // The device-query helper shared with the toner capability lookup binds the
                    // ids for the report device query.
                    var parameters = Device.DbParamsHelper.CreateSelectDevicesParams(dbController, deviceIds.ToArray(), this._provider.SelectReportDeviceInfo);

                    return dbController.Select(parameters.Query, parameters.ParametersArray, ReportsConverter.GetReportDeviceInfo);
                }
                else
                {
                    var helper = new DataAccessUnlimitedHelper(dbController);

                    var input = deviceIds.Select(x => new { DeviceIds = x });

                    var query = helper.GetSelectUnlimitedQuery(input, _provider.SelectReportDeviceInfo, "@deviceIds");

                    // The ids are already written into the query text by the helper, so no
                    // parameters are passed.
                    return dbController.Select(query, ReportsConverter.GetReportDeviceInfo);
                }
            }
        }

        #endregion

        #endregion
    }
}
