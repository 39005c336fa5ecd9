/*
 * Holds the device registration service's route segments and builds URLs from them. GetMainUrl
 * passes a base address and Type to RoutHelpers.FormatRout, and GetRoute passes an address and one
 * resource route.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// defines the device registration routes
    /// </summary>
    public class DeviceRegistrationRoutes
    {

        public const string Type = "device-registration-service";
        public const string Register = "register-device";
        public const string Unregister = "unregister-device";
        public const string RegisterByViewId = "register-device/{viewId}";
        public const string UnregisterByViewId = "unregister-device/{viewId}";
        public const string GetOperations = "operations/{taskId}";
        public const string GetModel = "model";

        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Type);
        }

        public static string GetRoute(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // A null resourceId picks the two-argument FormatRout. Any other value, including an
            // empty string, goes with the template to FormatRoute, which is the path for the
            // placeholder routes RegisterByViewId, UnregisterByViewId and GetOperations.
            return resourceId == null ? RoutHelpers.FormatRout(baseAddress, resourceRoute) : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }
    }
}
