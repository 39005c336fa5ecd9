namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// A KMWS Device controller timeout exception
    /// </summary>
    public class KmwsDeviceControllerTimeoutException : DeviceControllerException
    {
        ///<summary>
        /// Default constructor
        ///</summary>        
        public KmwsDeviceControllerTimeoutException()
        {
        }

        ///<summary>
        /// Constructor with message
        ///</summary>        
        public KmwsDeviceControllerTimeoutException(string message)
            : base(message)
        {
        }
    }
}
