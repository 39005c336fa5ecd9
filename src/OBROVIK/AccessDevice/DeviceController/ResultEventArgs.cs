/*
 * Holds the outcome of a device controller operation so it can be handed from the code that ran
 * the operation to whatever reports it. The fields are plain storage with no validation, and
 * nothing here keeps them consistent: for example, the IsExtendedResult flag and the
 * ExtendedResult list are set separately. A caller can therefore raise the flag and leave the list
 * null, or fill the list without raising the flag.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController
{
    public class ResultEventArgs
    {
        public ResultEventArgs()
        {
        }

        public const string DEVICE_CONTROLLER_RESULT = "DEVICE_CONTROLLER_RESULT";
        public const string DEVICE_CONTROLLER_CANCLE_EVENT = "DEVICE_CONTROLLER_CANCLE_EVENT";

        private string deviceID;
        private bool result;
        private string reason;
        private int properyID;
        private bool isTimeout;
        private bool isExtendedResult;

        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        public bool Result
        {
            get { return result; }
            set { result = value; }
        
        }

        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        
        }

        public int ProperyID
        {
            get { return properyID; }
            set { properyID = value; }
        
        }

        public bool IsTimeout
        {
            get { return isTimeout; }
            set { isTimeout = value; }
        }

        /// <summary>
        /// Extended result data array.
        /// </summary>
        public ArrayList ExtendedResult { get; set; }

        /// <summary>
        /// Is extended result.
        /// </summary>
        public bool IsExtendedResult
        {
            get { return isExtendedResult; }
            set { isExtendedResult = value; }
        }
    }
}
