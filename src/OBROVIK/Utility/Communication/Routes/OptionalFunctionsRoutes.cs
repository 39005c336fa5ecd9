using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for OptionalFunctionsService
    /// </summary>
    public sealed class OptionalFunctionsRoutes
    {
        /// <summary>
        /// Defines the path for Optional Functions services
        /// </summary>
        public const string RootURI = "optional-functions-service";

        /// <summary>
        /// The route for refreshing Optional Functions.
        /// </summary>
        public const string Refresh = "optional-functions/refresh";

        /// <summary>
        /// The route for getting Optional Functions.
        /// </summary>
        public const string GetOptionalFunctions = "optional-functions/{deviceId}";

        /// <summary>
        /// The route for getting Optional Functions from multiple devices.
        /// </summary>
        public const string GetOptionalFunctionsFromMultipleDevices = "optional-functions";

        /// <summary>
        /// The route for getting supported Optional Functions.
        /// </summary>
        public const string GetSupportedOptionalFunctions = "optional-functions/supported";

        /// <summary>
        /// The route for activations Optional Functions.
        /// </summary>
        public const string Activate = "activate";

        /// <summary>
        /// Route for getting Optional Functions activation info
        /// </summary>
        public const string GetActivationInfo = "activation-info";

        /// <summary>
        /// Route for getting optional functions capabilities
        /// </summary>
        public const string GetOperations = "settings/operations";

        /// <summary>
        /// Route for getting optional functions model
        /// </summary>
        public const string GetModel = "model";

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string OptionalFunctionsRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any non-null value, even empty, takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseAddress, resourceRoute)
                : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }

        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with RootURI.
            return RoutHelpers.FormatRout(baseAddress, RootURI);
        }
    }
}
