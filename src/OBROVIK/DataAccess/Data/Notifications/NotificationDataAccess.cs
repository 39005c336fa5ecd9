/*
 * Reads and changes per-user notification state in the database, and inserts new notifications.
 * Every public method opens its own controller from Settings and the connection string, takes its
 * SQL text from the dialect-specific QueryProvider built in the constructor, and maps read rows
 * through NotificationConverter. Writes that touch several rows or tables run inside one
 * transaction, which is committed only after every statement in it succeeds. New notifications go
 * through InsertNotification, which must run inside the caller's open transaction. It creates the
 * Notifications row and copies it into InboxNotifications for every user, and then the caller adds
 * the system, task or user extension row.
 */
namespace OBROVIK.DataAccess.Data.Notifications
{
	using System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using OBROVIK.DataAccess.Data.Abstract;
	using OBROVIK.DataAccess.Data.Notifications.Converters;
	using OBROVIK.DataAccess.Data.Notifications.Helpers;
	using OBROVIK.DataAccess.Data.Notifications.Queries;
	using OBROVIK.DataAccess.DbController;
	using OBROVIK.DataAccess.DbController.Common;
	using OBROVIK.DataAccess.DbController.Controller;
	using OBROVIK.Utility.DomainModel.Notifications;
	using OBROVIK.Utility.DomainModel.Notifications.Service;
	using OBROVIK.Utility.DomainModel.Notifications.Service.System;
	using OBROVIK.Utility.DomainModel.Notifications.Service.User;
	using Microsoft.Extensions.Logging;

	/// <inheritdoc cref="INotificationDataAccess"/>
	public class NotificationDataAccess : BaseDataAccess, INotificationDataAccess
	{
		/// <summary>
		/// Current type logger
		/// </summary>
		private readonly Lazy<ILogger<NotificationDataAccess>> Logger;

		/// <summary>
		/// Query provider
		/// </summary>
		private readonly QueryProvider QueryProvider;

		private ILogger<NotificationDataAccess> Logger__DoNotUse => this.Logger.Value;

		/// <summary>Initializes a new instance of the <see cref="NotificationDataAccess"/> class.</summary>
		public NotificationDataAccess()
		{
			// Settings builds the query provider from the base type and the MS SQL and Firebird
			// implementations; every SQL text in this class comes from it.
			this.QueryProvider = this.Settings.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>();
		}

		/// <inheritdoc/>
		public virtual IReadOnlyCollection<Notification> GetUnreadNotifications(int count, int userId)
		{
			// The controller is disposed when each method returns, so no connection or transaction
			// is kept between calls.
			using var db = this.Settings.CreateController(this.ConnectionString);

			// Returns up to count unread rows of this user, newest timestamp first.
			return db.SelectMultiple(
				this.QueryProvider.SelectTopNotifications,
				new[]
				{
					db.CreateParameter("userId", userId),
					db.CreateParameter("count", count),
				},
				r => NotificationConverter.GetNotification(r));
		}

		/// <inheritdoc/>
		public virtual int GetUnreadNotificationsCount(int userId)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);

