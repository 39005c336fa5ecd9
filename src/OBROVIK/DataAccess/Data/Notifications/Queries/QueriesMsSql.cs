/*
 * Holds the SQL Server text of the notification queries as internal constants that hide the base
 * members, plus two builders for paged lists. A notification is one Notifications row, optionally
 * linked to system, task or user subtype rows. Each user sees it through their own
 * InboxNotifications row, which holds that user's read flag and importance. So reads, updates and
 * deletes filter on both @userId and the notification id. Each builder numbers the filtered rows
 * with ROW_NUMBER and keeps positions @min through @max.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
    /// <summary>
    /// SQL Server dialect; the same names as the Firebird class must keep the same parameters and
    /// result aliases so one mapping fits both.
    /// </summary>
    public class QueriesMsSql : Queries
    {
        /// <summary>
        /// IN is a reserved word in T-SQL, so the inbox alias is bracketed as [in]. The inner join
        /// means inbox rows that point at no notification are not counted.
        /// </summary>
        internal new const string SelectTopNotificationsCount =
            @"SELECT COUNT(1) AS Count
              FROM InboxNotifications [in]
                  INNER JOIN Notifications AS n
                    ON n.notification_id = [in].notification_id
              WHERE [in].[user_id]=@userId AND [in].is_readen=0";

        /// <summary>
        /// The id and user filters together select that user's copy of the notification, so another
        /// user's read flag or importance is never returned. [User] is bracketed because USER is a
        /// reserved word.
        /// </summary>
        internal new const string SelectNotification =
            @"SELECT
                n.notification_id AS Id,
                n.title AS Title,
                n.[message] AS [Message],
                  n.[message_args] AS [MessageArgs],
                n.category AS Category,
                n.[timestamp] AS [Timestamp],
                [in].is_readen AS IsReaden,
                [in].importance AS Importance,
                tn.task_id AS TaskId,
                un.created_by_user_id AS CreatedByUserId,
                u.[login] AS CreatedByUserLogin
              FROM InboxNotifications AS [in]
              INNER JOIN Notifications AS n
                ON n.notification_id = [in].notification_id
              LEFT JOIN SystemNotifications AS sn
                ON sn.notification_id = n.notification_id
              LEFT JOIN TaskNotifications AS tn
                ON tn.notification_id = n.notification_id
              LEFT JOIN UserNotifications AS un
                ON un.notification_id = n.notification_id
              LEFT JOIN [User] AS u
                ON u.[user_id] = un.created_by_user_id
              WHERE
                n.notification_id = @id AND
                [in].[user_id] = @userId";

        /// <summary>
        /// SCOPE_IDENTITY returns the id made by this insert in this scope; CONVERT turns its
        /// decimal result into int for the caller.
        /// </summary>
        internal new const string InserNotification =
            @"INSERT INTO Notifications (title, [message], message_args, category, importance, [timestamp])
              VALUES (@title, @message, @messageArgs, @category, @importance, @timestamp);
              SELECT CONVERT(int, SCOPE_IDENTITY())";

        /// <summary>
        /// Gives a newly created user an unread inbox row for every existing category 2
        /// notification, copying each notification's stored importance.
        /// </summary>
        internal new const string AddSystemNotificationsForCreatedUser =
            @"INSERT INTO InboxNotifications(notification_id, user_id, importance, is_readen) 
                SELECT notification_id, @userId, importance, 0 FROM Notifications WHERE category = 2";

        /// <summary>
        /// Adds the notification to every user's inbox with no filter, so running it twice for one
        /// id duplicates rows.
        /// </summary>
        internal new const string InsertInboxNotifications =
            @"INSERT INTO InboxNotifications (notification_id, [user_id], importance)
              SELECT @id, [user_id], @importance FROM [User]";

        /// <summary>
        /// The uid stored here is what SelectDoesSystemNotificationExist looks up, so it must be
        /// written for the existence check to find the notification.
        /// </summary>
        internal new const string InsertSystemNotification =
            @"INSERT INTO SystemNotifications (notification_id, event_type, system_notification_uid)
              VALUES (@id, @eventType, @uid)";

        /// <summary>
        /// Without this row, TaskId comes back null from the read queries because they left-join
        /// this table.
        /// </summary>
        internal new const string InsertTaskNotification =
            @"INSERT INTO TaskNotifications (notification_id, task_id)
              VALUES (@id, @taskId)";

        /// <summary>
        /// Only notifications with this row appear in GetSelectUserNotifications, because that
        /// query inner-joins this table.
        /// </summary>
        internal new const string InsertUserNotification =
            @"INSERT INTO UserNotifications (notification_id, created_by_user_id)
              VALUES (@id, @userId)";

        /// <summary>
        /// Returns exactly one row, 1 or 0, like the Firebird version, so the caller reads one
        /// scalar either way.
        /// </summary>
        internal new const string SelectDoesSystemNotificationExist =
            @"IF EXISTS (SELECT 1 FROM SystemNotifications WHERE system_notification_uid = @uid)
                SELECT 1 AS [Exists]
              ELSE
                SELECT 0 AS [Exists]";

        /// <summary>
        /// Affects no row when the user has no inbox row for this notification.
        /// </summary>
        internal new const string UpdateImportance =
            @"UPDATE InboxNotifications
              SET importance = @importance
              WHERE [user_id]=@userId AND notification_id=@id";

        /// <summary>
        /// Reading a notification changes only this user's flag. Other users' unread counts stay
        /// the same.
        /// </summary>
        internal new const string UpdateIsReaden =
            @"UPDATE InboxNotifications
              SET is_readen = @isReaden
              WHERE [user_id]=@userId AND notification_id=@id";

        internal new const string SelectTopNotifications =
            @"SELECT TOP (@count)
                n.notification_id AS Id,
                n.title AS Title,
                n.[message] AS [Message],
                  n.[message_args] AS [MessageArgs],
                n.category AS Category,
                n.[timestamp] AS [Timestamp],
                [in].is_readen AS IsReaden,
                [in].importance AS Importance,
                tn.task_id AS TaskId,
                un.created_by_user_id AS CreatedByUserId,
                u.[login] AS CreatedByUserLogin
              FROM InboxNotifications AS [in]
              INNER JOIN Notifications AS n
                ON n.notification_id = [in].notification_id
              LEFT JOIN SystemNotifications AS sn
                ON sn.notification_id = n.notification_id
              LEFT JOIN TaskNotifications AS tn
                ON tn.notification_id = n.notification_id
              LEFT JOIN UserNotifications AS un
                ON un.notification_id = n.notification_id
              LEFT JOIN [User] AS u
                ON u.[user_id] = un.created_by_user_id
              WHERE
                [in].[user_id] = @userId AND is_readen=0
              ORDER BY 
                  n.[timestamp] DESC";

        /// <summary>
        /// Only this user's inbox row goes away. The shared Notifications row and its subtype rows
        /// stay for other users.
        /// </summary>
        internal new const string DeleteNotification =
            @"DELETE FROM InboxNotifications
              WHERE [user_id] = @userId AND notification_id=@id";
        protected internal new static string GetSelectSystemNotifications(NotificationFilter filter)
        {
            // This text goes inside OVER (...), so it must be a complete ORDER BY clause. It
            // decides which rows get the low row numbers.
            var orderBy = GetOrderBy(filter.Sort);
            // The search clause is applied to t before rows are numbered, so it must use t's
            // output aliases. Row numbers then count only matching rows.
            var searchWhere = GetSearchWhere(filter.Search.Column);

            // The outer filter keeps rows @min to @max inclusive, so min 21 and max 40 return rows
            // 21 to 40, which is 20 rows, sorted by RowNumber.
            var selectNotificationsQuery = $@"SELECT *
                      FROM
                        (
                          SELECT ROW_NUMBER() OVER ({orderBy}) AS RowNumber, t.*
                          FROM
                          (
                            SELECT TOP 100 PERCENT
                              n.notification_id AS Id,
                                      n.category AS Category,
                              n.title AS Title,
                              n.[message] AS [Message],
                                      n.[message_args] AS [MessageArgs],
                              n.[timestamp] AS [Timestamp],
                              [in].importance AS [Importance],
                              [in].is_readen AS IsReaden,
                              sn.event_type AS EventType,
                              tn.task_id AS TaskId
                            FROM InboxNotifications AS [in]
                            INNER JOIN Notifications AS n
                              ON n.notification_id = [in].notification_id
                            LEFT JOIN SystemNotifications AS sn
                              ON sn.notification_id = n.notification_id
                            LEFT JOIN TaskNotifications AS tn
                              ON tn.notification_id = n.notification_id
                            WHERE
                              [in].[user_id] = @userId AND
                              n.category = @systemCategory
                            ORDER by Id DESC
                          ) AS t
                          {searchWhere}
                        ) AS r
                      WHERE
                        r.RowNumber >= @min AND
                        r.RowNumber <= @max
                      ORDER BY r.RowNumber";
            // The caller binds @userId, @systemCategory, @min and @max when running the returned
            // text.
            return selectNotificationsQuery;
        }

        /// <summary>
        /// Same paging as the system list, but only notifications with a UserNotifications row
        /// appear.
        /// </summary>
        protected internal new static string GetSelectUserNotifications(NotificationFilter filter)
        {
            // The sort text becomes the OVER clause, so it sets which rows fall on which page.
            var orderBy = GetOrderBy(filter.Sort);
            // The search clause filters by the aliases of t, such as Title or CreatedByUserLogin,
            // before rows are numbered.
            var searchWhere = GetSearchWhere(filter.Search.Column);

            // The inner query has no ORDER BY, so it needs no TOP. The LEFT JOIN to [User] keeps a
            // notification even when its creator no longer exists, with a null login.
            var selectNotificationsQuery = $@"SELECT *
                      FROM
                        (
                          SELECT ROW_NUMBER() OVER ({orderBy}) AS RowNumber, t.*
                          FROM
                          (
                            SELECT
                              n.notification_id AS Id,
                                      n.category AS Category,
                              n.title AS Title,
                              n.[message] AS [Message],
                                      n.[message_args] AS [MessageArgs],
                              n.[timestamp] AS [Timestamp],
                              [in].importance AS [Importance],
                              [in].is_readen AS IsReaden,
                              un.created_by_user_id AS CreatedByUserId,
                                      u.[login] AS CreatedByUserLogin
                            FROM InboxNotifications AS [in]
                            INNER JOIN Notifications AS n
                              ON n.notification_id = [in].notification_id
                            INNER JOIN UserNotifications AS un
                              ON un.notification_id = n.notification_id
                            LEFT JOIN [User] AS u
                              ON u.[user_id] = un.created_by_user_id
                            WHERE
                              [in].[user_id] = @userId
                          ) AS t
                          {searchWhere}
                        ) AS r
                      WHERE
                        r.RowNumber >= @min AND
                        r.RowNumber <= @max
                      ORDER BY r.RowNumber";
            // Unlike the system list, this text has no @systemCategory parameter. The caller binds
            // only @userId, @min and @max.
            return selectNotificationsQuery;
        }
    }
}
