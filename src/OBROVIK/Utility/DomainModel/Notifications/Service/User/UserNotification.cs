/*
 * A notification created by a user, always of category User, with an optional creator id and
 * login.
 */
namespace OBROVIK.Utility.DomainModel.Notifications.Service.User
{
    public class UserNotification : Notification
    {
        public int? CreatedByUserId { get; set; }
        public string? CreatedByUserLogin { get; set; }

        public UserNotification() : base(NotificationCategory.User)
        {

        }
    }
}
