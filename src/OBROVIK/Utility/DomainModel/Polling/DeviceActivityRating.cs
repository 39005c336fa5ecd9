/*
 * Pairs a device identifier with an integer activity rating as a plain settable record.
 */
namespace OBROVIK.Utility.DomainModel.Polling
{
    public class DeviceActivityRating
    {
        public string deviceId { get; set; }

        public int activityRating { get; set; }
    }
}
