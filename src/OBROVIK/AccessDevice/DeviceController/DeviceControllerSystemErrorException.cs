namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// System Error Exceptions thrown by device controllers
    /// </summary>
    public class DeviceControllerSystemErrorException : DeviceControllerException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerSystemErrorException"/> class.
        /// </summary>
        public DeviceControllerSystemErrorException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerSystemErrorException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public DeviceControllerSystemErrorException(string message)
            : base(message)
        {
        }
    }
}
