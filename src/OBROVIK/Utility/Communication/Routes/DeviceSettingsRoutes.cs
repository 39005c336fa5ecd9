using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for DeviceSettingService
    /// </summary>
    public static class DeviceSettingsRoutes
    {
        /// <summary>
        /// Type of the service.
        /// </summary>
        public const string Type = "device-settings";

        /// <summary>
        /// The route for refreshing device settings.
        /// </summary>
        public const string RefreshDeviceSettings = "settings/{deviceId}/refresh";

        /// <summary>
        /// The route for supporting device settings.
        /// </summary>
        public const string SupportDeviceSettings = "settings/support";

        /// <summary>
        /// The route for refreshing advanced settings.
        /// </summary>
        public const string RefreshAdvancedSettings = "advanced-settings/{deviceId}/refresh";

        /// <summary>
        /// The route for getting constraints.
        /// </summary>
        public const string GetConstraints = "constraints/";

        /// <summary>
        /// The route for getting settings.
        /// </summary>
        public const string GetSettings = "settings/";

        /// <summary>
        /// The route for getting advanced settings.
        /// </summary>
        public const string GetAdvancedSettings = "advanced-settings";

        /// <summary>
        /// The route for checking secret key.
        /// </summary>
        public const string CheckSecretKey = "advanced-settings/secret-key";
        /// <summary>
        /// Set DeviceSettings route
        /// </summary>
        public const string SetDeviceSettings = "settings/";
        /// <summary>
        /// Set DeviceSettings route
        /// </summary>
        public const string SetDeviceSettingsView = "settings/{viewId}";
        /// <summary>
        /// Save Template URL
        /// </summary>
        public const string SaveTemplateFile = "settings/template/save";
        /// <summary>
        /// Load Template URL
        /// </summary>
        public const string LoadTemplateFile = "settings/template/load";
        /// <summary>
        /// Get DeviceSettings Operations
        /// </summary>
        public const string GetOperations = "settings/operations";
        /// <summary>
        /// Get DeviceSettings Model
        /// </summary>
        public const string GetModel = "settings/model";
        /// <summary>
        /// Route for getting device setting task details.
        /// </summary>
        public const string GetTaskDetails = "task/{taskId}/details";
        /// <summary>
        /// Route for get restart type
        /// </summary>
        public const string GetRestartType = "settings/restart/type";

        /// <summary>
        /// Route for validating device settings
        /// </summary>
        public const string ValidateSettings = "settings/validate";

        /// <summary>
        /// Route for device restart is needed route
        /// </summary>
        public const string IsRestartOperationRequired = "settings/is-restart-required";

        /// <summary>
        /// The route for refreshing message board by device identifier.
        /// </summary>
        public const string RefreshMessageBoard = "message-board/{deviceId}/refresh";

        /// <summary>
        /// The route for getting message board information by device identifier.
        /// </summary>
        public const string GetMessageBoard = "message-board/{deviceId}";

        /// <summary>
        /// The route for getting message history.
        /// </summary>
        public const string History = "message-board/history";

        /// <summary>
        /// The route for modifying message board settings in device.
        /// </summary>
        public const string ModifyMessageBoardDevice = "message-board/";

        /// <summary>
        /// The route for modifying message board settings in view.
        /// </summary>
        public const string ModifyMessageBoardView = "message-board/{viewId}";

        /// <summary>
        /// Get message board Operations
        /// </summary>
        public const string GetMessageBoardOperations = "message-board/operations";

        /// <summary>
        /// Get message board Model.
        /// </summary>
        public const string GetMessageBoardModel = "message-board/model";

        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with Type. The routes above are relative to this result.
            return RoutHelpers.FormatRout(baseAddress, Type);
        }

        /// <summary>
        /// Method that gets Device setting route from the address.
        /// </summary>
        /// <param name="mainRuleManagerAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Device setting route URL.</returns>
        public static string DeviceSettingRouteHelper(string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any other value, even empty, takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(mainRuleManagerAddress, resourceRoute)
                : RoutHelpers.FormatRoute(mainRuleManagerAddress, resourceRoute, resourceId);
        }
    }
}
