/*
 * Supplies the Firebird-dialect SQL texts that the notification data access runs. Notifications
 * holds the content. InboxNotifications holds one row per user and notification, with that user's
 * read flag and importance. SystemNotifications, TaskNotifications and UserNotifications are
 * extension rows keyed by notification_id. The read queries start from the user's inbox,
 * inner-join the content and left-join each extension and the creator's User row, so a missing
 * extension gives nulls instead of dropping the row. Filtered list queries are passed on to
 * QueriesFirebird.
 */
namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
	using OBROVIK.DataAccess.Data.Notifications.Helpers;
	using OBROVIK.DataAccess.DbController.Abstract;
	using OBROVIK.Utility.DomainModel.Notifications.Service;

	public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
	{
		/// <inheritdoc/>
		public override string SelectTopNotificationsCount =>
			@"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" inboxNotif
                  INNER JOIN ""Notifications"" AS n
                    ON n.""notification_id"" = inboxNotif.""notification_id""
              WHERE inboxNotif.""user_id""=@userId AND inboxNotif.""is_readen""=0";

		/// <inheritdoc/>
		public override string SelectNotification =>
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

		/// <inheritdoc/>
		public override string InserNotification =>
			@"INSERT INTO ""Notifications"" (""title"", ""message"", ""message_args"", ""category"", ""importance"", ""timestamp"")
              VALUES (@title, @message, @messageArgs, @category, @importance, @timestamp)
              RETURNING ""notification_id"" ";

		/// <inheritdoc/>
		public override string InsertInboxNotifications =>
			@"INSERT INTO ""InboxNotifications"" (""notification_id"", ""user_id"", ""importance"")
              SELECT @id, ""user_id"", @importance FROM ""User"" ";

		/// <inheritdoc/>
		public override string InsertSystemNotification =>
			@"INSERT INTO ""SystemNotifications"" (""notification_id"", ""event_type"", ""system_notification_uid"")
              VALUES(@id, @eventType, @uid)";

		/// <inheritdoc/>
		public override string InsertTaskNotification =>
			@"INSERT INTO ""TaskNotifications"" (""notification_id"", ""task_id"")
              VALUES (@id, @taskId)";

		/// <inheritdoc/>
		public override string InsertUserNotification =>
			@"INSERT INTO ""UserNotifications"" (""notification_id"", ""created_by_user_id"")
              VALUES (@id, @userId)";

		/// <inheritdoc/>
		public override string SelectDoesSystemNotificationExist =>
			@"SELECT MINVALUE(1,count(*)) AS ""Exists""
              FROM ""SystemNotifications""
              WHERE ""system_notification_uid""=@uid";

		/// <inheritdoc/>
		public override string UpdateImportance =>
			@"UPDATE ""InboxNotifications""
              SET ""importance"" = @importance
              WHERE ""user_id""=@userId AND ""notification_id""=@id";

		/// <inheritdoc/>
		public override string UpdateIsReaden =>
			@"UPDATE ""InboxNotifications""
              SET ""is_readen"" = @isReaden
              WHERE ""user_id""=@userId AND ""notification_id""=@id";

		/// <inheritdoc/>
		public override string DeleteNotification =>
			@"DELETE FROM ""InboxNotifications""
              WHERE ""user_id"" = @userId AND ""notification_id""=@id";

		/// <inheritdoc/>
		public override string SelectTopNotifications =>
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

		/// <inheritdoc/>
		public override string AddSystemNotificationsForCreatedUser =>
			@"INSERT INTO ""InboxNotifications""(""notification_id"", ""user_id"", ""importance"", ""is_readen"") 
                SELECT ""notification_id"", @userId, ""importance"", 0 FROM ""Notifications"" WHERE ""category"" = 2";

		/// <inheritdoc/>
		public override string GetSelectSystemNotifications(NotificationFilter filter)
			=> QueriesFirebird.GetSelectSystemNotifications(filter);

		/// <inheritdoc/>
		public override string GetSelectUserNotifications(NotificationFilter filter)
			=> QueriesFirebird.GetSelectUserNotifications(filter);
	}
}
