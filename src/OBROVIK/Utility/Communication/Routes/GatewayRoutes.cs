using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Gateway routes have no resource helper. Callers join the segments below themselves.
    /// </summary>
    public class GatewayRoutes
    {
        #region variables
        /// <summary>
        /// Route for Gateway service router endpoints
        /// </summary>
        public const string MainServiceRoute = "obrovik-gateway-service";  
        /// <summary>
        /// Bare segments to be joined under the main URL.
        /// </summary>
        public const string Agent = "agent";
        public const string HandleXMPPCommand = "handle-xmpp-command";
        #endregion variables

        #region methods
        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with MainServiceRoute.
            return RoutHelpers.FormatRout(baseAddress, MainServiceRoute);
        }
        #endregion methods
    }
}
