/*
 * Formats DateTime cells in the machine's local time zone using the full date format from the
 * column parameters; one lazily created instance is shared.
 */
using System;
using System.Globalization;
using System.Threading;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class LocalDateTimeFormater : TypedColumnFormater<DateTime>
    {
        private static Lazy<LocalDateTimeFormater> _instance = new Lazy<LocalDateTimeFormater>(() => new LocalDateTimeFormater(),
            LazyThreadSafetyMode.ExecutionAndPublication);

        public static LocalDateTimeFormater Instance => _instance.Value;

        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            return Format(value, parameters.DateFormat);
        }

        protected string Format(DateTime value, string format)
        {
            // Treats the value as UTC whatever its Kind, so ToLocalTime always shifts it; for
            // example 12:00 in a zone at UTC+2 is written as 14:00.
            DateTime utcDate = DateTime.SpecifyKind(value, DateTimeKind.Utc);
            var temp = utcDate.ToLocalTime();
            return temp.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
