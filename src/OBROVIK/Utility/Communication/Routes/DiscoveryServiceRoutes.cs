/*
 * Holds a smaller set of discovery route segments under a different service segment. It wraps each
 * segment in a builder that passes a base address and one fixed segment to RoutHelpers.FormatRout.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    public class DiscoveryServiceRoutes
    {
        public const string MainRout = "device-discovery-service";
        public const string Type = "DiscoveryService";
        public const string byAddressList = "addresses";
        public const string byAddressRange = "range";
        public const string onLocalNetwork = "broadcast";
        /// <summary>
        /// Unlike the cancel template in Discovery, this segment has no {taskId} placeholder, and
        /// the Cancel builder takes no identifier.
        /// </summary>
        public const string cancel = "cancel";

        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, MainRout);
        }

        public static string ByAddressList(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, byAddressList);
        }

        public static string ByAddressRange(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, byAddressRange);
        }

        public static string OnLocalNetwork(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, onLocalNetwork);
        }

        public static string Cancel(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, cancel);
        }
    }
}