			// COUNT without GROUP BY yields exactly one row, so index 0 always exists.
			return db.SelectMultiple(
				this.QueryProvider.SelectTopNotificationsCount,
				new[]
				{
					db.CreateParameter("userId", userId),
				},
				r => NotificationConverter.GetCount(r))[0];
		}

		/// <inheritdoc/>
		public void SetImportance(
			int userId,
			IReadOnlyCollection<int> ids,
			NotificationImportance importance)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);
			// The updates for all ids succeed or fail together; an exception escapes before
			// Commit, so none of them is committed.
			db.BeginTransaction();

			// One parameter object is shared by the command and gets a new value for each id; it
			// holds DBNull only until the loop sets it.
			var paramNotificationId = db.CreateParameter("id", DBNull.Value);

			var command = db.CreateCommand(
				query: this.QueryProvider.UpdateImportance,
				parameters: new[]
				{
					db.CreateParameter("userId", userId),
					db.CreateParameter("importance", (int)importance),
					paramNotificationId,
				});

			// An empty ids collection commits an empty transaction; an id not in this user's inbox
			// matches no row and changes nothing, and a duplicate id just repeats the same update.
			foreach (int id in ids)
			{
				paramNotificationId.Value = id;

				command.ExecuteNonQuery();
			}

			db.Commit();
		}

		/// <inheritdoc/>
		public void SetReading(bool isReaden, int userId, IReadOnlyCollection<int> ids)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);
			db.BeginTransaction();

			var paramNotificationId = db.CreateParameter("id", DBNull.Value);

			// The flag is sent as 1 or 0 because the queries compare is_readen with the integer 0.
			var command = db.CreateCommand(
				query: this.QueryProvider.UpdateIsReaden,
				parameters: new[]
				{
					db.CreateParameter("userId", userId),
					db.CreateParameter("isReaden", isReaden ? 1 : 0),
					paramNotificationId,
				});

			foreach (int id in ids)
			{
				paramNotificationId.Value = id;

				command.ExecuteNonQuery();
			}

			db.Commit();
		}

		/// <inheritdoc/>
		public virtual Notification GetNotification(int id, int userId)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);

			var parameters = NotificationDbParamsHelper.CreateSelectNotificationParameters(db, id, userId).ToArray();

			var notifications = db.SelectMultiple(this.QueryProvider.SelectNotification, parameters, r => NotificationConverter.GetNotification(r));

			// Zero rows mean the notification is not in this user's inbox. More than one row can
			// come from the LEFT JOINs: two TaskNotifications rows for one id give two result
			// rows. Both cases throw.
			if (notifications.Count != 1)
			{
				throw new NotificationNotFoundException();
			}

			return notifications[0];
		}

		/// <inheritdoc/>
		public IReadOnlyCollection<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);

			// The filter shapes both the SQL text and its parameters, so both must be built from
			// the same filter.
			var parameters = NotificationDbParamsHelper.CreateSelectSystemNotificationsParams(db, userId, filter).ToArray();

			// The cast throws InvalidCastException if the converter returns a Notification that is
			// not a SystemNotification.
			return db.SelectMultiple(
				this.QueryProvider.GetSelectSystemNotifications(filter),
				parameters,
				r => (SystemNotification)NotificationConverter.GetNotification(r));
		}

		/// <inheritdoc/>
		public IReadOnlyCollection<UserNotification> GetUserNotifications(int userId, NotificationFilter filter)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);

			var parameters = NotificationDbParamsHelper.CreateSelectNotificationsParams(db, userId, filter).ToArray();

			return db.SelectMultiple(
				this.QueryProvider.GetSelectUserNotifications(filter),
				parameters,
				r => (UserNotification)NotificationConverter.GetNotification(r));
		}

		/// <inheritdoc/>
		public void DeleteNotifications(IReadOnlyCollection<int> ids, int userId)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);
			db.BeginTransaction();

			// Only this user's InboxNotifications rows are removed; the Notifications row stays
			// for other users.
			var paramNotificationId = db.CreateParameter("id", DBNull.Value);

			var command = db.CreateCommand(
				query: this.QueryProvider.DeleteNotification,
				parameters: new[]
				{
					db.CreateParameter("userId", userId),
					paramNotificationId,
				});

			foreach (int id in ids)
			{
				paramNotificationId.Value = id;

				command.ExecuteNonQuery();
			}

			db.Commit();
		}

		/// <inheritdoc/>
		public int AddNotification(SystemNotification notification)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);
			db.BeginTransaction();

			// Creates the base row and the inbox rows for all users; the returned id keys the
			// extension rows written next.
			var notificationId = this.InsertNotification(db, notification);

			db.ExecuteNonQuery(
				query: this.QueryProvider.InsertSystemNotification,
				parameters: NotificationDbParamsHelper.CreateInsertSystemNotificationParameters(db, notificationId, notification).ToArray());

			// A TaskNotifications row is written only when the notification refers to a task.
			if (notification.TaskId.HasValue)
			{
				db.ExecuteNonQuery(
					query: this.QueryProvider.InsertTaskNotification,
					parameters: NotificationDbParamsHelper.CreateInsertTaskNotificationParameters(db, notificationId, notification).ToArray());
			}

			db.Commit();
			return notificationId;
		}

		/// <inheritdoc/>
		public int AddNotification(UserNotification notification)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);
			db.BeginTransaction();

			var notificationId = this.InsertNotification(db, notification);

			// The extension row stores the creator's id, which the read queries join back to the
			// User login.
			db.ExecuteNonQuery(
				query: this.QueryProvider.InsertUserNotification,
				parameters: NotificationDbParamsHelper.CreateInsertUserNotificationParameters(db, notificationId, notification).ToArray());

			db.Commit();
			return notificationId;
		}

		/// <inheritdoc/>
		public bool DoesSystemNotificationExist(string key)
		{
			using var db = this.Settings.CreateController(this.ConnectionString);

			var parameters = NotificationDbParamsHelper.CreateSelectByUidParameters(db, key).ToArray();

			// The existence query returns a single row holding 0 or 1 in both dialects, so index 0
			// is always present.
			return db.SelectMultiple(this.QueryProvider.SelectDoesSystemNotificationExist, parameters, r => NotificationConverter.GetExists(r))[0];
		}

		/// <summary>Inserts the notification.</summary>
		/// <param name="notification">The notification.</param>
		protected int InsertNotification(IDbController controller, Notification notification)
		{
			// Insert into 'notifications'
			var insertNotificationId = controller.ExecuteScalar(
				query: this.QueryProvider.InserNotification,
				parameters: NotificationDbParamsHelper.CreateInsertNotificationParameters(controller, notification).ToArray());

			// Insert into inbox
			var notificationId = Convert.ToInt32(insertNotificationId);
			// The scalar is the new id, taken from RETURNING in Firebird and SCOPE_IDENTITY in MS
			// SQL. It is converted to int and then given one InboxNotifications row for each row
			// of the User table, each carrying the notification's importance.
			controller.ExecuteNonQuery(
				query: this.QueryProvider.InsertInboxNotifications,
				parameters: NotificationDbParamsHelper.CreateInsertInboxNotificationsParameters(controller, notificationId, notification.Importance).ToArray());

			return notificationId;
		}

		/// <summary>Adds the system notifications for created user.</summary>
		/// <param name="userId">The user identifier.</param>
		public bool AddSystemNotificationsForCreatedUser(IDbController controller, int userId)
		{
			// Uses the caller's controller and begins no transaction, so it runs in whatever the
			// caller has started. It copies every Notifications row whose category equals 2 into
			// the new user's inbox as unread, keeping each row's importance.
			var command = controller.CreateCommand(
				query: this.QueryProvider.AddSystemNotificationsForCreatedUser,
				parameters: new[] { controller.CreateParameter("userId", userId) });

			// True when at least one row was copied; with no matching notifications it returns
			// false.
			return command.ExecuteNonQuery() > 0;
		}
	}
}
