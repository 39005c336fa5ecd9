/*
 * Turns weekly timer grid rows into an EnergySavingTimer array stored under the
 * EnergySavingTimerSetting id. Each row gives one timer, in input order. The day of the week is
 * required and upper-cased, and the on and off switches and times are copied only when the row
 * holds them. Empty input, or input that is not a set of rows, gives null.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    internal class WeeklyTimerGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.WeeklyTimerGrid;

        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                yield return (int)DeviceSettingsPropertyId.EnergySavingTimerSetting;
            }
        }

        public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
        {
            IEnumerable<DeviceSettingsValues> values = settings.Value as IEnumerable<DeviceSettingsValues>;
            if (values == null || !values.Any())
            {
                return null;
            }

            var converted = new Dictionary<int, object>();
            var convertedList = new List<EnergySavingTimer>();

            foreach (var value in values)
            {
                // The day is read without a key check and upper-cased, so "Monday" becomes
                // "MONDAY". A non-string value becomes null through the as-cast, and ToUpper then
                // throws NullReferenceException.
                var convertedItem = new EnergySavingTimer()
                {
                    DayOfTheWeek = (value[(int)DeviceSettingsPropertyId.WeeklyTimerDayOfTheWeek] as string)
                    .ToUpper()
                };

                if (value.ContainsKey((int)DeviceSettingsPropertyId.WeeklyTimeronoff))
                {
                    // Only the exact text "On" enables the timer; other text or a non-string value
                    // gives false.
                    convertedItem.OnTimerEnabled =
                        value[(int) DeviceSettingsPropertyId.WeeklyTimeronoff] as string == "On";
                }

                if (value.ContainsKey((int)DeviceSettingsPropertyId.WeeklyTimerOnTime))
                {
                    // Times are passed through as text, with no format check.
                    convertedItem.OnTimerTime =
                        value[(int)DeviceSettingsPropertyId.WeeklyTimerOnTime] as string;
                }
                
                if (value.ContainsKey((int)DeviceSettingsPropertyId.WeeklyTimeroffonoff))
                {
                    convertedItem.OffTimerEnabled =
                        value[(int)DeviceSettingsPropertyId.WeeklyTimeroffonoff] as string == "On";
                }

                if (value.ContainsKey((int)DeviceSettingsPropertyId.WeeklyTimerOffTime))
                {
                    convertedItem.OffTimerTime =
                        value[(int)DeviceSettingsPropertyId.WeeklyTimerOffTime] as string;
                }

                convertedList.Add(convertedItem);
            }

            // The list is turned into an array before it is stored, so the device value is an
            // EnergySavingTimer[] rather than a list.
            converted.Add((int)DeviceSettingsPropertyId.EnergySavingTimerSetting, convertedList.ToArray());

            return converted;
        }
    }
}
