/*
 * Lists device-user-management route segments, with GetMainUrl for the service root and GetRoute
 * for appending a route and an optional id. Many constants are templates with {deviceId}, {taskId}
 * or {modelName} placeholders, which GetRoute leaves as literal text.
 */
using System;

namespace OBROVIK.Utility.Communication.Routes
{
	public class UserManagementRoutes
	{
		public const string Type = "device-user-management";

		public const string Submit = "submit";


		public const string RefreshDeviceUserList = "user/list/{deviceId}/refresh";
		public const string GetDeviceUserList = "user/list/{deviceId}";
		public const string GetDeviceUserConstrains = "user/constrains";
        /// <summary>
        /// Composes to "user/constrains/{modelName}" and extends GetDeviceUserConstrains by one
        /// segment.
        /// </summary>
        public const string GetDeviceUserConstrainsByModelName = GetDeviceUserConstrains + "/{modelName}";


        public const string DeviceSimpleLoginKeys = "simple-keys/list/{deviceId}";
		public const string DeviceSimpleLoginKeysConstrains = "simple-keys/constrains";

		public const string ExportDeviceUser = "user/export/{deviceId}";
		/// <summary>
		/// ExportDeviceUser carries a {deviceId} placeholder, while this download-result route
		/// carries no placeholder at all.
		/// </summary>
		public const string ExportDeviceUserDownloadResult = "user/export/result/download";

		public const string ImportDeviceUserMapFile = "user/import/map";
		public const string ImportDeviceUserParse = "user/import/parse/{deviceId}";
		/// <summary>
		/// The import routes split into a map route, a per-device parse route and a per-task result
		/// route, and each uses its own placeholder where it has one.
		/// </summary>
		public const string ImportDeviceUserResult = "user/import/result/{taskId}";

		public const string GeneralAuthenticationSettings = "authentication/general/{deviceId}";
		public const string PasswordPolicy = "password-policy/{deviceId}";
		public const string AccountLockout = "account-lockout/{deviceId}";
		public const string GetAuthenticationSettingsCapabilities = "authentication-settings/{deviceId}";

		public const string RefreshDeviceNetworkGroups = "network-groups/refresh";
		public const string GetDeviceNetworkGroups = "network-groups/{deviceId}";
		public const string GetDeviceNetworkGroupsCapabilities = "network-groups/capabilities";
        public const string GetDeviceNetworkGroupsSettings = "network-groups/settings/{deviceId}";

		public const string GetUsersOperations = "operations";
		public const string GetModel = "model";

		public const string LoadTemplateFile = "template/load";
		public const string SaveTemplateFile = "template/save";

		public const string EnableEditOrRetryTask = "task/{taskId}/enable"; 

		public static string GetMainUrl(string baseAddress)
		{
			return $"{baseAddress}/{Type}";
		}

		/// <summary>
		/// Example: ("h/device-user-management", GetModel, "3") gives
		/// "h/device-user-management/model/3". With no id, the trailing segment is left off.
		/// </summary>
		public static string GetRoute(string baseAddress, string resourceRoute, string resourceId = null)
			=> resourceId == null ? $"{baseAddress}/{resourceRoute}" : $"{baseAddress}/{resourceRoute}/{resourceId}";
	
    }
}
