using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Route set of the TCP send data service. Its segments are joined under the URL from
    /// GetMainUrl.
    /// </summary>
    public class TCPSendDataRoutes
    {
        #region variables

        /// <summary>
        /// Route for TCPSendData service router endpoints
        /// </summary>
        public const string MainServiceRoute = "tcp-send-data-service";
        /// <summary>
        /// Represents toupload TCP send data
        /// </summary>
        public const string Upload = "upload";
        /// <summary>
        /// Represents to validation
        /// </summary>
        public const string Compatibilities = "compatibility";
        /// <summary>
        /// Represents the data for printing
        /// </summary>
        public const string SendForPrinting = "print";
        /// <summary>
        /// Represents the service model
        /// </summary>
        public const string GetModel = "model";
        /// <summary>
        /// Represents the TCP Send Data capabilities request
        /// </summary>
        public const string GetOperations = "operations";

        #endregion variables

        #region methods

        /// <summary>
        /// Method for generating Main URL for TCP Send Data items
        /// </summary>
        /// <param name="baseAddress">the prefix of url</param>
        /// <returns>returns the Main URL</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with MainServiceRoute.
            return RoutHelpers.FormatRout(baseAddress, MainServiceRoute);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string TcpSendDataRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any other value takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseAddress, resourceRoute)
                : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }

        #endregion methods
    }
}
