/*
 * Like the local-time formatter, it treats the value as UTC and converts it to the machine's local
 * time, but writes it with the simple date format; one lazily created instance is shared.
 */
using System;
using System.Threading;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class SimpleLocalDateTimeFormater : LocalDateTimeFormater
    {
        private static Lazy<SimpleLocalDateTimeFormater> _instance =
            new Lazy<SimpleLocalDateTimeFormater>(() => new SimpleLocalDateTimeFormater(),
                LazyThreadSafetyMode.ExecutionAndPublication);

        public static SimpleLocalDateTimeFormater Instance => _instance.Value;

        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            return Format(value, parameters.SimpleDateFormat);
        }
    }
}
