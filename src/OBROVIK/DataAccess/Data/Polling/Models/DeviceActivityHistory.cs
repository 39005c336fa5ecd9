/*
 * One device's activity rating and damping factor from DeviceActivityHistory.
 */
namespace OBROVIK.DataAccess.Data.Polling.Models
{
    public class DeviceActivityHistory
    {
        public string deviceId { get; set; }
        public int activity_rating { get; set; }
        public int damping_factor { get; set; }
    }
}
