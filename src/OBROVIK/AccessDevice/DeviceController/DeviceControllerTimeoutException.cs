/*
 * Gives device-controller timeouts their own DeviceControllerException subtype, so callers can
 * catch them separately; each constructor passes its arguments unchanged to the base constructor.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceController
{
    public class DeviceControllerTimeoutException: DeviceControllerException
    {
        public DeviceControllerTimeoutException()
        {
        }

        public DeviceControllerTimeoutException(string message)
            : base(message)
        {
        }

        public DeviceControllerTimeoutException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
