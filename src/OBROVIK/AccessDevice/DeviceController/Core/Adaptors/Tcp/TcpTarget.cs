using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp
{
    /// <summary>
    /// Holds info regarding target  
    /// </summary>
    public class TcpTarget : Target
    {
        /// <summary>
        /// Port property for Tcp target.
        /// </summary>
        protected int port = 9100;

        /// <summary>
        /// Timeout property for Tcp target.
        /// </summary>
        protected long timeout = 60000;

        /// <summary>
        /// It's to get port property.
        /// </summary>
        public virtual int Port
        {
            get { return port; }
        }

        /// <summary>
        /// Overriten constructor of Target class.
        /// </summary>
        /// <param name="targetinfo">Hastable class instance</param>
        public TcpTarget(Hashtable targetinfo) : base(targetinfo) 
        {
            // Get target port
            int portNum = (int)targetinfo["tcp-port"];
            port = portNum;

            // Get target timeout
            long timeoutNum = System.Convert.ToInt64(targetinfo["tcp-timeout"]);
            timeout = timeoutNum;
        }

        /// <summary>
        /// It's to get timeout property.
        /// </summary>
        public virtual long Timeout
        {
            get { return timeout; }
        }

    }
}
