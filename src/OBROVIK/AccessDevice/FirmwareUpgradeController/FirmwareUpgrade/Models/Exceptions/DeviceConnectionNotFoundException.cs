/*
 * Exception type with a single constructor that requires both a message and an inner exception.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    public class DeviceConnectionNotFoundException : Exception
    {
        public DeviceConnectionNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
