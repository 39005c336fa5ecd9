/*
 * Holds the single CounterStatus flag for scheduled reports, null when unset, and lists it in
 * savePropertiesNames. Reset clears it, Copy takes it from another instance, and Equals lets an
 * unset flag on either side match anything.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ScheduledReportItems : BaseDeviceControllerType
    {
        #region Public Properties

        public bool? CounterStatus { get; set; }

        #endregion

        #region Public Methods

        protected override void Init()
        {
            savePropertiesNames.Add("CounterStatus");
        }

        public void Reset()
        {
            CounterStatus = null;
        }

        public void Copy(ScheduledReportItems scheduledReportItems)
        {
            // A null argument throws NullReferenceException.
            CounterStatus = scheduledReportItems.CounterStatus;
        }

        /// <summary>
        /// Returns a constant, because Equals lets an unset flag match any value.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 0x0;
            hash ^= CounterStatus == null ? 0x0 : CounterStatus.GetHashCode();
            return 0x0;
        }

        /// <summary>
        /// For example, null against true is equal, while true against false is not. Null matches
        /// any value on the other side, and an object of another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var result = false;
            var other = obj as ScheduledReportItems;
            if (other != null)
            {
                result = !CounterStatus.HasValue || !other.CounterStatus.HasValue ||
                         CounterStatus == other.CounterStatus;
            }
            return result;
        }

        public override string ToString()
        {
            return string.Format(" CounterStatus = {0};", CounterStatus);
        }

        #endregion
    }
}
