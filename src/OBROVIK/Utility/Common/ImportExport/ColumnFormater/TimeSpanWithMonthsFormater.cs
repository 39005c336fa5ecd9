/*
 * Formats durations for report cells, accepting either a plain TimeSpan or a TimeSpanWithMonths
 * that also counts months. FormatValue first reloads the localized month labels when the
 * parameters carry a different localizer than last time. It then hands plain spans to the base
 * time span formatter and builds month-aware spans from elements chosen by
 * Parameters.TotalElement. Any other value becomes an empty string.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Parameters;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.DomainModel.Reports.OutOfOperation;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class TimeSpanWithMonthsFormater : TimeSpanFormater, IColumnFormater
    {
        private readonly string _monthsKey = "RPT_CELL_DURATION_MONTHS";
        private readonly string _monthKey = "RPT_CELL_DURATION_MONTH";

        private static Lazy<TimeSpanWithMonthsFormater> _instance =
            new Lazy<TimeSpanWithMonthsFormater>(() => new TimeSpanWithMonthsFormater(),
                System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        public TimeSpanWithMonthsFormater()
        {
        }

        public TimeSpanWithMonthsFormater(TimeSpanParameters parameters)
            : base(parameters)
        {
        }

        public static TimeSpanWithMonthsFormater Instance => _instance.Value;

        private ILanguageLocalizer _currentLocalizer;

        protected string monthsString, monthString;

        /// <summary>
        /// Because the class lists IColumnFormater again, calls through that interface, as the
        /// exporter makes them, reach this method instead of the one it hides.
        /// </summary>
        public new string FormatValue(FormatColumnParameters parameters, object value)
        {
            var monthsValue = value as TimeSpanWithMonths;
            var isTimeSpan = value is TimeSpan;

            if (monthsValue == null && !isTimeSpan)
            {
                return string.Empty;
            }

            // The labels are cached per localizer; a shared instance used with another language
            // reloads them here.
            if (_currentLocalizer == null || !_currentLocalizer.Equals(parameters.Localizer))
            {
                _currentLocalizer = parameters.Localizer;
                ReinitializeLocalizationString(_currentLocalizer);
            }

            if (isTimeSpan)//we have to format with translate string
            {
                return base.FormatValueThatHasLocalization(parameters, (TimeSpan)value);
            }

            var monthsDays = monthsValue.GetMotnthsAndDaysCount();
            var list = new List<string>();

            switch (Parameters.TotalElement)
            {
                case TotalTimeSpanElement.None:
                    {
                        // Full breakdown: months first, then the leftover days with the hours and
                        // minutes of the span, dropping seconds. For 2 months and 5 days plus 3 h
                        // 20 min, the month element gets 2 and the rest comes from 5.03:20:00.
                        list.Add(CreateTimeSpanElement(monthsDays.Item1, monthsString, monthString));
                        var timespan = new TimeSpan(monthsDays.Item2, monthsValue.TimeSpanResult.Hours, monthsValue.TimeSpanResult.Minutes, 0);
                        list.AddRange(CreateTimeElements(timespan));
                        break;
                    }
                case TotalTimeSpanElement.Months:
                    {
                        list.Add(CreateTimeSpanElement(monthsDays.Item1, TotalTimeSpanElement.Months, monthsString, monthString));
                        break;
                    }
                // Any other total element ignores months and formats the whole underlying span.
                default:
                    {
                        list.AddRange(CreateTimeElements(monthsValue.TimeSpanResult));
                        break;
                    }
            }

            return CreateTimeSpanResult(list, monthsValue.TimeSpanResult);
        }

        public override void ReinitializeLocalizationString(ILanguageLocalizer localizer)
        {
            base.ReinitializeLocalizationString(localizer);

            monthsString = localizer.Localize(_monthsKey);
            monthString = localizer.Localize(_monthKey);
        }
    }
}
