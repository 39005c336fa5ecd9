/*
 * Converts the maintenance mail sending schedule between the SOAP
 * MAIL_SENDING_INTERVAL_SETTING_ENTRY and MaintenanceMailSendingIntervalSetting. The interval type
 * and day of week pass through StaticMapperHelper mappers. Months are twelve nullable flags mapped
 * to ON/OFF plus Specified flags. The scheduled time lives in a different SOAP field depending on
 * the interval string "Monthly", "Weekly" or "Daily". Vo2Ui reads only the time field that matches
 * the mapped interval, while Ui2Vo always builds the month and week sections and the every-hour
 * value, then writes the time into the section for the chosen interval. Each direction uses its
 * own overload of GetMonths and of GetScheduledIntervalTime.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Xml;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// MaintenanceMailSendingIntervalConvertor
    /// </summary>
    internal class MaintenanceMailSendingIntervalConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="convertorData">convertor values.</param>
        /// <param name="kmwsProperty">Value Object.</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            //Do nothing as of now
            return;
        }

        /// <summary>
        /// Converts the specified Vo to Ui.
        /// </summary>
        /// <param name="value">The Vo.</param>
        /// <returns>Instance of Ui.</returns>
        public object Vo2Ui(object value)
        {
            // Anything that is not a MAIL_SENDING_INTERVAL_SETTING_ENTRY, null included, gives
            // null.
            if (!(value is MAIL_SENDING_INTERVAL_SETTING_ENTRY vo))
            {
                return null;
            }

            // The interval is mapped first because the time lookup below switches on this mapped
            // string. interval_typeSpecified is not consulted.
            MaintenanceMailSendingIntervalSetting ui = new MaintenanceMailSendingIntervalSetting
            {
                ScheduledReportInterval = StaticMapperHelper.ScheduledReportIntervalMapper.ToDataObject(vo.interval_type)
            };

            // The month section is optional. Without it, ScheduledMonths and ScheduledDayOfMonth
            // are left untouched.
            if (vo.interval_for_month != null)
            {
                // When the month section is present, target_month must be non-null, because
                // GetMonths reads it without a check.
                ui.ScheduledMonths = GetMonths(vo.interval_for_month.target_month);
                if (vo.interval_for_month.mail_sending_dateSpecified)
                {
                    ui.ScheduledDayOfMonth = (uint)vo.interval_for_month.mail_sending_date;
                }
            }

            if (vo.interval_for_week != null)
            {
                // The day of week is mapped whenever the week section exists, whether or not its
                // mail_sending_dateSpecified flag is set.
                ui.ScheduledDayOfWeek = StaticMapperHelper.DayOfWeekMapper.ToDataObject(vo.interval_for_week.mail_sending_date);
            }

            // The time comes from the section that matches the interval, for example "Weekly"
            // reads interval_for_week.mail_sending_time. That section must therefore exist for a
            // monthly or weekly interval.
            ui.ScheduledTime = GetScheduledIntervalTime(vo, ui.ScheduledReportInterval);

            if (vo.interval_for_timeSpecified)
            {
                // The int is cast to uint. In an unchecked context a negative value such as -1
                // wraps to 4294967295.
                ui.ScheduledEveryHour = (uint)vo.interval_for_time;
            }

            return ui;
        }

        /// <summary>
        /// Converts the specified Ui to Vo.
        /// </summary>
        /// <param name="value">The Ui.</param>
        /// <returns>Instance of Ui.</returns>
        public object Ui2Vo(object value)
        {
            // Anything that is not a MaintenanceMailSendingIntervalSetting gives null.
            if (!(value is MaintenanceMailSendingIntervalSetting valueVal))
            {
                return null;
            }

            // The month section and an empty target_month are always created, so GetMonths and the
            // monthly branch of GetScheduledIntervalTime can write into them without null checks.
            MAIL_SENDING_INTERVAL_SETTING_ENTRY vo = new MAIL_SENDING_INTERVAL_SETTING_ENTRY()
            {
                interval_type = StaticMapperHelper.ScheduledReportIntervalMapper.ToSoapData(valueVal.ScheduledReportInterval),
                interval_typeSpecified = true,
                interval_for_month = new MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY()
                {
                    target_month = new MONTH_SETTING_ENTRY()
                }
            };

            // A null ScheduledMonths leaves target_month exactly as freshly constructed.
            GetMonths(vo.interval_for_month.target_month, valueVal.ScheduledMonths);
            // The day of month and day of week are written and marked specified for every interval
            // type, not only for the selected one.
            vo.interval_for_month.mail_sending_date = (int)valueVal.ScheduledDayOfMonth;
            vo.interval_for_month.mail_sending_dateSpecified = true;

            // The week section must exist before the time call below, because the "Weekly" and
            // default branches write into it.
            vo.interval_for_week = new MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY();
            vo.interval_for_week.mail_sending_date = StaticMapperHelper.DayOfWeekMapper.ToSoapData(valueVal.ScheduledDayOfWeek);
            vo.interval_for_week.mail_sending_dateSpecified = true;

            // This call fills vo in place and must run after both sections are created.
            GetScheduledIntervalTime(vo, valueVal.ScheduledReportInterval, valueVal.ScheduledTime);
            // The every-hour value is always sent and marked specified, whatever the interval.
            vo.interval_for_time = (int)valueVal.ScheduledEveryHour;
            vo.interval_for_timeSpecified = true;
            return vo;
        }

        /// <summary>
        /// Get value from month.
        /// </summary>
        /// <param name="specified">specified or not.</param>
        /// <param name="month">ON_OFF_TYPE.</param>
        /// <returns>boolean</returns>
        private bool? getValueFromMonth(bool specified, ON_OFF_TYPE month)
        {
            // An unspecified month gives null, ON gives true, OFF gives false, and any other enum
            // value also gives null.
            if (!specified)
            {
                return null;
            }

            if (month == ON_OFF_TYPE.ON)
            {
                return true;
            }
            else if (month == ON_OFF_TYPE.OFF)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Gets the months.
        /// </summary>
        /// <param name="monthSettingEntry">SOAP MonthSettingEntry.</param>
        /// <returns>ScheduledMonth object.</returns>
        private ScheduledMonths GetMonths(MONTH_SETTING_ENTRY monthSettingEntry)
        {
            // Every month goes through the same rule, so the result keeps the difference between
            // unset, on and off for each month separately.
            return new ScheduledMonths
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
                December = getValueFromMonth(monthSettingEntry.decemberSpecified, monthSettingEntry.december),
            };
        }

        /// <summary>
        /// Gets the scheduled interval time from mail sending interval
        /// </summary>
        /// <param name="mailSendingInterval">SOAP MailSendingIntervalSettingEntry</param>
        /// <param name="reportInterval">Selected report interval</param>
        /// <returns>Scheduled interval time</returns>
        private uint GetScheduledIntervalTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY mailSendingInterval, string reportInterval)
        {
            // 0 is returned for a null entry, an unrecognised interval or an unspecified time, so
            // a real time of 0 looks the same as none.
            uint scheduledTime = 0;
            if (mailSendingInterval != null)
            {
                switch (reportInterval)
                {
                    // The interval names are matched exactly and case-sensitively, so "monthly"
                    // falls through to the default case.
                    case "Monthly":
                        if (mailSendingInterval.interval_for_month.mail_sending_timeSpecified)
                        {
                            scheduledTime = (uint)mailSendingInterval.interval_for_month.mail_sending_time;
                        }

                        break;
                    case "Weekly":
                        if (mailSendingInterval.interval_for_week.mail_sending_timeSpecified)
                        {
                            scheduledTime = (uint)mailSendingInterval.interval_for_week.mail_sending_time;
                        }

                        break;
                    case "Daily":
                        if (mailSendingInterval.interval_for_daySpecified)
                        {
                            // The daily time is read from interval_for_day on the entry itself,
                            // not from a sub-section.
                            scheduledTime = (uint)mailSendingInterval.interval_for_day;
                        }

                        break;
                    default:
                        scheduledTime = 0;
                        break;
                }
            }

            return scheduledTime;
        }

        /// <summary>
        /// Gets the months.
        /// </summary>
        /// <param name="monthSettingEntry">SOAP MonthSettingEntry.</param>
        /// <param name="months">ScheduledMonth object.</param>
        private void GetMonths(MONTH_SETTING_ENTRY monthSettingEntry, ScheduledMonths months)
        {
            // Null months leave the SOAP entry unchanged.
            if (months == null)
            {
                return;
            }

            // The same three-way rule is used for each month. Null sets Specified to false. True
            // sets Specified and ON. False sets Specified but leaves the month field at its
            // current value, which on the new entry from Ui2Vo is the enum default.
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

            // For example, December = true gives decemberSpecified true and december ON, while
            // December = null gives decemberSpecified false.
            monthSettingEntry.decemberSpecified = true;
            if (!months.December.HasValue)
            {
                monthSettingEntry.decemberSpecified = false;
            }
            else if (months.December.Value)
            {
                monthSettingEntry.december = ON_OFF_TYPE.ON;
            }
        }

        /// <summary>
        /// Gets the scheduled interval time from mail sending interval
        /// </summary>
        /// <param name="mailSendingInterval">SOAP MailSendingIntervalSettingEntry</param>
        /// <param name="reportInterval">Selected report interval</param>
        /// <param name="scheduledIntervalTime">Scheduled interval time</param>
        private void GetScheduledIntervalTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY mailSendingInterval, string reportInterval, uint scheduledIntervalTime)
        {
            // The replacement entry exists only inside this method and is not returned, so the
            // caller sees none of its writes. Ui2Vo always passes its own non-null entry.
            if (mailSendingInterval == null)
            {
                mailSendingInterval = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();
            }

            switch (reportInterval)
            {
                case "Monthly":
                    // The uint time is cast to int. For example, 23 is stored as mail_sending_time
                    // 23 with its Specified flag set.
                    mailSendingInterval.interval_for_month.mail_sending_time = (int)scheduledIntervalTime;
                    mailSendingInterval.interval_for_month.mail_sending_timeSpecified = true;

                    break;
                case "Weekly":
                    mailSendingInterval.interval_for_week.mail_sending_time = (int)scheduledIntervalTime;
                    mailSendingInterval.interval_for_week.mail_sending_timeSpecified = true;

                    break;
                case "Daily":
                    // The daily time goes into interval_for_day directly, which is the same field
                    // the reading overload checks.
                    mailSendingInterval.interval_for_day = (int)scheduledIntervalTime;
                    mailSendingInterval.interval_for_daySpecified = true;

                    break;
                default:
                    // An unrecognised interval clears all three time flags so no time is sent.
                    // This requires both sections to be non-null, which Ui2Vo ensures.
                    mailSendingInterval.interval_for_month.mail_sending_timeSpecified = false;
                    mailSendingInterval.interval_for_week.mail_sending_timeSpecified = false;
                    mailSendingInterval.interval_for_daySpecified = false;

                    break;
            }
        }
    }
}
