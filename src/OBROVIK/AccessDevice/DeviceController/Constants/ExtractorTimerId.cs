using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.AccessDevice.DeviceController.Constants
{
    /// <summary>
    /// Columns of the weekly timer grid as the extractor fills them: the ids its setter reads back.
    /// </summary>
    public enum ExtractorTimerId
    {
        WeekDay = (int)DeviceSettingsPropertyId.WeeklyTimerDayOfTheWeek,
        EnableStartTimer = (int)DeviceSettingsPropertyId.WeeklyTimeronoff,
        StartTimerTime = (int)DeviceSettingsPropertyId.WeeklyTimerOnTime,
        EnableStopTimer = (int)DeviceSettingsPropertyId.WeeklyTimeroffonoff,
        StopTimerTime = (int)DeviceSettingsPropertyId.WeeklyTimerOffTime
    }
}
