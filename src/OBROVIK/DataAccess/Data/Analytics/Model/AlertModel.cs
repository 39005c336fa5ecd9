/*
 * Holds one alert: device id, numeric code, start time and optional end time.
 */
namespace OBROVIK.DataAccess.Data.Analytics.Model
{
    public class AlertModel
    {
        public string DeviceId { get; set; } = null!;
        public int AlertCode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
