/*
 * Holds the Firebird SQL for user notifications. The constants cover inserting a notification and
 * its detail rows, fanning it out to inboxes, marking entries read or important, and reading
 * counts and the newest unread items. The four builder methods assemble paged lists and counts:
 * they splice in the clauses produced by GetSearchWhere and GetOrderBy and cap the inner select at
 * Limit, all inherited from Queries. The list, single-item and count reads join InboxNotifications
 * to Notifications, so their results are scoped to one @userId's inbox, and their column aliases
 * are the names NotificationConverter reads.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service;
using System;

namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
    internal class QueriesFirebird : Queries
    {
        public const string SelectTopNotificationsCount =
            @"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" inboxNotif
                  INNER JOIN ""Notifications"" AS n
                    ON n.""notification_id"" = inboxNotif.""notification_id""
              WHERE inboxNotif.""user_id""=@userId AND inboxNotif.""is_readen""=0";

        public const string SelectNotification =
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


        public const string InserNotification =
            @"INSERT INTO ""Notifications"" (""title"", ""message"", ""message_args"", ""category"", ""importance"", ""timestamp"")
              VALUES (@title, @message, @messageArgs, @category, @importance, @timestamp)
              RETURNING ""notification_id"" ";

        /// <summary>
        /// Gives a newly created user an unread inbox entry for every existing notification whose
        /// category is 2, copying each notification's own importance.
        /// </summary>
        public const string AddSystemNotificationsForCreatedUser = @"INSERT INTO ""InboxNotifications""(""notification_id"", ""user_id"", ""importance"", ""is_readen"") 
                SELECT ""notification_id"", @userId, ""importance"", 0 FROM ""Notifications"" WHERE ""category"" = 2";

        public const string InsertInboxNotifications =
            @"INSERT INTO ""InboxNotifications"" (""notification_id"", ""user_id"", ""importance"")
              SELECT @id, ""user_id"", @importance FROM ""User"" ";

        public const string InsertSystemNotification =
            @"INSERT INTO ""SystemNotifications"" (""notification_id"", ""event_type"", ""system_notification_uid"")
              VALUES(@id, @eventType, @uid)";

        public const string InsertTaskNotification =
            @"INSERT INTO ""TaskNotifications"" (""notification_id"", ""task_id"")
              VALUES (@id, @taskId)";

        public const string InsertUserNotification =
            @"INSERT INTO ""UserNotifications"" (""notification_id"", ""created_by_user_id"")
              VALUES (@id, @userId)";

        /// <summary>
        /// MINVALUE clamps the count so Exists is only ever 0 or 1; for example, three rows with
        /// the same uid give MINVALUE(1, 3) = 1.
        /// </summary>
        public const string SelectDoesSystemNotificationExist =
            @"SELECT MINVALUE(1,count(*)) AS ""Exists""
              FROM ""SystemNotifications""
              WHERE ""system_notification_uid""=@uid";

        /// <summary>
        /// Both keys are required, so only this user's inbox entry changes; the notification itself
        /// and other users' entries are left alone.
        /// </summary>
        public const string UpdateImportance =
            @"UPDATE ""InboxNotifications""
              SET ""importance"" = @importance
              WHERE ""user_id""=@userId AND ""notification_id""=@id";

        /// <summary>
        /// Scoped the same way as UpdateImportance, so marking an entry read affects one user only.
        /// </summary>
        public const string UpdateIsReaden =
            @"UPDATE ""InboxNotifications""
              SET ""is_readen"" = @isReaden
              WHERE ""user_id""=@userId AND ""notification_id""=@id";

        public const string SelectTopNotifications =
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
        /// Removes only the user's inbox link; the Notifications row and its detail rows remain for
        /// other users.
        /// </summary>
        public const string DeleteNotification = @"DELETE FROM ""InboxNotifications""
              WHERE ""user_id"" = @userId AND ""notification_id""=@id";

        public static string GetSelectSystemNotifications(NotificationFilter filter)
        {
            string orderCondition = GetOrderBy(filter.Sort);
            string searchCondition = GetSearchWhere(filter.Search.Column);
            // The page arithmetic is wrapped in parentheses because Firebird's FIRST and SKIP take
            // a literal, a parameter or a bracketed expression.
            return $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM (
                          SELECT FIRST {Limit}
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
                      {searchCondition} {orderCondition}";
        }

        /// <summary>
        /// Uses the same paging as the system variant, but the inner join on UserNotifications
        /// keeps only notifications that have a user detail row, and no category parameter is
        /// bound. The creator's login comes from a left join, so it is null when the matching User
        /// row is gone.
        /// </summary>
        public static string GetSelectUserNotifications(NotificationFilter filter)
        {
            string orderCondition = GetOrderBy(filter.Sort);
            string searchCondition = GetSearchWhere(filter.Search.Column);
            return $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM (
                          SELECT FIRST {Limit}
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
                      {searchCondition} {orderCondition}";
        }

        /// <summary>
        /// Counts what GetSelectSystemNotifications would list before paging: it uses the same
        /// inner select and search clause, with no sort and no FIRST or SKIP, so the total never
        /// exceeds Limit.
        /// </summary>
        public static string GetSelectSystemNotificationsCount(NotificationSearchFilter filter)
        {
            string searchCondition = GetSearchWhere(filter.Column);
            return $@"SELECT COUNT(1) AS ""Count""
                      FROM(
                          SELECT FIRST {Limit}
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
                      )
                      {searchCondition}";
        }

        /// <summary>
        /// The user-notification counterpart of the count above, built on the same inner select as
        /// GetSelectUserNotifications.
        /// </summary>
        public static string GetSelectUserNotificationsCount(NotificationSearchFilter filter)
        {
            string searchCondition = GetSearchWhere(filter.Column);
            return $@"SELECT COUNT(1) AS ""Count""
                      FROM(
                          SELECT FIRST {Limit}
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
                      {searchCondition}";
        }
    }
}
