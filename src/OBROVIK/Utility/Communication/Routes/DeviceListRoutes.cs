/*
 * Holds device-list-service routes and joins them onto a base address with '/', optionally adding
 * a resource id as one more segment.
 */
using System;

namespace OBROVIK.Utility.Communication.Routes
{
	public static class DeviceListRoutes
	{
		public const string Type = "device-list-service";
		public const string DeleteDevices = "devices/delete";
		public const string IncludeDevices = "devices/include";

		public static string GetMainUrl(string baseAddress)
		{
			return $"{baseAddress}/{Type}";
		}

		public static string DeviceListRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
		=> resourceId == null ? $"{baseAddress}/{resourceRoute}" : $"{baseAddress}/{resourceRoute}/{resourceId}";

		/// <summary>
		/// Appends only the route, so baseAddress should already carry the service segment from
		/// GetMainUrl.
		/// </summary>
		public static string DeleteDeleteDevices(string baseAddress)
		{
			return $"{baseAddress}/{DeleteDevices}";
		}
	}
}
