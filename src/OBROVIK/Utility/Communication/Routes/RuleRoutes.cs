/*
 * Defines rule-service route segments, some composed at compile time from the Properties and
 * Events prefixes. TaskRouteHelper joins them onto an address with an optional trailing id.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class RuleRoutes
    {
		public const string MainServiceRoute = "rule-service";

		public const string Properties = "properties";
		public const string Events = "events";
		/// <summary>
		/// Concatenation yields "properties/report-changed/{deviceId}", and the {deviceId}
		/// placeholder stays as literal text.
		/// </summary>
		public const string ReportPropertyChanged = Properties + "/report-changed/{deviceId}";
		public const string ReportAccountCounterPropertyChanged = Properties + "/report-account-counter-changed/{deviceId}";
		public const string ReportEvent = Events + "/report";

		/// <summary>
		/// Holds the same text as Properties, so both constants name one path.
		/// </summary>
		public const string GetDevicePropertyForTrigger = "properties";
		public const string GetValuesForAlerts = "properties/alerts";
        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{MainServiceRoute}";
        }

		public static string TaskRouteHelper(string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
			=> resourceId == null ? $"{mainRuleManagerAddress}/{resourceRoute}" : $"{mainRuleManagerAddress}/{resourceRoute}/{resourceId}";
	}
}
