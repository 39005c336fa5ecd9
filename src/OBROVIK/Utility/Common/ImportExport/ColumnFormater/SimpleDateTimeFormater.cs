/*
 * Works like the DateTime formatter, keeping the value's time as given, but uses the simple date
 * format from the column parameters; it has its own lazily created shared instance.
 */
using System;
using System.Threading;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class SimpleDateTimeFormater : DateTimeFormater
    {
        private static Lazy<SimpleDateTimeFormater> _instance = new Lazy<SimpleDateTimeFormater>(() => new SimpleDateTimeFormater(),
            LazyThreadSafetyMode.ExecutionAndPublication);

        public static SimpleDateTimeFormater Instance => _instance.Value;

        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            return Format(value, parameters.SimpleDateFormat);
        }
    }
}
