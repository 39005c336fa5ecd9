namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Device controller is unable to wake up device.
    /// </summary>
    public class DeviceControllerCannotWakeUpException : DeviceControllerException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerCannotWakeUpException"/> class.
        /// </summary>
         public DeviceControllerCannotWakeUpException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerCannotWakeUpException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">Custom message</param>
        public DeviceControllerCannotWakeUpException(string message)
            : base(message)
        {
        }
    }
}
