/*
 * Exception type pairing a message with the inner exception that caused it.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    public class ConnectException : Exception
    {
        public ConnectException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
