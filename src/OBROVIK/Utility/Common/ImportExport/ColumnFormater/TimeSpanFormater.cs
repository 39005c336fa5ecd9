/*
 * Formats a TimeSpan through the localized label pairs that ReinitializeLocalizationString fills
 * from the six keys. Until that call runs the labels are null, and a labelled element then ends in
 * a bare space, as "5 ". The duration is split into elements, and CreateTimeSpanResult drops the
 * empty ones and joins the rest with spaces. For example, 1 day 2 hours 0 minutes gives "1 day 2
 * hours". Reading a duration back is not possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Parameters;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes durations as localized days, hours and minutes, or as one total in the unit the
    /// parameters choose.
    /// </summary>
    public class TimeSpanFormater : LocalizedFormater<TimeSpan>
    {
        /// <summary>
        /// Localization keys, passed to the localizer unchanged; each unit has a plural key and a
        /// singular key.
        /// </summary>
        private readonly string _daysKey = "RPT_CELL_DURATION_DAYS";
        private readonly string _dayKey = "RPT_CELL_DURATION_DAY";
        private readonly string _hoursKey = "RPT_CELL_DURATION_HOURS";
        private readonly string _hourKey = "RPT_CELL_DURATION_HOUR";
        private readonly string _minutesKey = "RPT_CELL_DURATION_MINUTES";
        private readonly string _minuteKey = "RPT_CELL_DURATION_MINUTE";

        /// <summary>
        /// Filled only by ReinitializeLocalizationString and protected, so subclasses can format
        /// with the same labels.
        /// </summary>
        protected string daysString, dayString, hoursString, hourString, minutesString, minuteString;

        /// <summary>
        /// The mode and label choice come from whatever a fresh TimeSpanParameters holds by
        /// default.
        /// </summary>
        public TimeSpanFormater()
            : this(new TimeSpanParameters())
        {
        }

        public TimeSpanFormater(TimeSpanParameters parameters)
        {
            // A null parameters object is refused at once, because every format call reads it.
            Parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
        }

        public TimeSpanParameters Parameters { get; private set; }

        public override string FormatValueThatHasLocalization(FormatColumnParameters parameters, TimeSpan value)
        {
            // Materialized as a list because CreateTimeSpanResult filters and counts the elements.
            return CreateTimeSpanResult(CreateTimeElements(value).ToList(), value);
        }

        public override TimeSpan ConvertTypedBackThatHasLocalization(FormatColumnParameters parameters, string value)
        {
            // Every call throws, so a column formatted by this class can not be imported.
            throw new NotSupportedException("TimeSpanFormater: localized durations can not be read back.");
        }

        public override void ReinitializeLocalizationString(ILanguageLocalizer localizer)
        {
            daysString = localizer.Localize(_daysKey);
            dayString = localizer.Localize(_dayKey);
            hoursString = localizer.Localize(_hoursKey);
            hourString = localizer.Localize(_hourKey);
            minutesString = localizer.Localize(_minutesKey);
            minuteString = localizer.Localize(_minuteKey);
        }

        /// <summary>
        /// The elements of the duration: days, hours and minutes, or the single total the parameters ask for.
        /// </summary>
        protected IEnumerable<string> CreateTimeElements(TimeSpan value)
        {
            switch (Parameters.TotalElement)
            {
                case TotalTimeSpanElement.Minutes:
                    // The cast truncates toward zero, so 90.9 total minutes gives 90 and 1.5 total
                    // hours gives 1.
                    return new[] { CreateTimeSpanElement((int)value.TotalMinutes, TotalTimeSpanElement.Minutes, minutesString, minuteString) };
                case TotalTimeSpanElement.Hours:
                    return new[] { CreateTimeSpanElement((int)value.TotalHours, TotalTimeSpanElement.Hours, hoursString, hourString) };
                case TotalTimeSpanElement.Days:
                    return new[] { CreateTimeSpanElement((int)value.TotalDays, TotalTimeSpanElement.Days, daysString, dayString) };
                default:
                    // Any other TotalElement value lands here. Only the Days, Hours and Minutes
                    // components are used, so 1.02:00:30 gives "1 day 2 hours" and the seconds are
                    // dropped.
                    return new[]
                    {
                        CreateTimeSpanElement(value.Days, daysString, dayString),
                        CreateTimeSpanElement(value.Hours, hoursString, hourString),
                        CreateTimeSpanElement(value.Minutes, minutesString, minuteString)
                    };
            }
        }

        /// <summary>
        /// One element of a duration; a zero count gives an empty element.
        /// </summary>
        protected string CreateTimeSpanElement(int count, string pluralLabel, string singularLabel)
        {
            // Zero parts of a breakdown are hidden, so that 2 hours and 0 minutes reads as just
            // the hours.
            return count == 0 ? string.Empty : FormatElement(count, pluralLabel, singularLabel);
        }

        /// <summary>
        /// The total of a duration in one unit; it is written even when it is zero.
        /// </summary>
        protected string CreateTimeSpanElement(int count, TotalTimeSpanElement element, string pluralLabel, string singularLabel)
        {
            // The element argument does not change the text; the total is written even when it is
            // 0.
            return FormatElement(count, pluralLabel, singularLabel);
        }

        /// <summary>
        /// Joins the non-empty elements; a duration without any gives zero minutes.
        /// </summary>
        protected string CreateTimeSpanResult(List<string> elements, TimeSpan value)
        {
            // Elements emptied by a zero count are removed before joining, so no double spaces
            // appear.
            var shown = elements.Where(e => !string.IsNullOrEmpty(e)).ToList();
            if (shown.Count == 0)
            {
                // A duration under one minute in breakdown mode has no element left and is shown
                // as "0 minutes".
                return CreateTimeSpanElement(0, TotalTimeSpanElement.Minutes, minutesString, minuteString);
            }

            return string.Join(" ", shown);
        }

        private string FormatElement(int count, string pluralLabel, string singularLabel)
        {
            // Without labels only the numbers remain, so a breakdown of 1 day 2 hours becomes "1
            // 2".
            if (!Parameters.ShowElementLabel)
            {
                return count.ToString();
            }

            // Math.Abs keeps negative durations grammatical: -1 takes the singular label and -2
            // the plural.
            return $"{count} {(Math.Abs(count) == 1 ? singularLabel : pluralLabel)}";
        }
    }
}
