/*
 * Builds the named database parameters for notification reads and writes through an IDbController.
 * Most methods are lazy iterators, so every parameter, including the insert timestamp, is created
 * only when the caller enumerates the sequence. The select helpers stack on each other: the count
 * query's userId and search pair is reused by the list query, which adds page bounds, and the
 * system variants add a fixed category value. Insert helpers take the row id from the caller, so
 * the base notification row must be written before the inbox, system, task or user rows that point
 * at it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using Notification = OBROVIK.Utility.DomainModel.Notifications.Service.Notification;
using Newtonsoft.Json;

namespace OBROVIK.DataAccess.Data.Notifications.Helpers;

public class NotificationDbParamsHelper : BaseDbParamsHelper
{
    /// <summary>
    /// These four columns get a numeric search value; every other column is searched with a text
    /// pattern.
    /// </summary>
    public static bool IsEnum(NotificationSearchColumn column) => 
        column is NotificationSearchColumn.Id or 
            NotificationSearchColumn.Category or 
            NotificationSearchColumn.Importance or 
            NotificationSearchColumn.Source;

    public static IEnumerable<IDbDataParameter> CreateSelectNotificationsCountParams(IDbController controller, int userId, NotificationSearchFilter filter)
    {
        yield return controller.CreateParameter("userId", userId);
        // For a numeric column, text "3" gives 3, while blank or non-numeric text such as "abc"
        // gives 0. For a text column, "foo" gives "%foo%", and null text gives "%%" because null
        // interpolates as an empty string.
        yield return controller.CreateParameter("search", IsEnum(filter.Column) 
            ? (!string.IsNullOrWhiteSpace(filter.Text) && int.TryParse(filter.Text, out var value) ? value : 0) 
            : $"%{filter.Text}%");
    }

    public static IEnumerable<IDbDataParameter> CreateSelectPageParams(IDbController controller, NotificationPageFilter filter)
    {
        // Page numbers start at 1 and the bounds are inclusive: Number 3 with Items 10 gives end
        // 30 and start 21. Number 0 gives min 1 - Items and max 0.
        var end = filter.Number * filter.Items;
        var start = end - filter.Items + 1;
        yield return controller.CreateParameter("min", start);
        yield return controller.CreateParameter("max", end);
    }

    public static IEnumerable<IDbDataParameter> CreateSelectNotificationsParams(IDbController controller, int userId, NotificationFilter filter)
    {
        // The list query gets the same userId and search parameters as its count query, followed
        // by min and max.
        foreach (var parameter in CreateSelectNotificationsCountParams(controller, userId, filter.Search))
            yield return parameter;
        foreach (var parameter in CreateSelectPageParams(controller, filter.Page))
            yield return parameter;
    }

    public static IEnumerable<IDbDataParameter> CreateSelectSystemNotificationsParams(IDbController controller, int userId, NotificationFilter filter)
    {
        foreach (var parameter in CreateSelectNotificationsParams(controller, userId, filter))
            yield return parameter;

        // The category enum is sent as its integer value, matching how category is stored on
        // insert.
        yield return controller.CreateParameter("systemCategory", (int)NotificationCategory.System);
    }

    public static IEnumerable<IDbDataParameter> CreateSelectSystemNotificationsCountParams(IDbController controller, int userId, NotificationSearchFilter filter)
    {
        foreach (var parameter in CreateSelectNotificationsCountParams(controller, userId, filter))
            yield return parameter;

        yield return controller.CreateParameter("systemCategory", (int)NotificationCategory.System);
    }

    public static IEnumerable<IDbDataParameter> CreateSelectNotificationParameters(IDbController controller, int id, int userId)
    {
        yield return controller.CreateParameter("id", id);
        yield return controller.CreateParameter("userId", userId);
    }

    public static IEnumerable<IDbDataParameter> CreateInsertNotificationParameters(IDbController controller, Notification notification)
    {
        yield return controller.CreateParameter("title", notification.Title);
        yield return controller.CreateParameter("message", notification.Message);
        // A null or empty argument array is stored as a database null rather than as "[]", so
        // readers must handle both null and a JSON array.
        yield return controller.CreateParameter("messageArgs", notification.MessageArgs is not null && notification.MessageArgs.Length > 0 
            ? JsonConvert.SerializeObject(notification.MessageArgs) : DBNull.Value);
        yield return controller.CreateParameter("category", (int)notification.Category);
        yield return controller.CreateParameter("importance", (int)notification.Importance);
        // Because this is an iterator, the UTC time is taken when this parameter is enumerated,
        // not when the method is called.
        yield return controller.CreateParameter("timestamp", DateTime.UtcNow);
    }

    public static IEnumerable<IDbDataParameter> CreateInsertInboxNotificationsParameters(IDbController controller, int id, NotificationImportance importance)
    {
        yield return controller.CreateParameter("id", id);
        yield return controller.CreateParameter("importance", (int)importance);
    }

    public static IEnumerable<IDbDataParameter> CreateInsertSystemNotificationParameters(IDbController controller, int id, OBROVIK.Utility.DomainModel.Notifications.Service.System.SystemNotification notification)
    {
        yield return controller.CreateParameter("id", id);
        yield return controller.CreateParameter("eventType", (int)notification.EventType);
        yield return controller.CreateParameter("uid", notification.Uid);
    }

    /// <summary>
    /// The task row reuses the system notification model but only its TaskId is sent.
    /// </summary>
    public static IEnumerable<IDbDataParameter> CreateInsertTaskNotificationParameters(IDbController controller, int id, OBROVIK.Utility.DomainModel.Notifications.Service.System.SystemNotification notification)
    {
        yield return controller.CreateParameter("id", id);
        yield return controller.CreateParameter("taskId", notification.TaskId);
    }

    public static IEnumerable<IDbDataParameter> CreateInsertUserNotificationParameters(IDbController controller, int id, OBROVIK.Utility.DomainModel.Notifications.Service.User.UserNotification notification)
    {
        yield return controller.CreateParameter("id", id);
        // The userId stored for a user notification is its creator, CreatedByUserId.
        yield return controller.CreateParameter("userId", notification.CreatedByUserId);
    }

    public static IEnumerable<IDbDataParameter> CreateSelectByUidParameters(IDbController controller, string key)
    {
        yield return controller.CreateParameter("uid", key);
    }

    public static IDbDataParameter[] CreateUpdateNotificationTemplateName(IDbController controller, int templateId, string templateName)
    {
        // Unlike the other helpers, this returns an array, so both parameters are created
        // immediately.
        return new[]
        {
            controller.CreateParameter("templateId", templateId),
            controller.CreateParameter("templateName", templateName),
        };
    }

    /// <summary>
    /// Expands the @templateIds placeholder of the query into one parameter per template id.
    /// </summary>
    public static IDbDataParameterForList CreateGetDeviceNotificationTemplateNames(IDbController controller, IEnumerable<int> templateIds, string query)
    {
        // The ids are boxed to object because CreateListParams takes an object array; the sequence
        // is enumerated once here by ToArray.
        return CreateListParams(controller, templateIds.Select(id => (object)id).ToArray(), "@templateIds", query);
    }
}
