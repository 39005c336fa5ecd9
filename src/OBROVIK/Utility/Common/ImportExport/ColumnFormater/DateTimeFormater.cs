/*
 * Formats DateTime cells with the full date format from the column parameters, using the invariant
 * culture so only the pattern decides the output; one lazily created instance is shared.
 */
using System;
using System.Globalization;
using System.Threading;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class DateTimeFormater : TypedColumnFormater<DateTime>
    {
        private static Lazy<DateTimeFormater> _instance = new Lazy<DateTimeFormater>(() => new DateTimeFormater(),
            LazyThreadSafetyMode.ExecutionAndPublication);

        public static DateTimeFormater Instance => _instance.Value;

        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            return Format(value, parameters.DateFormat);
        }

        /// <summary>
        /// Writes the value as given, with no time zone conversion; subclasses reuse it with
        /// another pattern.
        /// </summary>
        protected string Format(DateTime value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
