namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Smart discovery service routes
    /// </summary>
    public class SmartDiscoveryRoutes
    {
        /// <summary>
        /// Main service route
        /// </summary>
        public const string MainServiceRoute = "smart-discovery";
    }
}
