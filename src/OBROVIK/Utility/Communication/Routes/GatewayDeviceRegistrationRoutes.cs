using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{ 

    /// <summary>
    /// Route set of the gateway device registration service. Its routes are joined to the URL from
    /// GetMainUrl.
    /// </summary>
    public class GatewayDeviceRegistrationRoutes
    {
        #region variables

        /// <summary>
        /// Route for Gateway service router endpoints
        /// </summary>
        public const string MainServiceRoute = "gateway-device-registration-service";

        /// <summary>
        /// Fixed text with no placeholder, so it is used with a null resourceId.
        /// </summary>
        public const string Register = "register-device";
        /// <summary>
        /// Separate segment from Register, not a {viewId} form of it.
        /// </summary>
        public const string RegisterDeviceView = "register-device-view";

        /// <summary>
        /// Route for getting gateway device registration capabilities.
        /// </summary>
        public const string GetOperations = "operations";

        /// <summary>
        /// Route for getting gateway device registration model.
        /// </summary>
        public const string GetModel = "model";
        #endregion variables

        #region methods

        #region GetMainUrl

        /// <summary>
        /// Gets the main URL.
        /// </summary>
        public static string GetMainUrl(string baseAddress)
        {
            // Builds the service root that the helper below expects as its first argument.
            return RoutHelpers.FormatRout(baseAddress, MainServiceRoute);
        }
        #endregion

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="mainRuleManagerAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GatewayDeviceRegistrationRouteHelper(string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Only a null resourceId avoids FormatRoute, so an empty string still goes to
            // FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(mainRuleManagerAddress, resourceRoute)
                : RoutHelpers.FormatRoute(mainRuleManagerAddress, resourceRoute, resourceId);
        }
        #endregion methods
    }
}
