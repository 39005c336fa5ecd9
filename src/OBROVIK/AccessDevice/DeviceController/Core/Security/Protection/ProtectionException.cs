using System;

namespace OBROVIK.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// Thrown when a protected value cannot be unprotected.
    /// </summary>
    public class ProtectionException : Exception
    {
        public ProtectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
