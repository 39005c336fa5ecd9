/*
 * Converts between DateTime and the SOAP DATE_TIME_ENTRY, whose year counts from 1900 and whose
 * month, day of year and weekday start at zero.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    using System;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

    internal sealed class SoapDateTimeEntryConverter
    {
        public const int DeltaForYear = 1900;

        public const int DeltaForMonth = 1;

        public DateTime Convert(DATE_TIME_ENTRY entry)
        {
            // DateTime's constructor throws ArgumentOutOfRangeException when a field is out of
            // range; for example, a month field of 12 becomes month 13.
            return new DateTime(
                entry.year + DeltaForYear,
                entry.month + 1,
                entry.day,
                entry.hour,
                entry.minute,
                entry.second);
        }

        public DATE_TIME_ENTRY Convert(DateTime dateTime)
        {
            // Sub-second precision is dropped here.
            return new DATE_TIME_ENTRY
            {
                year = dateTime.Year - DeltaForYear,
                month = dateTime.Month - 1,
                day = dateTime.Day,
                hour = dateTime.Hour,
                minute = dateTime.Minute,
                second = dateTime.Second,
                yday = dateTime.DayOfYear - 1,
                wday = (int)dateTime.DayOfWeek
            };
        }
    }
}
