/*
 * Builds the WHERE and ORDER BY fragments for filtered notification lists. Column names come only
 * from fixed switch arms, while the search value is always passed through @search.
 */
namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
	using OBROVIK.DataAccess.Data.Notifications.Helpers;
	using OBROVIK.Utility.DomainModel.Notifications.Service;

	public class Queries
	{
		/// <summary>
		/// Searches the notifications where.
		/// </summary>
		/// <param name="column">The column.</param>
		public static string? GetSearchWhere(NotificationSearchColumn column)
		{
			// All matches the value against Title or Message.
			if (column == NotificationSearchColumn.All)
			{
				return "WHERE (\"Title\" LIKE @search) OR (\"Message\" LIKE @search)";
			}

			var c = column switch
			{
				NotificationSearchColumn.Importance => "Importance",
				NotificationSearchColumn.IsReaden => "IsReaden",
				NotificationSearchColumn.EventType => "EventType",
				NotificationSearchColumn.SubEventType => "SubEventType",
				NotificationSearchColumn.Message => "Message",
				NotificationSearchColumn.Title => "Title",
				NotificationSearchColumn.SerialNumber => "SerialNumber",
				NotificationSearchColumn.ModelName => "ModelName",
				NotificationSearchColumn.CreatedByUserLogin => "CreatedByUserLogin",
				_ => default(string)
			};

			// A column without a switch arm gives null, so the caller gets no WHERE fragment and
			// must handle that.
			if (c == null)
			{
				return null;
			}

			// When IsEnum reports an enum column the match is exact, so Title gives WHERE "Title"
			// LIKE @search.
			var comp = NotificationDbParamsHelper.IsEnum(column) ? "=" : "LIKE";

			return $@"WHERE ""{c}"" {comp} @search";
		}

		/// <summary>
		/// Gets the order by.
		/// </summary>
		/// <param name="sort">The sort.</param>
		public static string GetOrderBy(NotificationSortFilter sort)
		{
			// Any other sort column falls back to Timestamp.
			var c = sort.Column switch
			{
				NotificationSortColumn.EventType => "EventType",
				NotificationSortColumn.Importance => "Importance",
				_ => "Timestamp"
			};

			var order = sort.IsDescendingOrder ? "DESC" : "ASC";

			// Importance sorted descending gives ORDER BY "Importance" DESC.
			return $"ORDER BY \"{c}\" {order}";
		}
	}
}
