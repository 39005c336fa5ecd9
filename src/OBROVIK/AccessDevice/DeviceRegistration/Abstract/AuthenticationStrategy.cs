/*
 * Base class for authentication strategies; it only holds the registration device that derived
 * strategies act on.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
	using OBROVIK.AccessDevice.DeviceRegistration.Models;

	internal abstract class AuthenticationStrategy
	{
		protected readonly RegistrationDevice Device;

		protected AuthenticationStrategy(RegistrationDevice device)
		{
			Device = device;
		}
	}
}
