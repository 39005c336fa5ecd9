/*
 * Holds the settings HttpServer reads for binding and serving: address, first port, listen
 * backlog, poll timeout and repository folder. The parameterless constructor uses "localhost",
 * which makes HttpServer choose a local address itself; an explicit address is bound exactly as
 * given.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    public class HttpServerBindingParams: BaseParams
    {
        /// <summary>
        /// Null makes HttpServer use a "firmware" folder under the working directory.
        /// </summary>
        private string repositoryPath;
        /// <summary>
        /// First port tried; auto-binding may go up to 99 ports above it.
        /// </summary>
        private int port = 800;
        /// <summary>
        /// Backlog passed to Socket.Listen for connections not yet accepted.
        /// </summary>
        private int maxLengthOfQueue = 10;
        /// <summary>
        /// Passed to Socket.Poll as microseconds, so the default is one second per poll.
        /// </summary>
        private int listenerTimeout = 1000000;

        public HttpServerBindingParams() : base("localhost") { }

        public HttpServerBindingParams(string baseAddress) : base(baseAddress) { }

        public HttpServerBindingParams(string baseAddress, int port) : base(baseAddress)
        {
            this.port = port;
        }

        public HttpServerBindingParams(string baseAddress, int port, string repositoryPath) : base(baseAddress)
        {
            this.port = port;
            this.repositoryPath = repositoryPath;
        }

        public HttpServerBindingParams(string address, int port, int maxLengthOfQueue, int listenerTimeout, string repositoryPath): base(address)
        {
            this.port = port;
            this.maxLengthOfQueue = maxLengthOfQueue;
            this.listenerTimeout = listenerTimeout;
            this.repositoryPath = repositoryPath;
        }

        public string RepositoryPath
        {
            get { return repositoryPath; }
            set { repositoryPath = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public int MaxLengthOfQueue
        {
            get { return maxLengthOfQueue; }
            set { maxLengthOfQueue = value; }  // set max length for client pending queue
        }

        public int ListenerTimeout
        {
            get { return listenerTimeout; }
            set { listenerTimeout = value; }
        }
    }
}
