/*
 * Converts energy-saving timer schedules between two forms: the device-side sequence of
 * ENERGY_SAVING_TIMER_ENTRY and the UI array of EnergySavingTimer. Vo2Ui maps the sleep_out fields
 * to the On timer and the sleep_in fields to the Off timer, and Ui2Vo maps them back the same way,
 * so a round trip keeps each pairing. The convertor holds no state, and Initialize does nothing.
 * Each call works only on its argument. Times are hour:minute strings in the UI and DateTime
 * values on the device side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;

using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using OBROVIK.AccessDevice.DeviceController.Types;
using DeviceSettings = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    internal sealed class EnergySavingTimerConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Parse pattern for UI times: H takes a one- or two-digit 24-hour value, so both "7:05"
        /// and "17:05" parse, while text with an AM/PM marker does not.
        /// </summary>
        private const string UIdateFormat = "H:mm";

        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Returns null for null or non-enumerable input; otherwise it returns one
        /// EnergySavingTimer per entry, in the same order.
        /// </summary>
        public object Vo2Ui(object value)
        {
            if(value == null)
            {
                return null;
            }

            if(!(value is IEnumerable))
            {
                return null;
            }

            var timerEntries = new List<EnergySavingTimer>();

            foreach(DeviceSettings.ENERGY_SAVING_TIMER_ENTRY timerVOEntry in value as IEnumerable)
            {
                var timerEntry = new EnergySavingTimer();
                timerEntry.DayOfTheWeek = timerVOEntry.day_of_the_week.ToString();
                timerEntry.OnTimerEnabled = timerVOEntry.sleep_out_timer_enable == Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON;
                // Only the time of day is used. The TimeSpan format h gives whole hours without
                // padding, so 07:05 becomes "7:05", which UIdateFormat parses back to the same
                // time.
                timerEntry.OnTimerTime = timerVOEntry.sleep_out_timer.TimeOfDay.ToString("h\\:mm");
                timerEntry.OffTimerEnabled = timerVOEntry.sleep_in_timer_enable == Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON;
                timerEntry.OffTimerTime = timerVOEntry.sleep_in_timer.TimeOfDay.ToString("h\\:mm");

                timerEntries.Add(timerEntry);
            }

            return timerEntries.ToArray();
        }

        public object Ui2Vo(object value)
        {
            if(value == null)
            {
                return null;
            }

            if(!(value is IEnumerable))
            {
                return null;
            }

            var timerEntries = new List<DeviceSettings.ENERGY_SAVING_TIMER_ENTRY>();

            foreach(EnergySavingTimer timerUiEntry in value as IEnumerable)
            {
                var timerEntry = new DeviceSettings.ENERGY_SAVING_TIMER_ENTRY();
                // Enum.Parse here is case-sensitive, so DayOfTheWeek must be a WEEK_TYPE member
                // name exactly as Vo2Ui writes it with ToString.
                timerEntry.day_of_the_week = (DeviceSettings.WEEK_TYPE)Enum.Parse(typeof(DeviceSettings.WEEK_TYPE), timerUiEntry.DayOfTheWeek);
                timerEntry.day_of_the_weekSpecified = true;
                timerEntry.sleep_in_timer_enable = castTimerStateToBool(timerUiEntry.OffTimerEnabled) ? Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON : Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF;
                timerEntry.sleep_in_timer_enableSpecified = true;
                DateTime time;
                // With only a time in the pattern, the parsed DateTime gets today's date; Vo2Ui
                // reads back only TimeOfDay. If parsing fails, the time and its Specified flag
                // stay unset, while the enable flag is still sent.
                if(DateTime.TryParseExact(timerUiEntry.OffTimerTime, UIdateFormat, new CultureInfo("en"), DateTimeStyles.None, out time))
                {
                    timerEntry.sleep_in_timer = time;
                    timerEntry.sleep_in_timerSpecified = true;
                }

                timerEntry.sleep_out_timer_enable = castTimerStateToBool(timerUiEntry.OnTimerEnabled) ? Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON : Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.OFF;
                timerEntry.sleep_out_timer_enableSpecified = true;
                if(DateTime.TryParseExact(timerUiEntry.OnTimerTime, UIdateFormat, new CultureInfo("en"), DateTimeStyles.None, out time))
                {
                    timerEntry.sleep_out_timer = time;
                    timerEntry.sleep_out_timerSpecified = true;
                }

                timerEntries.Add(timerEntry);
            }

            return timerEntries.ToArray();
        }

        /// <summary>
        /// A null UI flag counts as disabled, so the device receives OFF for it.
        /// </summary>
        private bool castTimerStateToBool(bool? st)
        {
            return st.HasValue && st.Value;
        }
    };
}
