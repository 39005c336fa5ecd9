/*
 * Provides two shared, lazily created lookup tables that translate between display strings and
 * SOAP enums: scheduled report interval names to MAIL_SENDING_INTERVAL_TYPE, and weekday names to
 * WEEK_TYPE. StaticMapperHelper exposes one instance of each, built on first access under
 * LazyThreadSafetyMode.ExecutionAndPublication so that concurrent first callers share one object.
 * Each mapper fills its dictionary in its constructor. ToSoapData looks a name up directly, and
 * ToDataObject scans the keys for the first one whose value equals the given enum.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using MAIL_SENDING_INTERVAL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.MAIL_SENDING_INTERVAL_TYPE;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Mapping `Scheduled Report Time Interval` settings data string &lt;=&gt; soap values
    /// </summary>
    internal sealed class StaticMapperHelper
    {
        #region Singleton

        private static readonly Lazy<ScheduledReportIntervalMapper> ScheduledReportIntervalMapperInstance =
            new Lazy<ScheduledReportIntervalMapper>(
                () => new ScheduledReportIntervalMapper(),
                LazyThreadSafetyMode.ExecutionAndPublication);

        public static ScheduledReportIntervalMapper ScheduledReportIntervalMapper { get { return ScheduledReportIntervalMapperInstance.Value; } }

        private static readonly Lazy<DayOfWeekMapper> DayOfWeekMapperInstance =
            new Lazy<DayOfWeekMapper>(
                () => new DayOfWeekMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        public static DayOfWeekMapper DayOfWeekMapper { get { return DayOfWeekMapperInstance.Value; } }

        #endregion
    }

    internal sealed class ScheduledReportIntervalMapper
    {
        private readonly Dictionary<string, MAIL_SENDING_INTERVAL_TYPE> _mapping = new Dictionary<string, MAIL_SENDING_INTERVAL_TYPE>();
        public ScheduledReportIntervalMapper()
        {
            this.InitMapping();
        }

        private void InitMapping()
        {
            _mapping.Clear();

            _mapping.Add("None", MAIL_SENDING_INTERVAL_TYPE.NONE);

            _mapping.Add("Monthly", MAIL_SENDING_INTERVAL_TYPE.MONTH);

            _mapping.Add("Weekly", MAIL_SENDING_INTERVAL_TYPE.WEEK);

            _mapping.Add("Daily", MAIL_SENDING_INTERVAL_TYPE.DAY);

            _mapping.Add("Hourly", MAIL_SENDING_INTERVAL_TYPE.TIME);
        }

        /// <summary>
        /// A direct dictionary lookup: names are case-sensitive, an unknown name throws
        /// KeyNotFoundException and null throws ArgumentNullException.
        /// </summary>
        public MAIL_SENDING_INTERVAL_TYPE ToSoapData(string data)
        {
            return _mapping[data];
        }

        public string ToDataObject(MAIL_SENDING_INTERVAL_TYPE soap)
        {
            // A linear scan over the five keys. For example, MONTH returns "Monthly", and an enum
            // value with no entry returns null.
            return _mapping.Keys.FirstOrDefault((key) => _mapping[key].Equals(soap));
        }
    }

    internal sealed class DayOfWeekMapper
    {
        private readonly Dictionary<string, WEEK_TYPE> _mapping = new Dictionary<string, WEEK_TYPE>();
        public DayOfWeekMapper()
        {
            this.InitMapping();
        }

        private void InitMapping()
        {
            _mapping.Clear();

            _mapping.Add("Sunday", WEEK_TYPE.SUNDAY);

            _mapping.Add("Monday", WEEK_TYPE.MONDAY);

            _mapping.Add("Tuesday", WEEK_TYPE.TUESDAY);

            _mapping.Add("Wednesday", WEEK_TYPE.WEDNESDAY);

            _mapping.Add("Thursday", WEEK_TYPE.THURSDAY);

            _mapping.Add("Friday", WEEK_TYPE.FRIDAY);

            _mapping.Add("Saturday", WEEK_TYPE.SATURDAY);
        }

        public WEEK_TYPE ToSoapData(string data)
        {
            // Throws KeyNotFoundException for any name that is not one of the seven weekday names,
            // spelled exactly as added above.
            return _mapping[data];
        }

        public string ToDataObject(WEEK_TYPE soap)
        {
            // The same reverse scan as the interval mapper. For example, WEDNESDAY returns
            // "Wednesday", and an unmapped value returns null.
            return _mapping.Keys.FirstOrDefault((key) => _mapping[key].Equals(soap));
        }
    }
}
