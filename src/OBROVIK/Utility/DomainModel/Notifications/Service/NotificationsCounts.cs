/*
 * Three notification counts, one each for device, system and user.
 */
namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    public class NotificationsCounts
    {
        public int Device { get; set; }
        public int System { get; set; }
        public int User { get; set; }
    }
}
