using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Used to generate the root URI of Toner Replacement Prediction service
    /// Defines the necessary routes for communication to Toner Replacement Prediction service
    /// </summary>
    public static class TonerReplacementPredictionRoutes
    {
        /// <summary>
        /// Root URI of Toner Replacement Prediction Service
        /// </summary>
        public const string Root = "toner-replacement-prediction-service";
        /// <summary>
        /// Name of Route for acquiring pre-processed telemetry data
        /// </summary>
        public const string Preprocess = "preprocess";
        /// <summary>
        /// Name of route for performing predictions
        /// </summary>
        public const string FullModePredict = "full/predict";
        /// <summary>
        /// Name of route for performing predictions and acquiring debug info
        /// </summary>
        public const string FullModePredictDebug = "full/predict-debug";
        /// <summary>
        /// Used for initialization of incremental mode for given device
        /// </summary>
        public const string IncrementalModeInitialize = "incremental/initialize";
        /// <summary>
        /// Name route for performing predictions in incremental mode
        /// </summary>
        public const string IncrementalModePredict = "incremental/predict";

        /// <summary>
        /// Name route for clearing given devices from memory stack
        /// </summary>
        public const string IncrementalModeClear = "incremental/clear";

        /// <summary>
        /// Gets the main URL for Toner Replacement Prediction Services.
        /// </summary>
        /// <param name="baseAddress">The base address for the Toner Replacement Prediction Services.</param>
        /// <returns>Returns the main URL for Toner Replacement Prediction Services.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with Root. The routes above are relative to this result.
            return RoutHelpers.FormatRout(baseAddress, Root);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string ViewRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any other value takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseAddress, resourceRoute)
                : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }
    }
}
