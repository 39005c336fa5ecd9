/*
 * Catalogues the device-service routes as constants and offers two joiners: GetMainUrl for the
 * service root and DeviceRouteHelper for a route under it with an optional trailing id. Most
 * constants are route templates that carry {deviceId} or {viewId} placeholders, which
 * DeviceRouteHelper does not fill in because it only concatenates strings.
 */
using System;

namespace OBROVIK.Utility.Communication.Routes
{
	public static class DeviceRoutes
	{
		public const string Type = "device-service";

		public const string RefreshDeviceStatus = "devices/status/refresh";
		public const string RefreshDevice = "devices/refresh";
		public const string DeviceColumnInfo = "devices/columns/info";

		/// <summary>
		/// Several per-device resources come in pairs, with a .../refresh route beside the plain
		/// read route for the same resource.
		/// </summary>
		public const string RefreshGeneralInfo = "devices/{deviceId}/general-info/refresh";
		public const string GeneralInfo = "devices/{deviceId}/general-info";
		public const string RefreshCounters = "devices/{deviceId}/counters/refresh";
		/// <summary>
		/// Counters and GetCounters hold identical text, so both constants name the same path.
		/// </summary>
		public const string Counters = "devices/{deviceId}/counters";
		public const string CounterHistory = "devices/{deviceId}/counters/log";
		public const string TonersHistory = "devices/{deviceId}/toners/log";
		public const string RefreshAlerts = "devices/{deviceId}/alerts/refresh";
		public const string Alerts = "devices/{deviceId}/alerts/log";
		public const string Description = "devices/{deviceId}/description";
		public const string ConnectionSettings = "devices/{deviceId}/connection-settings";
		public const string NetworkInterfaceSettings = "devices/{deviceId}/network-interface-settings";
		public const string Location = "devices/{deviceId}/location";
		public const string AssetNumber = "devices/{deviceId}/asset-number";
		public const string Tags = "devices/{deviceId}/tags";
		public const string GetImage = "devices/{deviceId}/image";
		public const string GetAlerts = "devices/{deviceId}/alerts";
		public const string GetConsumables = "devices/{deviceId}/consumables";
		public const string GetCounters = "devices/{deviceId}/counters";

		public const string SetDeviceProperties = "devices/general-properties";

		/// <summary>
		/// Differs from SetDeviceProperties only by the inserted view segment, e.g. with 7 for the
		/// placeholder it reads "devices/7/general-properties".
		/// </summary>
		public const string SetDevicePropertiesForView = "devices/{viewId}/general-properties";
		public const string GetDevices = "devices";
		public const string DevicesExists = "devices/exists";
		public const string GetDevicesByViewId = "devices/{viewId}";
		public const string GetDevicesByViewIdCertainColumns = "devices/{viewId}/selected-columns";
		public const string GetDevicesByViewIdAllColumns = "devices/{viewId}/all-columns";
		public const string GetDeletedDevices = "devices/deleted";
		public const string AdvancedSearchDevicesByViewId = "devices/{viewId}/search";
		public const string AdvancedSearchDevicesByViewIdCertainColumns = "devices/{viewId}/search/selected-columns";
		public const string GetDeviceProperties = "devices/properties";
		public const string GetDeviceBaseInfo = "devices/baseinfo";
		public const string GetViewDeviceBaseInfo = "devices/baseinfo/view";
		public const string GetDeviceGroupedInfo = "devices/baseinfo/grouped";
		public const string GetAllDeviceBaseInfo = "devices/baseinfo/all";
		public const string GetAllDeviceJalrovikOnlineBaseInfo = "devices/baseinfo/jalrovik/online";
		/// <summary>
		/// Places a "fixview" segment before the id, while GetDevicesByViewId puts the id directly
		/// after "devices".
		/// </summary>
		public const string GetDevicesByFixViewId = "devices/fixview/{viewId}";



		public const string RefreshCertificates = "devices/{deviceId}/certificates/refresh";
		/// <summary>
		/// This is the only template in this class that ends with a slash.
		/// </summary>
		public const string Certificates = "devices/{deviceId}/certificates/";

		public const string RestoreDevices = "devices/restore";
		public const string HomePage = "devices/homepage";

		public const string GetDeviceSupportedFunctionality = "devices/supported-functionality";
		public const string GetViewSupportedFunctionality = "devices/supported-functionality/{viewId}"; 


		public const string ParseDevicePasswordsCSV = "devices/parse";
		public const string ImportDeviceAdminPasswords = "devices/import-passwords";


		public static string GetMainUrl(string baseAddress)
		{
			return $"{baseAddress}/{Type}";
		}

		/// <summary>
		/// Joins with single slashes and adds resourceId only when it is non-null, so an empty id
		/// still leaves a trailing '/'. Example: ("h/device-service", GetDevices, "5") gives
		/// "h/device-service/devices/5".
		/// </summary>
		public static string DeviceRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
			=> resourceId == null ? $"{baseAddress}/{resourceRoute}" : $"{baseAddress}/{resourceRoute}/{resourceId}";

	}
}
