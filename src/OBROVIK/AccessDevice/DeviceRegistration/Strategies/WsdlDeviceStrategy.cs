using System;
using OBROVIK.AccessDevice.DeviceRegistration.Models;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies
{
	/// <summary>
	/// Points a SOAP service's default address at the device, on the SOAP port that goes with the
	/// chosen scheme.
	/// </summary>
	internal static class WsdlDeviceStrategy
	{
		private const int HttpPort = 9090;
		private const int HttpsPort = 9091;

		public static string GetUrl(RegistrationDevice device, string serviceUrl, bool useSsl)
		{
			var builder = new UriBuilder(serviceUrl)
			{
				Scheme = useSsl ? Uri.UriSchemeHttps : Uri.UriSchemeHttp,
				Host = new Uri(DeviceStrategy.GetUrl(device, useSsl)).Host,
				Port = useSsl ? HttpsPort : HttpPort
			};
			return builder.Uri.ToString();
		}
	}
}
