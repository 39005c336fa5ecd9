/*
 * Holds the Firebird-dialect SQL for notifications, hiding each same-named member of Queries with
 * new. A notification is stored once in Notifications, with optional detail rows in
 * SystemNotifications, TaskNotifications or UserNotifications keyed by the same notification_id.
 * InboxNotifications holds one row per recipient with that user's importance and is_readen flag.
 * InserNotification returns the generated notification_id, which the inbox and detail inserts take
 * as @id, so it must run first. Per-user reads, updates and deletes go through the inbox row
 * matched by @userId.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
    /// <summary>
    /// Every member is declared new, so code that reaches these names through the Queries type gets
    /// the base values, not this Firebird text.
    /// </summary>
    internal class QueriesFirebird : Queries
    {
        /// <summary>
        /// Counts only unread inbox rows (is_readen=0) for the user, and the inner join drops inbox
        /// rows whose Notifications row is missing.
        /// </summary>
        public new const string SelectTopNotificationsCount =
            @"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" inboxNotif
                  INNER JOIN ""Notifications"" AS n
                    ON n.""notification_id"" = inboxNotif.""notification_id""
              WHERE inboxNotif.""user_id""=@userId AND inboxNotif.""is_readen""=0";

        /// <summary>
        /// Returns no row when the notification is not in this user's inbox; the left joins leave
        /// TaskId, CreatedByUserId and CreatedByUserLogin null when no matching detail row exists.
        /// </summary>
        public new const string SelectNotification =
            @"SELECT
                  n.""notification_id"" AS Id,
                  n.""title"" AS Title,
                  n.""message"" AS ""Message"",
                  n.""message_args"" AS MessageArgs,
                  n.""category"" AS Category,
                  n.""timestamp"" AS ""Timestamp"",
                  inboxNotif.""is_readen"" AS IsReaden,
                  inboxNotif.""importance"" AS Importance,
                  tn.""task_id"" AS TaskId,
                  un.""created_by_user_id"" AS CreatedByUserId,
                  u.""login"" AS CreatedByUserLogin
              FROM ""InboxNotifications"" AS inboxNotif
              INNER JOIN ""Notifications"" AS n
                  ON n.""notification_id"" = inboxNotif.""notification_id""
              LEFT JOIN ""SystemNotifications"" AS sn
                  ON sn.""notification_id"" = n.""notification_id""
              LEFT JOIN ""TaskNotifications"" AS tn
                  ON tn.""notification_id"" = n.""notification_id""
              LEFT JOIN ""UserNotifications"" AS un
                  ON un.""notification_id"" = n.""notification_id""
              LEFT JOIN ""User"" AS u
                  ON u.""user_id"" = un.""created_by_user_id""
              WHERE
                  n.""notification_id"" = @id AND
                  inboxNotif.""user_id"" = @userId";

        /// <summary>
        /// RETURNING hands back the generated notification_id as a result column, so the caller
        /// must read the result rather than only count affected rows.
        /// </summary>
        public new const string InserNotification =
            @"INSERT INTO ""Notifications"" (""title"", ""message"", ""message_args"", ""category"", ""importance"", ""timestamp"")
              VALUES (@title, @message, @messageArgs, @category, @importance, @timestamp)
              RETURNING ""notification_id"" ";

        /// <summary>
        /// Copies every category 2 notification into the new user's inbox as unread, reusing each
        /// notification's own stored importance.
        /// </summary>
        public new const string AddSystemNotificationsForCreatedUser =
            @"INSERT INTO ""InboxNotifications""(""notification_id"", ""user_id"", ""importance"", ""is_readen"") 
                SELECT ""notification_id"", @userId, ""importance"", 0 FROM ""Notifications"" WHERE ""category"" = 2";

        public new const string InsertInboxNotifications =
            @"INSERT INTO ""InboxNotifications"" (""notification_id"", ""user_id"", ""importance"")
              SELECT @id, ""user_id"", @importance FROM ""User"" ";

        public new const string InsertSystemNotification =
            @"INSERT INTO ""SystemNotifications"" (""notification_id"", ""event_type"", ""system_notification_uid"")
              VALUES(@id, @eventType, @uid)";

        public new const string InsertTaskNotification =
            @"INSERT INTO ""TaskNotifications"" (""notification_id"", ""task_id"")
              VALUES (@id, @taskId)";

        public new const string InsertUserNotification =
            @"INSERT INTO ""UserNotifications"" (""notification_id"", ""created_by_user_id"")
              VALUES (@id, @userId)";

        /// <summary>
        /// MINVALUE caps the count at 1, so the result is 0 or 1 even when several rows share the
        /// uid; for example three matches give 1.
        /// </summary>
        public new const string SelectDoesSystemNotificationExist =
            @"SELECT MINVALUE(1,count(*)) AS ""Exists""
              FROM ""SystemNotifications""
              WHERE ""system_notification_uid""=@uid";

        /// <summary>
        /// Touches only the one inbox row for this user and notification, so it affects zero rows
        /// when that pair does not exist.
        /// </summary>
        public new const string UpdateImportance =
            @"UPDATE ""InboxNotifications""
              SET ""importance"" = @importance
              WHERE ""user_id""=@userId AND ""notification_id""=@id";

        public new const string UpdateIsReaden =
            @"UPDATE ""InboxNotifications""
              SET ""is_readen"" = @isReaden
              WHERE ""user_id""=@userId AND ""notification_id""=@id";

        public new const string SelectTopNotifications =
            @"SELECT FIRST @count
                  n.""notification_id"" AS Id,
                  n.""title"" AS Title,
                  n.""message"" AS ""Message"",
                  n.""message_args"" AS MessageArgs,
                n.""category"" AS Category,
                n.""timestamp"" AS ""Timestamp"",
                inb.""is_readen"" AS IsReaden,
                inb.""importance"" AS Importance,
                tn.""task_id"" AS TaskId,
                un.""created_by_user_id"" AS CreatedByUserId,
                u.""login"" AS CreatedByUserLogin
              FROM 
                  ""InboxNotifications"" AS inb
                  INNER JOIN ""Notifications"" AS n
                      ON n.""notification_id"" = inb.""notification_id""
                  LEFT JOIN ""SystemNotifications"" AS sn
                    ON sn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""TaskNotifications"" AS tn
                    ON tn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""UserNotifications"" AS un
                    ON un.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""User"" AS u
                    ON u.""user_id"" = un.""created_by_user_id""
              WHERE
                  inb.""user_id"" = @userId AND inb.""is_readen""=0
              ORDER BY
                  n.""timestamp"" DESC";

        /// <summary>
        /// Removes only this user's inbox row; the Notifications row and its detail rows stay, as
        /// do other users' inbox rows.
        /// </summary>
        public new const string DeleteNotification =
            @"DELETE FROM ""InboxNotifications""
              WHERE ""user_id"" = @userId AND ""notification_id""=@id";

        public new static string GetSelectSystemNotifications(NotificationFilter filter)
        {
            // Both fragments are pasted straight into the SQL text, so they must be valid against
            // the outer aliases such as Id and Title; filter.Search is dereferenced, so a filter
            // without Search throws here.
            var orderBy = GetOrderBy(filter.Sort);
            var searchWhere = GetSearchWhere(filter.Search.Column);

            // Page bounds are 1-based and inclusive: @min=11 and @max=20 give SKIP 10 and FIRST
            // 10, so rows 11 to 20 of the filtered, sorted result come back.
            return $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM (
                          SELECT
                              n.""notification_id"" AS Id,
                              n.""category"" AS Category,
                              n.""title"" AS Title,
                              n.""message"" AS ""Message"",
                              n.""message_args"" AS MessageArgs,
                              n.""timestamp"" AS ""Timestamp"",
                              inb.""importance"" AS Importance,
                              inb.""is_readen"" AS IsReaden,
                              sn.""event_type"" AS EventType,
                              tn.""task_id"" AS TaskId
                          FROM ""InboxNotifications"" AS inb
                              INNER JOIN ""Notifications"" AS n
                                  ON n.""notification_id"" = inb.""notification_id""
                              LEFT JOIN ""SystemNotifications"" AS sn
                                  ON sn.""notification_id"" = n.""notification_id""
                              LEFT JOIN ""TaskNotifications"" AS tn
                                  ON tn.""notification_id"" = n.""notification_id""
                          WHERE
                              inb.""user_id"" = @userId AND n.""category"" = @systemCategory
                          ORDER by Id DESC
                      )
                      {searchWhere} {orderBy}";
        }

        /// <summary>
        /// Inner join on UserNotifications keeps only notifications created by a user; the outer
        /// FIRST and SKIP page the whole list.
        /// </summary>
        public new static string GetSelectUserNotifications(NotificationFilter filter)
        {
            // Unlike the system list there is no category filter and no inner ORDER BY, so row
            // order comes only from the outer sort fragment.
            var orderBy = GetOrderBy(filter.Sort);
            var searchWhere = GetSearchWhere(filter.Search.Column);

            return $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM (
                          SELECT
                              n.""notification_id"" AS Id,
                              n.""category"" AS Category,
                              n.""title"" AS Title,
                              n.""message"" AS ""Message"",
                              n.""message_args"" AS MessageArgs,
                              n.""timestamp"" AS ""Timestamp"",
                              inb.""importance"" AS Importance,
                              inb.""is_readen"" AS IsReaden,
                              un.""created_by_user_id"" AS CreatedByUserId,
                              u.""login"" AS CreatedByUserLogin
                          FROM ""InboxNotifications"" AS inb
                              INNER JOIN ""Notifications"" AS n
                                  ON n.""notification_id"" = inb.""notification_id""
                              INNER JOIN ""UserNotifications"" AS un
                                  ON un.""notification_id"" = n.""notification_id""
                              LEFT JOIN ""User"" AS u
                                  ON u.""user_id"" = un.""created_by_user_id""
                          WHERE
                              inb.""user_id"" = @userId
                      )
                      {searchWhere} {orderBy}";
        }
    }
}
