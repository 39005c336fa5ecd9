/*
 * Base class for status checks: each keeps the device it was given and reports a
 * RegistrationStatus from GetStatus.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
	using OBROVIK.AccessDevice.DeviceRegistration.Models;

	internal abstract class CheckStatusStrategy
	{
		protected readonly RegistrationDevice Device;

		public abstract RegistrationStatus GetStatus();

		protected CheckStatusStrategy(RegistrationDevice device)
		{
			Device = device;
		}
	}
}
