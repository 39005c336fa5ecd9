/*
 * User name and password pair, used both in registration options and for the device's WSDL login.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Models.Options
{
	public class RegistrationCredentials
	{
		public string UserName { get; set; }
		public string Password { get; set; }
	}
}
