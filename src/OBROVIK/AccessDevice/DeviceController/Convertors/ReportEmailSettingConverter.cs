/*
 * Converts the device's report e-mail settings in both directions between SOAP entries
 * (REPORT_MAIL_SETTING_ENTRY) and ReportEmailSetting objects, through the IPropertyConvertor
 * methods Vo2Ui and Ui2Vo. Each direction walks the input collection one entry at a time and fills
 * a new target object using paired private helpers. The one-argument overloads read from a SOAP
 * entry and return a UI value. The two-argument overloads with the same names write into a SOAP
 * entry. Optional SOAP values travel with a matching *Specified flag, which the helpers map to and
 * from nullable or default values. Interval and weekday names are translated by the shared
 * StaticMapperHelper mappers, and the interval name also decides which SOAP field carries the time
 * of day.
 */
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// ReportEmailSettingConverter
    /// </summary>
    internal class ReportEmailSettingConverter : IPropertyConvertor
    {
        /// <summary>
        /// Initializes the convertor
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Converts the input value from VO format to UI format
        /// </summary>
        public object Vo2Ui(object value)
        {
            // Any IEnumerable is accepted, so the List built here and the array returned by Ui2Vo
            // can both be passed back in. A null value, or one that is not enumerable, becomes
            // null here.
            var collection = value as IEnumerable;

            // No data from the server - nothing to convert
            if (collection == null)
            {
                return null;
            }

            var resultCollection = new List<ReportEmailSetting>();

            // The foreach casts each element to REPORT_MAIL_SETTING_ENTRY, so an element of any
            // other type throws InvalidCastException instead of being skipped, and the whole
            // conversion stops.
            foreach (REPORT_MAIL_SETTING_ENTRY entry in collection)
            {
                // A fresh object per entry, so settings from one recipient never leak into the
                // next one in the list.
                var result = new ReportEmailSetting();

                // Email address
                result.RecipientEmailAddress = entry.e_mail_address;

                // Title
                result.Subject = entry.title;

                // Event Report Items
                result.EventReportItems = this.GetEventReportItems(entry.event_mail_setting);

                // Event Report Interval
                result.EventReportInterval = this.GetEventReportInterval(entry.event_mail_setting);

                // Without a scheduled section the scheduled properties keep whatever the new
                // ReportEmailSetting holds. Inside this block ScheduledReportInterval is set
                // before the time-of-day lookup, because that lookup picks its SOAP field by the
                // interval string; reordering those two steps would always yield 0 for the time.
                if (entry.scheduled_report_setting != null)
                {
                    // Scheduled Report Items
                    result.ScheduledReportItems = this.GetScheduledReportItems(entry.scheduled_report_setting);

                    // Scheduled Report Send interval
                    if (entry.scheduled_report_setting.mail_sending_interval != null)
                    {
                        // Time Interval
                        result.ScheduledReportInterval = StaticMapperHelper.ScheduledReportIntervalMapper.ToDataObject(entry.scheduled_report_setting.mail_sending_interval.interval_type);

                        // Months (specified when the interval type is Monthly)
                        if (entry.scheduled_report_setting.mail_sending_interval.interval_for_month != null)
                        {
                            // Each of the twelve months becomes true, false or null through
                            // getValueFromMonth, depending on its Specified flag and ON/OFF value.
                            result.ScheduledMonths = GetMonths(entry.scheduled_report_setting.mail_sending_interval.interval_for_month.target_month);

                            // Month - specifies the exact date when the interval type is Monthly
                            if (entry.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_dateSpecified)
                            {
                                // The day of month is copied only when its Specified flag is set;
                                // otherwise ScheduledDayOfMonth stays as the new
                                // ReportEmailSetting instance holds it.
                                result.ScheduledDayOfMonth = (uint)entry.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_date;
                            }
                        }

                        // Day of week (specified when interval type is Weekly)
                        if (entry.scheduled_report_setting.mail_sending_interval.interval_for_week != null)
                        {
                            // The SOAP weekday is turned into its display name; a WEEK_TYPE with
                            // no entry in DayOfWeekMapper gives null.
                            result.ScheduledDayOfWeek = StaticMapperHelper.DayOfWeekMapper.ToDataObject(entry.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_date);
                        }

                        // Time
                        result.ScheduledTime = GetScheduledIntervalTime(entry.scheduled_report_setting.mail_sending_interval, result.ScheduledReportInterval);

                        // Every hour
                        if (entry.scheduled_report_setting.mail_sending_interval.interval_for_timeSpecified)
                        {
                            // The hour interval is likewise copied only when flagged as specified.
                            result.ScheduledEveryHour = (uint)entry.scheduled_report_setting.mail_sending_interval.interval_for_time;
                        }
                    }
                }

                // Entries are added in input order, so the UI list matches the order sent by the
                // device.
                resultCollection.Add(result);
            }

            // An empty input yields an empty list, not null; null is returned only for input that
            // is not enumerable.
            return resultCollection;
        }

        /// <summary>
        /// Converts the input value from UI format to VO format
        /// </summary>
        public object Ui2Vo(object value)
        {
            // Same as in Vo2Ui: null or a non-enumerable value gives null instead of an empty
            // array.
            var collection = value as IEnumerable;

            // Nothing from UI - nothing to convert
            if (collection == null)
            {
                return null;
            }

            var resultCollection = new List<REPORT_MAIL_SETTING_ENTRY>();

            // Each element is cast to ReportEmailSetting, so a foreign type throws
            // InvalidCastException.
            foreach (ReportEmailSetting setting in collection)
            {
                var entry = new REPORT_MAIL_SETTING_ENTRY();

                // Recipient email address
                entry.e_mail_address = setting.RecipientEmailAddress;

                // Title
                entry.title = setting.Subject;

                // Event Report items
                entry.event_mail_setting = new EVENT_MAIL_SETTING_ENTRY();
                // The two-argument overload writes into the new event entry; items whose UI value
                // is null stay unspecified, and a null EventReportItems leaves the entry empty.
                this.GetEventReportItems(entry.event_mail_setting, setting.EventReportItems);

                // Event report Interval
                this.GetEventReportInterval(entry.event_mail_setting, setting.EventReportInterval);

                // Scheduled Report Items
                entry.scheduled_report_setting = new SCHEDULED_REPORT_MAIL_SETTING_ENTRY();
                // Writes the counter status into the new scheduled entry; a null
                // ScheduledReportItems leaves that entry with no flags set.
                this.GetScheduledReportItems(entry.scheduled_report_setting, setting.ScheduledReportItems);

                // Scheduled Report Send interval
                entry.scheduled_report_setting.mail_sending_interval = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();

                // Time Interval - always specified to pass this value to MFP
                entry.scheduled_report_setting.mail_sending_interval.interval_type = StaticMapperHelper.ScheduledReportIntervalMapper.ToSoapData(setting.ScheduledReportInterval);
                // ToSoapData on the line above throws KeyNotFoundException for any name other than
                // None, Monthly, Weekly, Daily or Hourly, and that aborts the whole list.
                entry.scheduled_report_setting.mail_sending_interval.interval_typeSpecified = true;

                // Month (in case of interval type is 'Month')
                entry.scheduled_report_setting.mail_sending_interval.interval_for_month = new MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY();

                // Target month
                entry.scheduled_report_setting.mail_sending_interval.interval_for_month.target_month = new MONTH_SETTING_ENTRY();
                // Months that are null on the UI side are sent as unspecified; a null
                // ScheduledMonths leaves the new month entry untouched.
                this.GetMonths(entry.scheduled_report_setting.mail_sending_interval.interval_for_month.target_month,
                    setting.ScheduledMonths);

                // The day of month, the weekday and the hour interval are written and flagged as
                // specified for every interval type. Only the time of day below is routed by the
                // interval name.
                entry.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_date = (int)setting.ScheduledDayOfMonth;
                entry.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_dateSpecified = true;

                // Day of Week (in case of interval type is 'Week', 'Day'. It is ignored if interval type is 'time')
                entry.scheduled_report_setting.mail_sending_interval.interval_for_week = new MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY();
                // DayOfWeekMapper.ToSoapData throws KeyNotFoundException for a name outside Sunday
                // to Saturday, and ArgumentNullException for null.
                entry.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_date = StaticMapperHelper.DayOfWeekMapper.ToSoapData(setting.ScheduledDayOfWeek);
                // The month and week sub-entries must exist before the time-of-day call that
                // follows, because that call writes into interval_for_month or interval_for_week
                // without creating them.
                entry.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_dateSpecified = true;

                // Time
                this.GetScheduledIntervalTime(entry.scheduled_report_setting.mail_sending_interval, setting.ScheduledReportInterval, setting.ScheduledTime);

                // Every hour
                entry.scheduled_report_setting.mail_sending_interval.interval_for_time = (int)setting.ScheduledEveryHour;
                // Flagged even when ScheduledEveryHour is 0, so a 0 is sent explicitly and not
                // left out.
                entry.scheduled_report_setting.mail_sending_interval.interval_for_timeSpecified = true;

                // One SOAP entry per UI setting, in the same order.
                resultCollection.Add(entry);
            }

            // Returned as an array, unlike the List produced by Vo2Ui.
            return resultCollection.ToArray();
        }

        /// <summary>
        /// Get the event report items from soap data object
        /// </summary>
        private EventReportItems GetEventReportItems(EVENT_MAIL_SETTING_ENTRY eventMailSettingEntry)
        {
            // Created before the null check so that a missing SOAP entry still yields a non-null,
            // empty items object.
            var eventReportItems = new EventReportItems();

            if (eventMailSettingEntry == null)
            {
                return eventReportItems;
            }

            // Find the mapper with specified value and retreive the value
            foreach (var mapper in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES)
            {
                // Each mapper in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES pairs one SOAP ON/OFF
                // field and its Specified flag with one UI property. Unspecified fields are
                // skipped, so the matching UI property stays as constructed.
                if (mapper.IsSpecifiedGetter(eventMailSettingEntry))
                {
                    // Only ON maps to true; any other value, OFF included, maps to false.
                    var value = mapper.VOValueGetter(eventMailSettingEntry) == ON_OFF_TYPE.ON;

                    mapper.UIValueSetter(eventReportItems, value);
                }
            }

            return eventReportItems;
        }

        /// <summary>
        /// Sets the event report items to the soap data object
        /// </summary>
        private void GetEventReportItems(EVENT_MAIL_SETTING_ENTRY entry, EventReportItems eventReportItems)
        {
            // ignore <eventReportItems> if it is null
            if (eventReportItems == null)
            {
                return;
            }

            foreach (var mapper in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES)
            {
                // Only items that have a value are sent. For example, a UI value of false sets the
                // Specified flag and writes OFF, while null writes nothing and leaves the flag
                // unset.
                if (mapper.UIValueGetter(eventReportItems).HasValue)
                {
                    mapper.IsSpecifiedSetter(entry, true);
                    var value = mapper.UIValueGetter(eventReportItems).Value ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    mapper.VOValueSetter(entry, value);
                }
            }
        }

        /// <summary>
        /// Retrieves the event report interval from soap data object
        /// </summary>
        private uint GetEventReportInterval(EVENT_MAIL_SETTING_ENTRY eventMailSettingEntry)
        {
            // 0 is returned both for a null entry and for an unspecified interval, so the UI sees
            // those cases the same as an explicit 0.
            uint result = 0;
            if (eventMailSettingEntry != null && eventMailSettingEntry.report_intervalSpecified)
            {
                result = (uint)eventMailSettingEntry.report_interval;
            }
            return result;
        }

        /// <summary>
        /// Sets the event report interval to the soap data object
        /// </summary>
        private void GetEventReportInterval(EVENT_MAIL_SETTING_ENTRY eventMailSettingEntry, uint reportInterval)
        {   // in case eventMailSettingEntry is null the value will be always set to default value
            if (eventMailSettingEntry == null)
            {
                eventMailSettingEntry = new EVENT_MAIL_SETTING_ENTRY();
            }
            // The interval is always flagged as specified, so a UI value of 0 reaches the device
            // as an explicit 0.
            eventMailSettingEntry.report_intervalSpecified = true;
            eventMailSettingEntry.report_interval = (int)reportInterval;
        }

        /// <summary>
        /// Get the scheduled report items from soap data object
        /// </summary>
        private ScheduledReportItems GetScheduledReportItems(SCHEDULED_REPORT_MAIL_SETTING_ENTRY scheduledReportSettingEntry)
        {
            // Returned even when the SOAP entry is null, so callers always get an object.
            var scheduledReportItems = new ScheduledReportItems();

            if (scheduledReportSettingEntry != null)
            {
                // There are three outcomes: specified and ON gives true; unspecified gives null;
                // specified with any other value leaves CounterStatus as the new
                // ScheduledReportItems holds it.
                if (scheduledReportSettingEntry.counter_statusSpecified && scheduledReportSettingEntry.counter_status == ON_OFF_TYPE.ON)
                {
                    scheduledReportItems.CounterStatus = true;
                }
                else if (!scheduledReportSettingEntry.counter_statusSpecified)
                {
                    scheduledReportItems.CounterStatus = null;
                }
            }

            return scheduledReportItems;
        }

        /// <summary>
        /// Sets the scheduled report items to the soap data object
        /// </summary>
        private void GetScheduledReportItems(SCHEDULED_REPORT_MAIL_SETTING_ENTRY scheduledReportSettingEntry, ScheduledReportItems scheduledReportItems)
        {
            if (scheduledReportItems == null)
            {
                return;
            }

            // The flag is set first and then cleared when CounterStatus is null, so a null status
            // is sent as unspecified.
            scheduledReportSettingEntry.counter_statusSpecified = true;
            if (!scheduledReportItems.CounterStatus.HasValue)
            {
                scheduledReportSettingEntry.counter_statusSpecified = false;
                return;
            }

            if (scheduledReportItems.CounterStatus.Value)
            {
                scheduledReportSettingEntry.counter_status = ON_OFF_TYPE.ON;
            }
        }

        /// <summary>
        /// These strings must match the keys of ScheduledReportIntervalMapper, because the interval
        /// name produced by ToDataObject and the UI value passed to Ui2Vo select the switch
        /// branches below.
        /// </summary>
        private const string SCHEDULED_MONTHLY = "Monthly";

        private const string SCHEDULED_WEEKLY = "Weekly";

        private const string SCHEDULED_DAILY = "Daily";

        /// <summary>
        /// Get the schedule interval time from soap data
        /// </summary>
        private uint GetScheduledIntervalTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY mailSendingInterval, string reportInterval)
        {
            uint result = 0;
            if (mailSendingInterval != null)
            {
                // The interval name decides which SOAP field is read. Monthly reads
                // interval_for_month, Weekly reads interval_for_week and Daily reads
                // interval_for_day. None, Hourly or a null name fall to the default and give 0.
                switch (reportInterval)
                {
                    case SCHEDULED_MONTHLY:
                        // Monthly and Weekly read their sub-entry directly, so the SOAP data must
                        // include that sub-entry whenever the matching interval type is set.
                        if (mailSendingInterval.interval_for_month.mail_sending_timeSpecified)
                        {
                            result = (uint)mailSendingInterval.interval_for_month.mail_sending_time;
                        }
                        break;

                    case SCHEDULED_WEEKLY:
                        if (mailSendingInterval.interval_for_week.mail_sending_timeSpecified)
                        {
                            result = (uint)mailSendingInterval.interval_for_week.mail_sending_time;
                        }
                        break;

                    case SCHEDULED_DAILY:
                        if (mailSendingInterval.interval_for_daySpecified)
                        {
                            result = (uint)mailSendingInterval.interval_for_day;
                        }
                        break;

                    default:
                        result = 0;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Set the schedulered interval time to the soap data 
        /// </summary>
        private void GetScheduledIntervalTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY mailSendingInterval, string reportInterval, uint scheduledIntervalTime)
        {

            if (mailSendingInterval == null)
            {
                mailSendingInterval = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();
            }

            // The time is written to the one field that matches the interval, and that field is
            // flagged; for example, Daily with 9 sets interval_for_day to 9. Any other name, such
            // as Hourly, clears all three time flags so no time of day is sent.
            switch (reportInterval)
            {
                case SCHEDULED_MONTHLY:
                    mailSendingInterval.interval_for_month.mail_sending_time = (int)scheduledIntervalTime;
                    mailSendingInterval.interval_for_month.mail_sending_timeSpecified = true;
                    break;

                case SCHEDULED_WEEKLY:
                    mailSendingInterval.interval_for_week.mail_sending_time = (int)scheduledIntervalTime;
                    mailSendingInterval.interval_for_week.mail_sending_timeSpecified = true;
                    break;

                case SCHEDULED_DAILY:
                    mailSendingInterval.interval_for_day = (int)scheduledIntervalTime;
                    mailSendingInterval.interval_for_daySpecified = true;
                    break;

                default:
                    mailSendingInterval.interval_for_month.mail_sending_timeSpecified = false;
                    mailSendingInterval.interval_for_week.mail_sending_timeSpecified = false;
                    mailSendingInterval.interval_for_daySpecified = false;
                    break;
            }
        }

        /// <summary>
        /// Get the value if it is specified
        /// </summary>
        private bool? getValueFromMonth(bool specified, ON_OFF_TYPE month)
        {
            // Maps an optional SOAP ON/OFF pair to a nullable bool. Unspecified gives null, ON
            // gives true, OFF gives false, and any other enum value gives null.
            if (!specified)
            {
                return null;
            }

            if (month == ON_OFF_TYPE.ON)
            {
                return true;
            }

            if (month == ON_OFF_TYPE.OFF)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Get the scheduled months from soap data object
        /// </summary>
        private ScheduledMonths GetMonths(MONTH_SETTING_ENTRY monthSettingEntry)
        {
            // Every month is read the same way, so each of the twelve properties can independently
            // be true, false or null.
            var months = new ScheduledMonths
            {
                January = getValueFromMonth(monthSettingEntry.januarySpecified, monthSettingEntry.january),
                February = getValueFromMonth(monthSettingEntry.februarySpecified, monthSettingEntry.february),
                March = getValueFromMonth(monthSettingEntry.marchSpecified, monthSettingEntry.march),
                April = getValueFromMonth(monthSettingEntry.aprilSpecified, monthSettingEntry.april),
                May = getValueFromMonth(monthSettingEntry.maySpecified, monthSettingEntry.may),
                June = getValueFromMonth(monthSettingEntry.juneSpecified, monthSettingEntry.june),
                July = getValueFromMonth(monthSettingEntry.julySpecified, monthSettingEntry.july),
                August = getValueFromMonth(monthSettingEntry.augustSpecified, monthSettingEntry.august),
                September = getValueFromMonth(monthSettingEntry.septemberSpecified, monthSettingEntry.september),
                October = getValueFromMonth(monthSettingEntry.octoberSpecified, monthSettingEntry.october),
                November = getValueFromMonth(monthSettingEntry.novemberSpecified, monthSettingEntry.november),
                December = getValueFromMonth(monthSettingEntry.decemberSpecified, monthSettingEntry.december)
            };

            return months;
        }

        /// <summary>
        /// Set the scheduled months to soap data object
        /// </summary>
        private void GetMonths(MONTH_SETTING_ENTRY monthSettingEntry, ScheduledMonths months)
        {
            // ignore <months> if it is null
            if (months == null)
            {
                return;
            }

            // Every month follows the same pattern: the Specified flag is set, it is cleared again
            // when the UI value is null, and ON is written when the value is true.
            monthSettingEntry.januarySpecified = true;
            if (!months.January.HasValue)
            {
                monthSettingEntry.januarySpecified = false;
            }
            else if (months.January.Value)
            {
                monthSettingEntry.january = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.februarySpecified = true;
            if (!months.February.HasValue)
            {
                monthSettingEntry.februarySpecified = false;
            }
            else if (months.February.Value)
            {
                monthSettingEntry.february = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.marchSpecified = true;
            if (!months.March.HasValue)
            {
                monthSettingEntry.marchSpecified = false;
            }
            else if (months.March.Value)
            {
                monthSettingEntry.march = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.aprilSpecified = true;
            if (!months.April.HasValue)
            {
                monthSettingEntry.aprilSpecified = false;
            }
            else if (months.April.Value)
            {
                monthSettingEntry.april = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.maySpecified = true;
            if (!months.May.HasValue)
            {
                monthSettingEntry.maySpecified = false;
            }
            else if (months.May.Value)
            {
                monthSettingEntry.may = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.juneSpecified = true;
            if (!months.June.HasValue)
            {
                monthSettingEntry.juneSpecified = false;
            }
            else if (months.June.Value)
            {
                monthSettingEntry.june = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.julySpecified = true;
            if (!months.July.HasValue)
            {
                monthSettingEntry.julySpecified = false;
            }
            else if (months.July.Value)
            {
                monthSettingEntry.july = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.augustSpecified = true;
            if (!months.August.HasValue)
            {
                monthSettingEntry.augustSpecified = false;
            }
            else if (months.August.Value)
            {
                monthSettingEntry.august = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.septemberSpecified = true;
            if (!months.September.HasValue)
            {
                monthSettingEntry.septemberSpecified = false;
            }
            else if (months.September.Value)
            {
                monthSettingEntry.september = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.octoberSpecified = true;
            if (!months.October.HasValue)
            {
                monthSettingEntry.octoberSpecified = false;
            }
            else if (months.October.Value)
            {
                monthSettingEntry.october = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.novemberSpecified = true;
            if (!months.November.HasValue)
            {
                monthSettingEntry.novemberSpecified = false;
            }
            else if (months.November.Value)
            {
                monthSettingEntry.november = ON_OFF_TYPE.ON;
            }

            monthSettingEntry.decemberSpecified = true;
            if (!months.December.HasValue)
            {
                monthSettingEntry.decemberSpecified = false;
                // December uses an early return instead of else-if; since it is the last month,
                // the effect matches that of the other months.
                return;
            }

            if (months.December.Value)
            {
                monthSettingEntry.december = ON_OFF_TYPE.ON;
            }
        }
    }
}
