/*
 * Serves firmware files from a local folder over a minimal HTTP/1.1 listener built on a raw TCP
 * socket. Init must run first. It creates the listener and binds it to the configured address, or,
 * when the address is "localhost", to a local address picked for the target device or taken from
 * the host's DNS addresses, trying up to 100 ports per address. Run then polls and accepts
 * connections until the shared shutdown flag is set. It hands each socket to a thread-pool worker
 * that reads the request, builds one response buffer, sends it and closes the socket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Ioc;
using System.Net.NetworkInformation;
using Microsoft.Extensions.Logging;
using System.Runtime.InteropServices;
namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    /// <summary>
    /// Represents firmware http server. It allows fetch firmware files for devices.
    /// </summary>
    internal class HttpServer
    {
        /// <summary>
        /// Number of consecutive ports tried per address during auto-binding, starting at
        /// parameters.Port. Process also reuses it as its pause length in milliseconds, so each
        /// pause there is 100 ms.
        /// </summary>
        private const int maxPortsCount = 100;  // Max ports count, that can offered
        private readonly HttpServerBindingParams parameters;  // Binding parameters container
        /// <summary>
        /// Resolved from the IoC container on the first access of log, not at construction.
        /// </summary>
        private readonly Lazy<ILogger<HttpServer>> lazyLogger = IoC.Instance().GetLazy<ILogger<HttpServer>>();
        public ILogger<HttpServer> log => lazyLogger.Value;

        /// <summary>
        /// Created in Init and read by Run, Ping and GetServerUrl; it stays null until Init runs.
        /// </summary>
        private Socket listener;  // Listener socket container
        /// <summary>
        /// Set by Shutdown or by a failed Init. Run checks it between polls, so the server stops
        /// within one ListenerTimeout after it is set.
        /// </summary>
        private bool shutdown;

        /// <summary>
        /// Creates new instance of firmware http server. 
        /// </summary>
        /// <param name="parameters">Connection parameters. (address.port, behavior.ect.)</param>
        public HttpServer(HttpServerBindingParams parameters)
        {
            // Checked up front because Init, Run and every request read these binding parameters.
            if(parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            this.parameters = parameters;
        }

        /// <summary>
        /// Shutting the server down
        /// </summary>
        public void Shutdown()
        {
            Log("Init shutdown...");
            // Only raises the flag. The listener is disposed by Run when its loop next checks the
            // flag, at most one poll timeout later (one second with the default of 1000000
            // microseconds).
            shutdown = true;
            Log("Shutting down....");
        }

        /// <summary>
        /// Check connection state
        /// </summary>
        /// <returns>is running</returns>
        public bool Ping()
        {
            // False before Init creates the socket and when every bind failed; true once any Bind
            // succeeded.
            return listener?.IsBound ?? false;
        }

        /// <summary>
        /// Return current server url
        /// </summary>
        /// <returns>current server url</returns>
        public string GetServerUrl()
        {
            if(listener?.LocalEndPoint == null)
            {
                return null;
            }

            // Yields host:port without a scheme, and any IPv6 zone suffix is cut. For example, a
            // bound address fe80::1%12 on port 800 gives "fe80::1:800".
            string localAddress = IPAddress.Parse(((IPEndPoint)listener.LocalEndPoint).Address.ToString()).ToString();
            if (localAddress.Contains("%"))
                localAddress = localAddress.Substring(0, localAddress.LastIndexOf("%"));

            string localPath = localAddress + ":" + ((IPEndPoint)listener.LocalEndPoint).Port;

            return localPath;
        }

        /// <summary>
        /// Return path to local files
        /// </summary>
        /// <returns>path</returns>
        public string GetRepositoryPath()
        {
            if(parameters.RepositoryPath != null)
            {
                Log("GetRepositoryPath: from parameters: " + parameters.RepositoryPath);

                return parameters.RepositoryPath;
            }

            // Fallback when no repository is configured: a "firmware" folder under the current
            // working directory. It is worked out again on every call, so changing the working
            // directory changes the result.
            string path = Path.Combine(Directory.GetCurrentDirectory(), "firmware");

            Log("GetRepositoryPath: " + path);

            return path;
        }
        
        /// <summary>
        /// Init server
        /// </summary>
        public async void Init(System.Net.IPAddress target)
        {
            try
            {
                // The socket family follows the target device's address and defaults to IPv4, but
                // a configured explicit address overrides it with its own family. The socket is
                // created once with this family, so later binds to addresses of another family
                // throw inside BindSocket and count as failed attempts.
                var addressFamily = target?.AddressFamily ?? AddressFamily.InterNetwork;
                if (!parameters.Address.Equals("localhost"))
                {
                    addressFamily = IPAddress.Parse(parameters.Address).AddressFamily;
                }

                listener = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);
                // Lets bind socket
                if (parameters.Address.Equals("localhost"))
                {
                    #region AUTOBIND

                    IPAddress destination = null;
                    // No lookup is made for a missing target or for the IPv4 loopback. A lookup
                    // exception counts as no result, which leads to the DNS fallback below.
                    if (target != null && !target.Equals(IPAddress.Loopback))
                    {
                        try
                        {
                            Log("Requesting best server address for " + target);
                            destination = GetBestServerAddress(target);
                            Log("Best server address for " + target + " is " + destination);
                        }
                        catch (Exception e)
                        {
                            destination = null;
                        }
                    }

                    // if we get best destination server. We have to bind in this destination
                    if (destination != null)
                    {
                        // A loopback result is not bound at all. With nothing bound, the IsBound
                        // check below shuts the server down instead of falling back to DNS.
                        if (!destination.ToString().Equals("::1") && !destination.ToString().Equals("127.0.0.1"))
                        {
                            var autoIpPort = parameters.Port;
                            // validIpCount++ < maxPortsCount runs the body 100 times. With Port
                            // 800 this tries ports 800 through 899, and the first successful bind
                            // stops the loop.
                            for (int validIpCount = 0; validIpCount++ < maxPortsCount;)
                            {
                                var autoBindingParams = new IPEndPoint(destination, autoIpPort++);
                                if (BindSocket(autoBindingParams))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a best address, each host address is tried in DNS order, using
                        // the same 100-port range for each, until one binds.
                        foreach (IPAddress ipaddress in await Dns.GetHostAddressesAsync(Dns.GetHostName()))
                        {
                            if (ipaddress != null && (!ipaddress.ToString().Equals("::1") && !ipaddress.ToString().Equals("127.0.0.1")))
                            {
                                bool isBinded = false;
                                var autoIpPort = parameters.Port;
                                for (int validIpCount = 0; validIpCount++ < maxPortsCount;)
                                {
                                    var autoBindingParams = new IPEndPoint(ipaddress, autoIpPort++);
                                    isBinded = BindSocket(autoBindingParams);
                                    if (isBinded)
                                    {
                                        break;
                                    }
                                }

                                // Also leaves the address loop, so only the first address that
                                // binds is used.
                                if (isBinded)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // Unable to bind to correct local IP address of local machine.
                    if (!listener.IsBound)
                    {
                        // Reached when every attempt failed or a loopback result skipped binding;
                        // Run then does no polling.
                        Log("Cannot bound to any available IP Address of local machine.");
                        shutdown = true;
                        return;
                    }
                    #endregion AUTOBIND
                }
                else
                {
                    // USER EXPLICITLY DEFINE the IP ADDRESS. WE HAVE TO TRUST HIM
                    var bindingParams = new IPEndPoint(IPAddress.Parse(parameters.Address), parameters.Port);
                    // An explicit address gets a single attempt on exactly the configured port; no
                    // port range is tried.
                    if (!BindSocket(bindingParams))
                    {
                        shutdown = true;
                    }
                }
            }

            // Catch any exception
            catch (Exception e)
            {
                // Takes any exception not handled above, such as an unparsable configured address,
                // and leaves Run with nothing to serve.
                Log("Failed. Configuration is unspecified of wrong. " + e.Message);
                shutdown = true;
            }

        }

        /// <summary>
        /// Get best server IP Address
        /// </summary>
        /// <param name="destination"></param>
        /// <returns></returns>        
        public static IPAddress GetBestServerAddress(IPAddress destination)
        {
            // Every failure path yields null: a null destination, no matching interface, or any
            // exception, including ones from interface queries.
            try
            {
                if (destination == null)
                {
                    return null;
                }

                var interfaceIndex = 0;
                var resultCode = -1;

                switch (destination.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        var addr = BitConverter.ToUInt32(destination.GetAddressBytes(), 0);
                        resultCode = GetBestInterface(addr, out interfaceIndex);
                        break;
                    case AddressFamily.InterNetworkV6:
                        // 0x17 equals 23, the value of AddressFamily.InterNetworkV6, and the 16
                        // address bytes fill sa_data.
                        var v6dest = new SOCKADDRIPV6
                        {
                            sa_family = 0x17,
                            sa_data = destination.GetAddressBytes()
                        };

                        var v6ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SOCKADDRIPV6))); //We need to serialize structure for doing this. 

                        Marshal.StructureToPtr(v6dest, v6ptr, true);
                        resultCode = GetBestInterfaceEx(v6ptr, out interfaceIndex);
                        // The unmanaged copy is freed straight after the call, so the pointer is
                        // never kept.
                        Marshal.FreeHGlobal(v6ptr);

                        if (resultCode != 0) // if we cannot get best interface. Try to do this manually
                        {
                            // The fallback takes the first unicast address, on an IPv6-capable
                            // interface that is not loopback or tunnel, whose scope id equals the
                            // destination's. A destination without a zone has scope id 0. Reading
                            // ScopeId on IPv4 entries throws, and the inner catch skips them.
                            foreach (var wnic in NetworkInterface.GetAllNetworkInterfaces())
                            {
                                if (wnic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                                    wnic.NetworkInterfaceType != NetworkInterfaceType.Tunnel && wnic.Supports(NetworkInterfaceComponent.IPv6))
                                {
                                    var adapterProperties = wnic.GetIPProperties();
                                    if (adapterProperties.GetIPv6Properties() != null)
                                    {
                                        foreach (var ip in adapterProperties.UnicastAddresses)
                                        {
                                            try
                                            {
                                                if (ip.Address.ScopeId.Equals(destination.ScopeId))
                                                {
                                                    return ip.Address;
                                                }
                                            }
                                            catch (Exception) { }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }

                if (resultCode == 0) // Sucess
                {
                    // The interface index from the Windows call is matched against each
                    // interface's IPv4 or IPv6 index. The first unicast address of the
                    // destination's family on that interface is returned.
                    foreach (var wnic in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (wnic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                            wnic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                        {
                            var adapterProperties = wnic.GetIPProperties();
                            if (destination.AddressFamily == AddressFamily.InterNetwork)
                            {
                                var properties = adapterProperties.GetIPv4Properties();
                                if (properties != null)
                                {
                                    if (properties.Index.Equals(interfaceIndex))
                                    {
                                        foreach (var ip in adapterProperties.UnicastAddresses)
                                        {
                                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                            {
                                                return ip.Address;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                var properties = adapterProperties.GetIPv6Properties();
                                if (properties != null)
                                {
                                    if (properties.Index.Equals(interfaceIndex))
                                    {
                                        foreach (var ip in adapterProperties.UnicastAddresses)
                                        {
                                            if (ip.Address.AddressFamily == AddressFamily.InterNetworkV6)
                                            {
                                                return ip.Address;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // No interface matched the index or had an address of the right family.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Bind current server to IPAddress:PORT
        /// </summary>
        /// <returns>binding success</returns>
        private bool BindSocket(EndPoint bindPoint)
        {
            bool result = false;
            Log("Binding to " + bindPoint);
            try
            {
                // Bind and Listen both run here, so a true result means the socket already queues
                // connections, with a backlog of MaxLengthOfQueue.
                listener.Bind(bindPoint);
                Log("Bound successfully.");
                Log(string.Empty);

                listener.Listen(parameters.MaxLengthOfQueue);

                // The firmware listing only feeds the log. An exception from it still lands in the
                // catch and makes the method return false even after Bind succeeded.
                var availableFirmwares = GetAvailableFirmwares();
                if (availableFirmwares != null)
                {
                    Log($"Available {availableFirmwares.Length} firmware(s):");
                    foreach (var firmware in availableFirmwares)
                    {
                        Log(firmware.Name);
                    }
                }
                else
                {
                    Log("No firmwares available.");
                }

                Log(string.Empty);
                Log("Ready. Listening...");
                Log(string.Empty);
                result = true;
            }
            catch (Exception e)
            {
                // Failure is reported only through the return value; Init's callers then go on to
                // the next port or address.
                Log("Cannot bound to " + bindPoint + ". " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Run HttpClient
        /// </summary>
        public void Run()
        {
            // Needs a successful Init first, because Poll and Accept need a bound, listening
            // socket. Poll waits up to ListenerTimeout microseconds, which bounds how long a
            // Shutdown call goes unnoticed.
            while (!shutdown)
            {
                if (listener.Poll(parameters.ListenerTimeout, SelectMode.SelectRead))
                {
                    var c = listener.Accept();
                    Log("Connection accepted from " + c.RemoteEndPoint);
                    // Each connection is handled on a pool thread, so Process can run for several
                    // clients at once while this loop goes straight back to polling.
                    ThreadPool.QueueUserWorkItem(Process, c);
                }
            }

            // Disposing here, after the loop, closes the listening socket; connections already
            // queued keep their own sockets.
            listener.Dispose();
            Log("Server was stopped.");
        }

        /// <summary>
        /// Process incoming request from device
        /// </summary>
        /// <param name="socket">incoming clien socket</param>
        private void Process(object socket)
        {
            var s = (Socket)socket;

            try
            {
                string rawRequestHeader, rawRequestContent;
                // The returned name is the text between "GET /" and " HTTP"; an empty name means
                // the root path was requested.
                var firmware = ReadRequest(s, out rawRequestHeader, out rawRequestContent);
                if (firmware.Equals(string.Empty))
                {
                    Log("Requested firmware file name is empty.");
                }
                else
                {
                    Log("Requested firmware: " + firmware);
                }

                // Five fixed 100 ms pauses surround the send and the close, adding about half a
                // second to each successful request.
                Thread.Sleep(maxPortsCount);  // wait for send everything

                var response = ProcessRequest(firmware, rawRequestContent);
                Log("Response " + response.Length + " bytes.");


                Thread.Sleep(maxPortsCount);  // wait for send everything
                // The whole response, header and file, goes to a single Send call.
                s.Send(response);

                Thread.Sleep(maxPortsCount);  // wait for send everything
                Log("Response was sent successfully.");
            }
            catch (Exception e)
            {
                // A failure in reading, building or sending is only logged; the client gets no
                // error response on this path.
                Log(string.Format("Error while communicating with " + s.RemoteEndPoint + " " + e.Message + e.StackTrace));
            }
            finally
            {
                Thread.Sleep(maxPortsCount);  // wait for send everything
                // The finally block closes the client socket on every path, success or failure.
                s.Dispose();

                Thread.Sleep(maxPortsCount);  // wait for send everything
                Log(string.Empty);
            }
        }

        /// <summary>
        /// Process client request
        /// </summary>
        /// <param name="firmware">firmware file name</param>
        /// <param name="msgIn">request content</param>
        /// <returns>
        /// HTML response for client, if firmware is empty
        /// Raw request response if file was found
        /// HTML error response if something was wrong
        /// </returns>
        private byte[] ProcessRequest(string firmware, string msgIn)
        {
            byte[] msgOut;

            // Built before the try so that the catch can log the raw request text and its length.
            string debug = string.Format("Request {0} bytes: '{1}'", msgIn.Length, msgIn);

            try
            {
                // An empty name gets an HTML page listing the .bin files instead of a file.
                if (firmware.Equals(string.Empty))
                {
                    string body = "Requested firmware file name is empty. <br>Please specify firmware file name, for example: http://host/firmware_file.bin<br><br>";

                    var availableFirmwares = GetAvailableFirmwares();
                    if (availableFirmwares != null)
                    {
                        body += $"Available {availableFirmwares.Length} firmware(s):<br>";
                        foreach (var firmware1 in availableFirmwares)
                        {
                            body += firmware1.Name + "<br>";
                        }
                    }
                    else
                    {
                        body += "No firmwares available.";
                    }

                    // Content-Length counts the body's characters, which equals its byte count
                    // under ASCII.
                    msgOut = System.Text.Encoding.ASCII.GetBytes(string.Format(
                        "HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: {0}\r\n\r\n{1}\r\n\r\n", body.Length, body));
                }
                else
                {
                    var repositoryPath = GetRepositoryPath();
                    // Leading slashes, backslashes and dots are trimmed before joining, so
                    // "/../fw.bin" becomes "fw.bin". Names that still climb out, such as
                    // "sub/../../x.bin", are rejected by IsInsideRepository.
                    var fileInfo = new FileInfo(Path.Combine(repositoryPath, firmware.TrimStart('/', '\\', '.')));
                    // Both tests are needed: the containment test rejects paths outside the
                    // repository, and the existence test turns unknown names into a 404.
                    if (IsInsideRepository(repositoryPath, fileInfo.FullName) && fileInfo.Exists)
                    {
                        using (var fs = fileInfo.OpenRead())
                        {
                            // The whole file is read into memory, so the response length is the
                            // header length plus the file length.
                            var fileBuffer = new byte[fs.Length];
                            // Found, returned this data
                            fs.Read(fileBuffer, 0, fileBuffer.Length);
                            var headerBuffer = System.Text.Encoding.ASCII.GetBytes(string.Format(
                                "HTTP/1.1 200 OK\r\n" +
                                "Content-Transfer-Encoding: base64\r\n" +
                                "Connection: close\r\n" +
                                "Accept-Ranges: bytes\r\n" +
                                "Content-Type: application/octet-stream\r\n" +
                                "Content-Length: {0}\r\n\r\n", fileBuffer.Length));

                            // Header and file bytes are packed into one array so that Process can
                            // send them in one call.
                            msgOut = new byte[headerBuffer.Length + fileBuffer.Length];
                            headerBuffer.CopyTo(msgOut, 0);
                            Log(string.Format("Requested file length is {0}.", fileBuffer.Length));
                            fileBuffer.CopyTo(msgOut, headerBuffer.Length);
                        }
                    }
                    else
                    {
                        string error = string.Format("Firmware update file '{0}' not found.", firmware);

                        Log(error);

                        // Unknown names and names outside the repository both get this 404, which
                        // echoes the requested name in its text.
                        msgOut = System.Text.Encoding.ASCII.GetBytes(string.Format(
                                 "HTTP/1.1 404 ERROR\r\nContent-Type: text/html\r\nContent-Length: {0}\r\n\r\n{1}\r\n\r\n", error.Length, error));
                    }
                }
            }
            catch (Exception e)
            {
                Log(string.Format("Error while processing request " + debug + ". " + e.Message));
                // Unexpected errors give a 500 whose body is the exception message, with no
                // Content-Length header.
                msgOut = System.Text.Encoding.ASCII.GetBytes(string.Format(
                    "HTTP/1.1 500 ERROR\r\nContent-Type: text/html\r\n\r\n{0}\r\n\r\n", e.Message));
            }

            return msgOut;
        }

        /// <summary>
        /// Read incoming request data
        /// </summary>
        /// <param name="s">incoming data</param>
        /// <param name="header">request header</param>
        /// <param name="content">request contetn</param>
        /// <returns>serch firmware file</returns>
        private string ReadRequest(Socket s, out string header, out string content)
        {
            // Reads 4096-byte chunks until the blank line ending the header appears, then keeps
            // reading while the body is shorter than Content-Length.
            var buffer = new byte[4096];
            var result = string.Empty;
            string HEADERTERMINATOR = "\r\n\r\n";
            string LENGTHDESIGNATOR = "\r\nContent-Length:";

            int recv = s.Receive(buffer);
            result = System.Text.Encoding.ASCII.GetString(buffer, 0, recv);
            Log("Message is [" + result + "]");
            int headerTerminateIndex = result.IndexOf(HEADERTERMINATOR);
            int loopCounter = 0;
            // If no blank line has arrived, more reads are appended. After ten extra reads without
            // one, a terminator is appended so that the header split below always finds an index.
            while (0 > headerTerminateIndex)  // Not found the end of header
            {
                Log("Header end not found. Reading one more time...");
                var rec = s.Receive(buffer);
                result += System.Text.Encoding.ASCII.GetString(buffer, 0, rec);
                headerTerminateIndex = result.IndexOf(HEADERTERMINATOR);
                Log("Message is [" + result + "]");
                if (loopCounter++ > 8)
                {
                    result += HEADERTERMINATOR;
                    headerTerminateIndex = result.IndexOf(HEADERTERMINATOR);
                    break;
                }
            }
            header = result.Substring(0, headerTerminateIndex);
            // recv now holds the number of body bytes that came in the first read after the
            // terminator. For example, a first read of 300 bytes with the terminator at 200 leaves
            // 300 - 204 = 96.
            recv -= headerTerminateIndex + HEADERTERMINATOR.Length;

            int lengthDesignatorIndex = result.IndexOf(LENGTHDESIGNATOR);
            var contentLengthStartIndex = lengthDesignatorIndex + LENGTHDESIGNATOR.Length;

            if (-1 != lengthDesignatorIndex)  // Found Lenght
            {
                // The slice runs from after "Content-Length:" through the following carriage
                // return, for example a space, 42 and that return character. int.Parse accepts the
                // surrounding whitespace.
                var rl = int.Parse(result.Substring(contentLengthStartIndex, result.IndexOf("\r\n", contentLengthStartIndex) - contentLengthStartIndex + 1));
                bool loopbreaker = false;
                // Keeps reading until the counted body bytes reach Content-Length or a read
                // returns 0 because the peer closed.
                while (rl > recv && !loopbreaker)
                {
                    var rec = s.Receive(buffer);
                    if (rec == 0)
                    {
                        loopbreaker = true;
                    }
                    recv += rec;
                    result += System.Text.Encoding.ASCII.GetString(buffer, 0, rec);
                }
            }

            // content is the whole accumulated text, header included, not just the body.
            content = result;
            var fileNameStartIndex = result.IndexOf("GET");
            var fileNameEndIndex = result.IndexOf("HTTP");

            // Starting 5 past "GET" skips "GET /", and the length fileNameEndIndex - 6 drops "
            // HTTP". For "GET /fw.bin HTTP/1.1" at the start of the message, HTTP is at 12, giving
            // Substring(5, 6) = "fw.bin". "GET / HTTP/1.1" gives an empty name.
            return result.Substring(fileNameStartIndex + 5, result.Length - (result.Length - fileNameEndIndex + 6));
        }

        /// <summary>
        /// Check that a file path lies within the repository folder
        /// </summary>
        /// <param name="repositoryPath">repository folder</param>
        /// <param name="filePath">full file path</param>
        /// <returns>true if the file is inside the repository folder</returns>
        private static bool IsInsideRepository(string repositoryPath, string filePath)
        {
            // A null or empty repository path is taken to mean the current working directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(repositoryPath) ? Directory.GetCurrentDirectory() : repositoryPath);
            // The trailing separator makes the prefix test match whole folder names. A base of
            // "/srv/firmware/" rejects "/srv/firmware2/a.bin", which a bare "/srv/firmware" prefix
            // would accept.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            // GetFullPath resolves ".." segments before this ordinal, case-sensitive prefix
            // comparison.
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Log message
        /// </summary>
        /// <param name="message">message for login</param>
        private void Log(string message)
        {
            log.LogInformation(message);
        }

        /// <summary>
        /// Get available firmware files in repository
        /// </summary>
        /// <returns>available firmwares</returns>
        private FileInfo[] GetAvailableFirmwares()
        {
            // Null signals a missing repository folder, which callers report as "No firmwares
            // available."; an existing empty folder gives a zero-length array instead.
            FileInfo[] result = null;

            var directory = new DirectoryInfo(GetRepositoryPath());
            if (directory.Exists)
            {
                // Only the folder's top level is searched.
                result = directory.GetFiles("*.bin");
            }
            return result;
        }

        /// <summary>
        /// Managed form of the buffer passed to GetBestInterfaceEx: a 64-bit family field followed
        /// by the address bytes, laid out in declaration order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SOCKADDRIPV6
        {
            public long sa_family;
            /// <summary>
            /// SizeConst fixes the marshalled array at 16 bytes, which GetAddressBytes supplies for
            /// any IPv6 address.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sa_data;
        }

        /// <summary>
        /// Windows IP helper functions, available only on Windows. Each writes the index of the
        /// interface that would route to the destination, and GetBestServerAddress treats a return
        /// code of 0 as success.
        /// </summary>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern int GetBestInterface(UInt32 DestAddr, out int BestIfIndex);
        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern int GetBestInterfaceEx(IntPtr pDestAddr, out int BestIfIndex);
    }
}
