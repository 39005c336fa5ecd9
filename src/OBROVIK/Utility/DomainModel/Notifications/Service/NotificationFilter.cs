/*
 * Groups the sort, page and search settings of a notification query into one object. Each part is
 * a separate class and stays null until it is set.
 */
namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    public class NotificationFilter
    {
        public NotificationSortFilter Sort { get; set; }

        public NotificationPageFilter Page { get; set; }

        public NotificationSearchFilter Search { get; set; }
    }

    public class NotificationPageFilter
    {
        public int Number { get; set; }

        public int Items { get; set; }
    }

    public class NotificationSearchFilter
    {
        public NotificationSearchColumn Column { get; set; }

        public string Text { get; set; }
    }

    public class NotificationSortFilter
    {
        public NotificationSortColumn Column { get; set; }

        /// <summary>
        /// False means ascending order, which is the value a new filter starts with.
        /// </summary>
        public bool IsDescendingOrder { get; set; }
    }
}
