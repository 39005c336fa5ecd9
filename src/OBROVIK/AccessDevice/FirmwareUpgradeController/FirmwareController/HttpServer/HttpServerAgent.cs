/*
 * Keeps one firmware HTTP server running while at least one caller needs it, counting starts and
 * stops under one lock. The first StartServer builds the server from its parameters, initialises
 * it with the target and runs it on a background thread, while later starts only raise the count
 * and ignore their arguments. When StopServer brings the count to zero, the server is shut down
 * and dropped, so the next start builds a new one.
 */
using System.Net;
using System.Threading;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    /// <summary>
    /// Shares one firmware HTTP server between the upgrades that run at the same time: the first
    /// start creates and runs it, the last stop shuts it down.
    /// </summary>
    public class HttpServerAgent : IHttpServerAgent
    {
        private HttpServer server;
        /// <summary>
        /// Number of StartServer calls not yet matched by a StopServer.
        /// </summary>
        private int startCounter;

        private readonly object counterLocker = new object();
        private static HttpServerAgent instance;

        protected HttpServerAgent()
        {
        }

        public static HttpServerAgent Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HttpServerAgent();
                }

                return instance;
            }
        }

        public void StartServer(IPAddress target)
        {
            StartServer(new HttpServerBindingParams(), target);
        }

        public void StartServer(HttpServerBindingParams parameters, IPAddress target)
        {
            lock (counterLocker)
            {
                startCounter += 1;
                if (this.server == null)
                {
                    this.server = new HttpServer(parameters);
                    this.server.Init(target);
                    var runner = new Thread(this.server.Run) { IsBackground = true, Name = "FirmwareHttpServer" };
                    runner.Start();
                }
            }
        }

        public void StopServer()
        {
            lock (counterLocker)
            {
                // An unmatched StopServer leaves the count at zero instead of taking it negative.
                if (startCounter > 0)
                {
                    startCounter -= 1;
                }
                if (startCounter == 0)
                {
                    server?.Shutdown();
                    this.server = null;
                }
            }
        }

        public bool PingServer()
        {
            // False when no server is running.
            return server?.Ping() ?? false;
        }

        public string GetServerUrl()
        {
            return server?.GetServerUrl();
        }

        public string GetServerRepositoryPath()
        {
            return server?.GetRepositoryPath();
        }

        public string GetServerFilePath(string file)
        {
            var serverPath = GetServerRepositoryPath();
            if (serverPath != null && file.StartsWith(serverPath))
            {
                string tempPath = file.Substring(serverPath.Length);
                int separatorIndex = tempPath.LastIndexOf(Path.DirectorySeparatorChar);
                // With \ as separator, repository C:\repo and file C:\repo\fw\x\img.bin leave
                // \fw\x\img.bin, which loses its file name and becomes /fw/x. A file directly in
                // the repository gives an empty string.
                tempPath = separatorIndex >= 0 ? tempPath.Substring(0, separatorIndex) : string.Empty;
                return tempPath.Replace(Path.DirectorySeparatorChar, '/');
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
