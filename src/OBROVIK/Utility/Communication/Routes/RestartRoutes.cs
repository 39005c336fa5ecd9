using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for RestartManagement Service
    /// </summary>
    public sealed class RestartRoutes
    {
        /// <summary>
        /// Service's main rout
        /// </summary>
        public const string MainRout = "restart-service";

        /// <summary>
        /// Restart device(s) route
        /// </summary>
        public const string Restart = "restart";

        /// <summary>
        /// Restart device(s) based on given view
        /// </summary>
        public const string RestartView = "restart/{viewId}";

        /// <summary>
        /// Edit restart tasks
        /// </summary>
        public const string EditRestart = "restart/task/{taskId}";

        /// <summary>
        /// Edit restart view
        /// </summary>
        public const string EditRestartView = "restart/task/{taskId}/view/{viewId}";

        /// <summary>
        /// Load from file route
        /// </summary>
        public const string LoadTemplateFile = "template/load";


        /// <summary>
        /// Save to file route
        /// </summary>
        public const string SaveTemplateFile = "template/save";

        /// <summary>
        /// Route for get supported capabilities of Restart Service
        /// </summary>
        public const string GetOperations = "operations";

        /// <summary>
        /// Route for get restart service model
        /// </summary>
        public const string GetModel = "model";

        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with MainRout.
            return RoutHelpers.FormatRout(baseAddress, MainRout);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="mainRuleManagerAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string RestartRouteHelper(string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any other value takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(mainRuleManagerAddress, resourceRoute)
                : RoutHelpers.FormatRoute(mainRuleManagerAddress, resourceRoute, resourceId);
        }
    }
}
