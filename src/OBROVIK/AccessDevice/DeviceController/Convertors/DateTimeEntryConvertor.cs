using System;
using OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Convertor for date time to convert between types of VO and UI
    /// </summary>
    public sealed class DateTimeEntryConvertor
    {
        /// <summary>
        /// Year delta between ui and vo , VO counts years from 1900
        /// </summary>
        public const int YearDelta = 1900;

        /// <summary>
        /// Mount delta between ui and vo, VO counts month starting from 0
        /// </summary>
        public const int MonthDelta = 1;

        #region Fields

        /// <summary>
        /// Created lazily on first access and shared by every caller; the converter holds no state,
        /// so one instance is enough.
        /// </summary>
        private static DateTimeEntryConvertor _converter;

        #endregion

        #region Properties

        /// <summary>
        /// Static instance for <see cref="DateTimeEntryConvertor"/>
        /// </summary>
        public static DateTimeEntryConvertor Convertor => _converter ?? (_converter = new DateTimeEntryConvertor());

        #endregion

        #region methods

        /// <summary>
        /// Constructs <see cref="DateTimeEntry"/> from <see cref="DATE_TIME_ENTRY"/>
        /// </summary>
        /// <param name="entry">DATE_TIME_ENTRY item to be constructed from</param>
        /// <returns>the constructed DateTimeEntry</returns>
        public DateTimeEntry ToApplication(Core.Services.Soap.DeviceSettingManagement.PanelSettings.DATE_TIME_ENTRY entry)
        {
            // Shifts the year and month into calendar form, e.g. a service year of 124 and month 0
            // become 2024 and 1. Every other field, including yday, wday, is_dst and time_zone, is
            // copied unchanged.
            return new DateTimeEntry(
                entry.year + YearDelta, 
                entry.month + MonthDelta,
                entry.day, 
                entry.hour,
                entry.minute,
                entry.second,
                entry.yday,
                entry.wday,
                entry.is_dst,
                entry.time_zone);
        }

        /// <summary>
        /// Constructs from <see cref="DateTimeEntry"/> to <see cref="DATE_TIME_ENTRY"/> 
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public Core.Services.Soap.DeviceSettingManagement.PanelSettings.DATE_TIME_ENTRY ToService(DateTimeEntry entry)
        {
            // Reverses the shift made in ToApplication, e.g. 2024 and 1 become 124 and 0. A round
            // trip through both methods returns the original values.
            return new Core.Services.Soap.DeviceSettingManagement.PanelSettings.DATE_TIME_ENTRY
            {
                year = entry.Year - YearDelta,
                month = entry.Month - MonthDelta,
                day = entry.Day,
                hour = entry.Hour,
                minute = entry.Minute,
                second = entry.Second,
                yday = entry.Yday,
                wday = entry.Wday,
                is_dst = entry.IsDst,
                time_zone = entry.TimeZone
            };
        }

        #endregion
    }
}
