/*
 * Exception type whose only constructor forwards the message and inner cause unchanged to
 * Exception.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    public class InvalidDeviceException : Exception
    {
        public InvalidDeviceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
