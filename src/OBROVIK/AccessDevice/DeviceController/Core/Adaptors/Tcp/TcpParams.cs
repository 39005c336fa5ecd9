namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp
{

    using System;
    using System.Collections;
    using Common;

    /// <summary>
    /// Class for ToHashtable(), ToHashtable(otherParams) and Clone() methods
    /// </summary>
    public class TcpParams : BaseParams
    {
        /// <summary>
        /// Constant for TcpParams class
        /// </summary>
        public const string TCP_TIMEOUT = "tcp-timeout";

        /// <summary>
        /// Constant for TcpParams class
        /// </summary>
        public const string TCP_PORT = "tcp-port";

        /// <summary>
        /// Instance attribute of TcpParams type
        /// </summary>
        private int port;

        /// <summary>
        /// Instance attribute of TcpParams type
        /// </summary>
        private int timeout;

        /// <summary>
        /// Constructor for TcpParams class
        /// </summary>
        /// <param name="address">Address of instance of TcpParams type</param>
        public TcpParams(string address)
            : base(address)
        {
            port = 9100;
            timeout = 60000;
        }


        /// <summary>
        /// Constructor for TcpParams class
        /// </summary>
        /// <param name="address">Address of instance of TcpParams type</param>
        /// <param name="port">Port of instance of TcpParams type</param>
        public TcpParams(string address, int port)
            : base(address)
        {
            this.port = port;
            timeout = 60000;
        }

        /// <summary>
        /// Constructor for TcpParams class
        /// </summary>
        /// <param name="address">Address of instance of TcpParams type</param>
        /// <param name="port">Port of instance of TcpParams type</param>
        /// <param name="timeout">Timeout of instance of TcpParams type</param>
        public TcpParams(string address, int port, int timeout)
            : base(address)
        {
            this.port = port;
            this.timeout = timeout;
        }


        /// <summary>
        /// Constructor for TcpParams class
        /// </summary>
        /// <param name="tcpParams">Parameter of type HashTable</param>
        public TcpParams(Hashtable tcpParams)
            : base((string)tcpParams["address"])
        {

            port = 9100;
            timeout = 60000;
            object obj = tcpParams[TCP_TIMEOUT];
            if (obj != null)
            {
                timeout = (int)obj;
            }
            obj = tcpParams[TCP_PORT];
            if (obj != null)
            {
                port = (int)obj;
            }

        }


        /// <summary>
        /// Gets instance Port attribute of TcpParams class. Sets instance Port attribute of TcpParams class
        /// </summary>
        public int Port
        {
            get
            {
                return port;
            }

            set
            {
                port = value;
            }
        }


        /// <summary>
        /// Gets instance Timeout attribute of TcpParams class. Sets instance Timeout attribute of Timeout class.
        /// </summary>
        public int Timeout
        {
            get
            {
                return timeout;
            }

            set
            {
                timeout = value;
            }
        }


        /// <summary>
        /// Convert content of TcpParams(this) in Hashtable type.
        /// </summary>
        /// <returns>Content of TcpParams class in Hashtable type</returns>
        public Hashtable ToHashtable()
        {
            Hashtable hashtable = new Hashtable();
            ToHashtable(hashtable);
            return (hashtable);
        }


        /// <summary>
        /// Convert content of TcpParams(this) in Hashtable type.
        /// </summary>
        /// <param name="otherParams">Content to store after convert value</param>
        /// <returns>After convert - Content of TcpParams class in Hashtable type</returns>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            try
            {
                otherParams[TcpParams.TCP_PORT] = this.port;
                otherParams[TcpParams.TCP_TIMEOUT] = this.timeout;
            }
            catch { }

            return otherParams;
        }


        /// <summary>
        /// Creates a new object that is a copy of the current instance
        /// </summary>
        /// <returns>Copy of TcpParams(this)</returns>
        public TcpParams Clone()
        {
            return ((TcpParams)this.MemberwiseClone());
        }
    }

}
