namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp
{
    /// <summary>
    /// Class for Tcp status code and Tcp data.
    /// </summary>
    public class TcpData
    {
        /// <summary>
        /// Constant for success of request
        /// </summary>
        public const int TCP_SUCCESS = 0;
        /// <summary>
        /// Constant for unknown error
        /// </summary>
        public const int TCP_UNKNOWNERROR = 1;
        /// <summary>
        /// Constant for timeout error
        /// </summary>
        public const int TCP_TIMEOUT = 2;


        /// <summary>
        /// Instance property of integer type.
        /// </summary>
        private int errorStatus;

        /// <summary>
        /// Instance property of string type.
        /// </summary>
        private string receivedData;


        /// <summary>
        /// Error status of request
        /// </summary>
        public int ErrorStatus
        {
            get { return errorStatus; }
            // No range check is made, so any integer is stored, not just the TCP_ constants; a new
            // instance reads 0, which equals TCP_SUCCESS, until set.
            set { errorStatus = value; }
        }

        /// <summary>
        /// The data that was received from the Tcp device.
        /// Should only be set by the TcpAdaptor.
        /// </summary>
        public string Data
        {
            // Returns null until a value is assigned, so callers must handle null.
            get { return receivedData; }
            set { receivedData = value; }
        }
       
    }
}
