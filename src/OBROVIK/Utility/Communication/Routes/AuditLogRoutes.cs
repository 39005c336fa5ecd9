/*
 * Holds audit-log-service route segments and joins them onto a base address with '/'.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class AuditLogRoutes
    {
        public const string MainServiceRoute = "audit-log-service";

        public const string Settings = "settings";
        public const string Download = "download";
        public const string CleanUp = "cleanup";
        public const string Test = "test";

        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{MainServiceRoute}";
        }

        /// <summary>
        /// Appends only the segment, so the service prefix must already be in baseAddress, e.g.
        /// GetSettingsRoute(GetMainUrl("h")) gives "h/audit-log-service/settings".
        /// </summary>
        public static string GetSettingsRoute(string baseAddress)
        {
            return $"{baseAddress}/{Settings}";
        }
    }
}
