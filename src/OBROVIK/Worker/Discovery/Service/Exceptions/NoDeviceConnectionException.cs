/*
 * Thrown when an engine finds no device at the address.
 */
namespace OBROVIK.Worker.Discovery.Service.Exceptions
{
    using System;

	public class NoDeviceConnectionException : Exception
	{
		public NoDeviceConnectionException(string msg)  : base(msg) { }
	}
}
