/*
 * Reads and writes device notification templates and their child rows (email recipients, device or
 * view targets, linked tasks) through a database controller created per call by DatabaseFactory. A
 * provider-specific QueryProvider, chosen once in the constructor, supplies every SQL string. Each
 * method that reaches the database opens and disposes its own controller. The methods that write
 * run their statements inside one transaction and commit at the end. AddTemplate inserts the
 * parent row first and reuses its returned identifier as @id for every child insert; GetTemplate
 * reloads those child rows with a single shared @id parameter. Lookups that do not find exactly
 * one usable row throw NotificationTemplateNotFoundException.
 */
namespace OBROVIK.DataAccess.Data.NotificationTemplates
{
    using System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;
    
    using Microsoft.Extensions.Logging;

    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.NotificationTemplates.Queries;
    using OBROVIK.DataAccess.Data.Notifications.Converters;
    using OBROVIK.DataAccess.Data.Notifications.Helpers;
    using OBROVIK.DataAccess.DbController.Common;
    using OBROVIK.DataAccess.DbController.Controller;
    using OBROVIK.DataAccess.DbController.Models;
    using OBROVIK.DataAccess.DbController;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.DomainModel.Notifications;
    using OBROVIK.Utility.DomainModel.Notifications.Service;
    using OBROVIK.Utility.DomainModel.Notifications.Service.Device;
    using OBROVIK.Utility.DomainModel.Notifications.Service.Device.Enum;
    using OBROVIK.Utility.Ioc;

    /// <summary>
    /// Data access class for notification templates.
    /// </summary>
    public class DeviceNotificationTemplateDataAccess : BaseDataAccess, IDeviceNotificationTemplateDataAccess
    {

        /// <summary>
        /// Lazy logger instance.
        /// </summary>
        private readonly Lazy<ILogger<DeviceNotificationTemplateDataAccess>> _lazyLogger;

        /// <summary>
        /// Instance of logger.
        /// </summary>
        private ILogger<DeviceNotificationTemplateDataAccess> _logger => _lazyLogger.Value;

        /// <summary>
        /// Instance of <see cref="QueryProvider"/>.
        /// </summary>
        private readonly QueryProvider _queries;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceNotificationTemplateDataAccess"/> class.
        /// </summary>
        public DeviceNotificationTemplateDataAccess()
        {
            // The factory resolves one of the two listed provider types from Settings. Every
            // method reads its SQL from this one instance, so adding a query means overriding it
            // in each provider; the abstract base returns null for anything not overridden.
            this._queries = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Returns a page from the list of notification templates.
        /// </summary>
        /// <param name="filter">Notification filter for the page.</param>
        /// <returns>List of device notification templates.</returns>
        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates(NotificationPageFilter filter)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // The filter becomes page parameters. The Firebird page query reads @min and @max
                // as an inclusive 1-based row range: min 11 and max 20 give SKIP 10 and FIRST 10,
                // which is rows 11 to 20 in create-time order.
                var parameters = NotificationDbParamsHelper.CreateSelectPageParams(controller, filter).ToArray();
                // The list queries join templates to their tasks and keep only matched rows, so a
                // template with no linked task never appears in a page.
                return controller.SelectMultiple(this._queries.SelectTemplatesPerPage, parameters, DeviceNotificationTemplateConverter.GetTemplates);
            }
        }

