/*
 * Builds analytics-service URLs by joining strings with '/'. GetMainUrl appends the service
 * segment to a base address, and RouteHelper appends a resource route plus an optional id.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class AnalyticsRoutes
    {
        public const string MainServiceRoute = "analytics-service";

        public const string SettingsRoute = "settings";
        public const string TrackingRoute = "tracking";

        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{MainServiceRoute}";
        }

        public static string RouteHelper(string mainAnalyticsServiceAddress, string resourceRoute, string resourceId = null)
            => resourceId == null ? $"{mainAnalyticsServiceAddress}/{resourceRoute}" : $"{mainAnalyticsServiceAddress}/{resourceRoute}/{resourceId}";
    }
}
