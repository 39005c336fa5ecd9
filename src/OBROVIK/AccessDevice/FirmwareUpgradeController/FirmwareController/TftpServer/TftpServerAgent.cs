/*
 * Shares one TFTP server among callers through a start count. Each StartServer call increments the
 * count under a lock, and a call that finds no server creates, initializes and starts one.
 * StopServer decrements the count and stops and clears the server at zero. Query methods forward
 * to the current server and yield null or false when none exists.
 */
using System.Net;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    public class TftpServerAgent : ITftpServerAgent, IServerAgent
    {
        private TftpServer server;
        /// <summary>
        /// StartServer calls not yet matched by StopServer, guarded by counterLocker.
        /// </summary>
        private int startCounter;


        private object counterLocker = new object();
        private static TftpServerAgent instance;


        protected TftpServerAgent()
        {
        }


        public static TftpServerAgent Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TftpServerAgent();
                }

                return instance;
            }
        }




        public void StartServer(IPAddress target)
        {
            lock (counterLocker)
            {
                startCounter += 1;
                if (this.server == null)
                {
                    TftpServerBindingParams s = new TftpServerBindingParams();
                    this.server = new TftpServer(s);
                    this.server.Init(target);
                    this.server.Start();
                }
            }
        }

        /// <summary>
        /// When a server already runs, these parameters and target are ignored and only the count
        /// rises.
        /// </summary>
        public void StartServer(TftpServerBindingParams parameters, IPAddress target)
        {
            lock (counterLocker)
            {
                startCounter += 1;
                if (this.server == null)
                {
                    this.server = new TftpServer(parameters);
                    this.server.Init(target);
                    this.server.Start();
                }
            }
        }

        public void StopServer()
        {
            lock (counterLocker)
            {
                // Keeps the count from going negative on extra StopServer calls, which still stop
                // and clear the server.
                if (startCounter > 0)
                {
                    startCounter -= 1;
                }
                if (startCounter == 0)
                {
                    server?.Stop();
                    this.server = null;
                }
            }
        }


        public bool PingServer()
        {
            return server?.Ping() ?? false;
        }


        public string GetServerUrl()
        {
            return server?.GetServerUrl();
        }




        public string GetServerSubnet()
        {
            return server?.GetServerSubnet();
        }

        public string GetServerRepositoryPath()
        {
            return server?.GetRepositoryPath();
        }
        /// <summary>
        /// Returns the file's folder relative to the repository root, with forward slashes.
        /// Example: root "C:\repo", file "C:\repo\fw\v1\img.bin" gives "\fw\v1", then "/fw/v1". A
        /// file directly under the root, a path outside it, or no server gives an empty string.
        /// </summary>
        public string GetServerFilePath(string file)
        {
            var serverPath = GetServerRepositoryPath();
            if (serverPath != null && file.StartsWith(serverPath))
            {
                string tempPath = file.Substring(serverPath.Length);
                int separatorIndex = tempPath.LastIndexOf("\\");
                tempPath = separatorIndex >= 0 ? tempPath.Substring(0, separatorIndex) : string.Empty;
                return tempPath.Replace("\\", "/");
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
