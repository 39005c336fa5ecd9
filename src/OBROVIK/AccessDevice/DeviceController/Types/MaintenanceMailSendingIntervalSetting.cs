namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// When the device sends its maintenance mail: the interval name (see
    /// ScheduledReportIntervalHelper) and the month, day and time that belong to it.
    /// </summary>
    public sealed class MaintenanceMailSendingIntervalSetting
    {
        public string ScheduledReportInterval { get; set; }

        public ScheduledMonths ScheduledMonths { get; set; }

        public uint ScheduledDayOfMonth { get; set; }

        public string ScheduledDayOfWeek { get; set; }

        public uint ScheduledTime { get; set; }

        public uint ScheduledEveryHour { get; set; }
    }
}
