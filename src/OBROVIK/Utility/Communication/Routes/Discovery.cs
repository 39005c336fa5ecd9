/*
 * Holds the discovery service's route segments and wraps most of them in one-line builders. Each
 * builder passes a given base address and a single fixed segment to RoutHelpers.FormatRout. Cancel
 * is the only builder that takes an identifier, and it always uses the three-argument FormatRoute,
 * even when taskId is null. The other templates with {jobName} or {taskId} have no builder here.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for DiscoveryService
    /// </summary>
    public class Discovery
    {
        public const string MainRout = "discovery-service";
        public const string Type = "DiscoveryManager";
        public const string Discover = "discover";
        public const string AddDiscoveryTask = "add-settings";
        public const string RunDiscoveryTask = "run/{jobName}";
        public const string DiscoverTemp = "discover-temp";
        public const string ViewScheduled = "view-scheduled";
        public const string ViewScheduledTask = "view/{jobName}";
        public const string EditScheduledTask = "edit/{jobName}";
        public const string DeleteScheduled = "delete";
        public const string DiscoveredDevices = "discovered-devices/{taskId}";
        public const string DiscoveryStatus = "status/{taskId}";
        /// <summary>
        /// The lowercase constants cancel and byAddress differ from the Cancel and ByAddress
        /// methods only by case, which C# allows because identifiers are case sensitive.
        /// </summary>
        public const string cancel = "cancel/{taskId}";
        public const string ActiveTaskId = "active-discovery-task-id";
        /// <summary>
        /// This segment is spelled with underscores, unlike the hyphenated segments around it.
        /// </summary>
        public const string IsAnyTaskScheduled = "is_any_task_scheduled";

        #region Discovery Service
        public const string Addresses = "addresses";
        public const string Range = "range";
        public const string broadcast = "broadcast";
        public const string byAddress = "byaddress";
        #endregion

        #region DefaultDiscoverySettings
        /// <summary>
        /// DefaultSetting below is the only builder in the class that uses this segment.
        /// </summary>
        public const string DefaultSettings = "settings";
        #endregion
        
        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, MainRout);
        }

        /// <summary>
        /// None of these builders calls GetMainUrl, so the address passed in decides whether the
        /// service segment is already part of the result.
        /// </summary>
        public static string ByAddress(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, byAddress);
        }

        public static string ByAddressList(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Addresses);
        }

        public static string ByAddressRange(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Range);
        }

        public static string OnLocalNetwork(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, broadcast);
        }

        public static string Cancel(string baseAddress, string taskId)
        {
            // The taskId is passed on unchecked, so a null or empty value still reaches
            // FormatRoute together with the template.
            return RoutHelpers.FormatRoute(baseAddress, cancel, taskId);
        }

        public static string DefaultSetting(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, DefaultSettings);
        }

        public static string DiscoveryTask(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Discover);
        }

        public static string AddScheduledDiscoveryTasks(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, AddDiscoveryTask);
        }

        public static string GetDiscoveryTasks(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, ViewScheduled);
        }

        public static string DeleteDiscoveryTasks(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, DeleteScheduled);
        }
    }
}
