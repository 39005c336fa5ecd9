/*
 * Settings for one register or unregister call: the target server, access code, credentials and an
 * optional proxy.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Models.Options
{
	public class RegistrationOptions
	{
		public string ServerUrl { get; set; }
		public string AccessCode { get; set; }
		public RegistrationCredentials Credentials { get; set; }
		public RegistrationProxy Proxy { get; set; }

		/// <summary>
		/// The controllers log this object, so only the server URL reaches the log and the access
		/// code and credentials do not.
		/// </summary>
		public override string ToString()
		{
			return ServerUrl;
		}
	}
}
