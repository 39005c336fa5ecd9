/*
 * Adds a ClassName property to each log event, taken from the last dotted segment of its
 * SourceContext, or "???" when that context is null or empty.
 */
using Serilog.Core;
using Serilog.Events;

namespace OBROVIK.Main.Launcher
{
    class ClassNameEnricher : ILogEventEnricher
    {
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            ScalarValue scalarValue = (ScalarValue)logEvent.Properties["SourceContext"];
            var fullClassName = (string)scalarValue.Value;

            if (string.IsNullOrEmpty(fullClassName))
            {
                logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("ClassName", "???"));
            }
            else
            {
                // LastIndexOf returns -1 when there is no dot, so Substring(0) keeps the whole
                // name; "OBROVIK.Main.Launcher.Startup" becomes "Startup".
                int lastIndex = fullClassName.LastIndexOf('.');
                var className = fullClassName.Substring(lastIndex + 1);
                logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("ClassName", className));
            }
        }
    }
}