        /// <summary>
        /// Returns the list of notification templates.
        /// </summary>
        /// <returns>List of device notification templates.</returns>
        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                return controller.SelectMultiple(this._queries.SelectTemplates, DeviceNotificationTemplateConverter.GetTemplates);
            }
        }

        /// <summary>
        /// Returns the count of notification templates.
        /// </summary>
        /// <returns>Count of device notification templates.</returns>
        public int GetTemplatesCount()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // The count query applies the same task-join filter as the list queries, so it
                // matches the number of rows paging can reach. It yields a single row; First()
                // throws InvalidOperationException if the converter returns none.
                return controller.SelectMultiple(this._queries.SelectTemplatesCount, NotificationConverter.GetCount).First();
            }
        }

        /// <summary>
        /// Gets a notification template with the specified identifier.
        /// </summary>
        /// <param name="id">The specified identifier.</param>
        /// <returns>Device notification template.</returns>
        public DeviceNotificationTemplate GetTemplate(int id)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // This one parameter array is reused by every follow-up query below, since they
                // all filter on the same @id.
                var parameters = new[]
                {
                    controller.CreateParameter("id", id),
                };

                // At most one row is expected, but the loop still loads details for every row
                // returned; the count check only happens afterwards.
                var templates = controller.SelectMultiple(this._queries.SelectTemplate, parameters, DeviceNotificationTemplateConverter.GetTemplate);

                foreach (var template in templates)
                {
                    // Recipients are stored as plain rows keyed by template id and loaded in the
                    // order the query returns them.
                    template.EmailRecipients =
                        controller.SelectMultiple(
                            this._queries.SelectTemplateEmailRecipients,
                            parameters,
                            DeviceNotificationTemplateConverter.GetEmailRecipients).ToArray();

                    // Targets live in a different table for each source type. Devices read device
                    // ids and Groups read view ids. Any other value leaves SourceIds as the
                    // converter set it.
                    switch (template.SourceType)
                    {
                        case SourceType.Devices:
                               template.SourceIds =
                                   controller.SelectMultiple(
                                       this._queries.SelectDeviceTemplateTargets,
                                       parameters,
                                       DeviceNotificationTemplateConverter.GetDeviceTargets).ToArray();
                            break;
                        case SourceType.Groups:
                               template.SourceIds =
                                   controller.SelectMultiple(
                                       this._queries.SelectViewTemplateTargets,
                                       parameters,
                                       DeviceNotificationTemplateConverter.GetViewTargets).ToArray();
                            break;
                    }

                    // Tasks are loaded last because the check below depends on them.
                    template.Tasks =
                        controller.SelectMultiple(
                            this._queries.SelectTemplateTasks,
                            parameters,
                            DeviceNotificationTemplateConverter.GetTasks).ToArray();
                }

                // A template with no linked tasks is treated like a missing id, in line with the
                // list queries that hide such templates. For example, an existing id with zero
                // task rows gives Tasks.Length 0 and throws; two rows for one id also throw.
                if (templates.Count != 1 || templates[0].Tasks.Length == 0)
                {
                    throw new NotificationTemplateNotFoundException();
                }

                return templates[0];
            }
        }

        /// <summary>
        /// Adds notification template to the database.
        /// </summary>
        /// <param name="template">New notification template.</param>
        /// <returns>The unique identifier.</returns>
        public int AddTemplate(DeviceNotificationTemplate template)
        {
            // A caller-supplied creation time is kept as given. Only a missing one is filled with
            // the current UTC time, so the stored value is never null.
            if (template.CreateTime == null)
            {
                template.CreateTime = DateTime.UtcNow;
            }

            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // The parent insert and all child inserts share this transaction; Commit is
                // reached only after every insert below has run.
                controller.BeginTransaction();

                var insertParams = new List<IDbDataParameter>();
                insertParams.Add(controller.CreateParameter("name", template.Name));
                insertParams.Add(controller.CreateParameter("isSentToInbox", template.IsSentToInbox));
                insertParams.Add(controller.CreateParameter("createTime", template.CreateTime));
                // The source type is stored as its integer value. The Firebird list queries count
                // device targets when this is 0 and view targets when it is 1.
                insertParams.Add(controller.CreateParameter("templateTrgt", (int)template.SourceType));
                // A null or empty property array is stored as SQL NULL rather than as serialized
                // empty JSON.
                if (template.DeviceProperties != null && template.DeviceProperties.Length > 0)
                {
                    insertParams.Add(controller.CreateParameter("deviceProperties", JsonHelpers.Serialize(template.DeviceProperties)));
                }
                else
                {
                    insertParams.Add(controller.CreateParameter("deviceProperties", DBNull.Value));
                }

                // InsertTemplateWithDate returns the generated key (RETURNING in Firebird).
                // Convert.ToInt32 accepts whatever numeric type the provider hands back as the
                // scalar.
                int id = Convert.ToInt32(
                    controller.ExecuteScalar(
                        this._queries.InsertTemplateWithDate,
                        insertParams.ToArray()));

                // A single command is built once with a mutable parameter and re-executed for each
                // recipient. Only the value changes between runs; an empty recipient list inserts
                // nothing.
                var templateEmailsParameter = controller.CreateParameter("recipient", DBNull.Value);
                var templateEmailsCommand = controller.CreateCommand(
                    this._queries.InsertTemplateEmailRecipient,
                    controller.CreateParameter("id", id),
                    templateEmailsParameter);
                foreach (var recipient in template.EmailRecipients)
                {
                    templateEmailsParameter.Value = recipient;
                    templateEmailsCommand.ExecuteNonQuery();
                }

                // Devices write to the device-target table. Every other source type, not just
                // Groups, falls through to the view-target table.
                if (template.SourceType == SourceType.Devices)
                {
                    var templateTargetsParameter = controller.CreateParameter("deviceId", DBNull.Value);
                    var templateTargetsCommand = controller.CreateCommand(
                        this._queries.InsertDeviceTemplateTarget,
                        controller.CreateParameter("id", id),
                        templateTargetsParameter);
                    foreach (var target in template.SourceIds)
                    {
                        templateTargetsParameter.Value = target;
                        templateTargetsCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    var templateTargetsParameter = controller.CreateParameter("viewId", DBNull.Value);
                    var templateTargetsCommand = controller.CreateCommand(
                        this._queries.InsertViewTemplateTarget,
                        controller.CreateParameter("id", id),
                        templateTargetsParameter);
                    foreach (var target in template.SourceIds)
                    {
                        templateTargetsParameter.Value = target;
                        templateTargetsCommand.ExecuteNonQuery();
                    }
                }

                // Only each task's Id is written, as a link row; the task records themselves are
                // not created or changed here.
                var templatetTaskParameter = controller.CreateParameter("taskId", DBNull.Value);
                var templateTasksCommand = controller.CreateCommand(
                    this._queries.InsertTemplateTask,
                    controller.CreateParameter("id", id),
                    templatetTaskParameter);
                foreach (var teamplateTask in template.Tasks)
                {
                    templatetTaskParameter.Value = teamplateTask.Id;
                    templateTasksCommand.ExecuteNonQuery();
                }

                // Commit comes before the return, so the caller only receives an id once every
                // insert in the transaction has completed.
                controller.Commit();
                return id;
            }
        }

        /// <summary>
        /// Deletes notification templates.
        /// </summary>
        /// <param name="templateIds">Notification template unique identifiers.</param>
        public void DeleteTemplates(IReadOnlyCollection<int> templateIds)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // All deletes share one transaction. An empty collection commits an empty
                // transaction, and a repeated id just re-runs the delete for that id.
                controller.BeginTransaction();

                // As in AddTemplate, one command is executed repeatedly while only the parameter
                // value changes. Only the parent template row is targeted by this statement.
                var idParameter = controller.CreateParameter("id", DBNull.Value);
                var deleteTemplateCommand = controller.CreateCommand(this._queries.DeleteTemplate, idParameter);
                foreach (var templateId in templateIds)
                {
                    idParameter.Value = templateId;
                    deleteTemplateCommand.ExecuteNonQuery();
                }

                controller.Commit();
            }
        }

        /// <summary>
        /// Gets notification tasks by the specified notification template identifier.
        /// </summary>
        /// <param name="id">Notification template unique identifier.</param>
        /// <returns>Notification tasks.</returns>
        public IReadOnlyCollection<DeviceNotificationTask> GetTasks(int id)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // Unlike GetTemplate, no existence check is made; the caller gets whatever task
                // rows the query yields, possibly none.
                return controller.SelectMultiple(this._queries.SelectTemplateTasks, new[] { controller.CreateParameter("id", id) }, DeviceNotificationTemplateConverter.GetTasks);
            }
        }

        /// <summary>
        /// Gets creation time by the specified notification template identifier.
        /// </summary>
        /// <param name="id">Notification template unique identifier.</param>
        /// <returns>Notification creation time.</returns>
        public DateTime GetCreateTime(int id)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                var result =
                    controller.SelectMultiple(
                        this._queries.SelectTemplateCreateTime,
                        new[] { controller.CreateParameter("id", id) },
                        DeviceNotificationTemplateConverter.GetCreateTime);
                // Zero rows means the id does not exist. Anything other than exactly one row is
                // reported as not found rather than picking a row.
                if (result.Count != 1)
                {
                    throw new NotificationTemplateNotFoundException();
                }

                return result[0];
            }
        }

        /// <summary>
        /// Updates names of notification templates.
        /// </summary>
        /// <param name="notificationTemplateNames">Notification template names as values and identifiers as keys.</param>
        public void UpdateNotificationTemplateNames(IDictionary<int, string> notificationTemplateNames)
        {
            // Null or empty input returns before any connection is opened.
            if (notificationTemplateNames == null || !notificationTemplateNames.Any())
            {
                return;
            }

            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                controller.BeginTransaction();
                foreach (var templateNamePair in notificationTemplateNames)
                {
                    // The dictionary key is the template id and the value is the new name. In the
                    // Firebird statement they bind to @templateId and @templateName.
                    var updateParams = NotificationDbParamsHelper.CreateUpdateNotificationTemplateName(
                        controller,
                        templateNamePair.Key,
                        templateNamePair.Value);

                    // A name change for an id that no longer exists updates no row and does not
                    // raise an error here.
                    controller.ExecuteNonQuery(this._queries.UpdateNotificationTemplateName, updateParams);
                }
            
                controller.Commit();
             }
        }
        
        /// <summary>
        /// Gets notification template names by the specified notification template identifiers.
        /// </summary>
        /// <param name="templateIds">Notification template identifiers.</param>
        /// <returns>Dictionary of notification template names as values and identifiers as keys.</returns>
        public IDictionary<int, string> GetDeviceNotificationTemplateNames(IEnumerable<int> templateIds)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // The helper receives the query text and returns both a query and a parameter
                // array, so the SQL that runs is the helper's output rather than the provider
                // string. The Firebird text has an IN (@templateIds) list to fill from the id
                // sequence.
                var parameterListForQuery = NotificationDbParamsHelper.CreateGetDeviceNotificationTemplateNames(
                    controller,
                    templateIds,
                    this._queries.SelectDeviceNotificationTemplateNames);

                // Select is used here instead of SelectMultiple because the converter builds the
                // whole id-to-name dictionary from the result.
                return controller.Select(
                    parameterListForQuery.Query,
                    parameterListForQuery.ParametersArray,
                    NotificationConverter.GetDeviceNotificationTemplateNames);
            }
        }
    }
}
