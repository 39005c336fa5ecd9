/*
 * Exception that carries a DeviceRegistrationError code, so callers can branch on Error instead of
 * parsing text. When no message is given, the message is built from the error value; for example,
 * an error X gives "Registration failed due to the 'X' reason."
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Exceptions
{
	using System;
	using Models;

	public class DeviceRegistrationException : Exception
	{
		public DeviceRegistrationException(DeviceRegistrationError error)
			: base($"Registration failed due to the '{error}' reason.")
		{
			Error = error;
		}

		public DeviceRegistrationException(DeviceRegistrationError error, string message)
			: base(message)
		{
			Error = error;
		}

		public DeviceRegistrationException(DeviceRegistrationError error, Exception inner)
			: base($"Registration failed due to the '{error}' reason.", inner)
		{
			Error = error;
		}

		public DeviceRegistrationException(DeviceRegistrationError error, string message, Exception inner)
			: base(message, inner)
		{
			Error = error;
		}

		/// <summary>
		/// Every constructor sets this value. The controllers wrap unexpected exceptions as inner
		/// exceptions under an UnknownError code.
		/// </summary>
		public DeviceRegistrationError Error { get; }
	}
}
