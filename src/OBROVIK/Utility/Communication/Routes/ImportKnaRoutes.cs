/*
 * Names the KNA import service segment and its routes. GetMainUrl passes a base address and Type
 * to RoutHelpers.FormatRout, and ImportKnaRouteHelper passes an address and one resource template.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    public static class ImportKnaRoutes
    {
        public const string Type = "import-kna";

        public const string Import = "import/kna/{fileId}";
        public const string Upload = "import/kna/upload";
        /// <summary>
        /// Import is keyed by {fileId} and the download by {taskId}, so each template takes exactly
        /// one resourceId.
        /// </summary>
        public const string DowloandResult = "import/kna/{taskId}/download";

        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Type);
        }

        public static string ImportKnaRouteHelper(
          string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
        {
            return resourceId == null ? RoutHelpers.FormatRout(mainRuleManagerAddress, resourceRoute) : RoutHelpers.FormatRoute(mainRuleManagerAddress, resourceRoute, resourceId);
        }
    }
}
