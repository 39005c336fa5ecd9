/*
 * Names the distribution service segment and its installer route template.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class DistributionRoutes
    {
        public const string MainRoute = "distribution";

        public const string GetInstaller = "installer/{type}";
    }
}
