/*
 * Serves firmware files over read-only TFTP (RFC 1350). Init binds a UDP socket to a configured or
 * automatically chosen local address, and Start launches Listener, which reads requests on that
 * socket and hands each read request to a thread-pool worker. The worker resolves the file under
 * the repository directory and registers the client endpoint in the shared clients dictionary
 * under clientsLock. It then streams 512-byte DATA blocks from a separate socket, waiting for each
 * matching ACK. Write requests and stray ACKs get ERROR replies. Stop sets the volatile shutDown
 * flag and disposes the socket, which ends the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    public class TftpServer
    {
        /// <summary>
        /// OperationCode
        /// </summary>
        public enum OperationCode
        {
            /// <summary>
            /// Opcodes occupy the first two bytes of every packet in big-endian order, so bytes
            /// 0x00 0x01 decode to RRQ.
            /// </summary>
            RRQ = 1,
            WRQ = 2,
            DATA = 3,
            ACK = 4,
            ERROR = 5
        }

        /// <summary>
        /// All error codes
        /// https://tools.ietf.org/html/rfc1350#section-5
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// These values are sent as the two-byte code of ERROR packets and also index
            /// ErrorMessages.
            /// </summary>
            Not_defined = 0,
            File_not_found = 1,
            Access_violation = 2,
            Disk_full = 3,
            Illegal_TFTP_operation = 4,
            Unknown_transfer_ID = 5,
            File_already_exists = 6,
            No_such_user = 7
        }

        /// <summary>
        /// The logger is resolved from the IoC container on the first access to log, not at
        /// construction.
        /// </summary>
        private readonly Lazy<ILogger<TftpServer>> lazyLogger = IoC.Instance().GetLazy<ILogger<TftpServer>>();

        public ILogger<TftpServer> log
        {
            get { return lazyLogger.Value; }
        }


        /// <summary>
        /// A client names one of these modes in its read request, but the mode is only parsed and
        /// logged; every file is sent as its raw bytes.
        /// </summary>
        public const string MODE_NETASCII = "netascii";
        public const string MODE_OCTET = "octet";
        public const string MODE_MAIL = "mail";

        /// <summary>
        /// Main socket created by BindSocket; it receives all requests and carries the ERROR
        /// replies sent before a transfer starts, while each transfer uses its own socket.
        /// </summary>
        private UdpClient udpServer;
        private IPAddress ipAddress;
        /// <summary>
        /// IPv4 mask of the interface that owns the bound address, found by BindSocket; it stays
        /// null when no interface matches.
        /// </summary>
        private IPAddress ipSubNet;
        private Thread listenerThread;
        /// <summary>
        /// Starts true so the first Start call initializes; volatile because the listener and pool
        /// workers read it while Start and Stop write it from other threads.
        /// </summary>
        private volatile bool shutDown = true;
        private TftpServerBindingParams parameters;
        /// <summary>
        /// Indexed by ErrorCode value, from entry 0 for Not_defined through entry 7 for
        /// No_such_user.
        /// </summary>
        private static string[] ErrorMessages = {
            "Undefined error.",
            "File not found.",
            "Access violation.",
            "Disk full or allocation exceeded.",
            "Illegal TFTP operation.",
            "Unknown transfer ID.",
            "File already exists.",
            "No such user."
        };

        /// <summary>
        /// Stores all clients that are currently in process
        /// </summary>
        private Dictionary<IPEndPoint /* clientEndpoint */, ClientContext /* worker thread */> clients;

        /// <summary>
        /// Guards clients, whose entries mark endpoints with a transfer in progress so that a
        /// repeated read request from the same endpoint is ignored; pool workers read and modify it
        /// concurrently.
        /// </summary>
        private readonly object clientsLock = new object();

        /// <summary>
        /// TFTP server constructor
        /// </summary>
        /// <param name="parameters"></param>
        public TftpServer(TftpServerBindingParams parameters)
        {
            // Only the reference is kept; Address, Port and RepositoryPath are read later by Init
            // and GetRepositoryPath.
            this.parameters = parameters;
        }

        /// <summary>
        /// Starting TFTP server
        /// </summary>
        public void Start()
        {
            log.LogDebug("TftpServer.Start()");
            try
            {
                // Runs only when stopped, so Start on a running server does nothing but log.
                // Listener reads udpServer, so Init must have bound a socket first; with udpServer
                // null the first receive throws, is logged, and the listener ends.
                if (shutDown)
                {
                    clients = new Dictionary<IPEndPoint, ClientContext>();
                    // Listener is async void: the new thread runs it only up to its first awaited
                    // receive, after which the loop continues on thread-pool threads.
                    listenerThread = new Thread(Listener);
                    // Cleared before the thread starts so the listener's while condition sees the
                    // server as running.
                    shutDown = false;
                    listenerThread.Start();
                }

                log.LogDebug("TftpServer.Start() succeeded");
            }
            catch (Exception e)
            {
                log.LogDebug("TftpServer.Start() Exception ", e);
                // Stop sets shutDown back to true, so a later Start can try again.
                Stop();
            }
        }

        /// <summary>
        /// Stopping TFTP server
        /// </summary>
        public void Stop()
        {
            log.LogDebug("TftpServer.Stop()");
            try
            {
                shutDown = true;
                // Disposing the socket makes the listener's pending receive throw, which ends its
                // loop.
                udpServer?.Dispose();
                udpServer = null;
                listenerThread = null;
                /*
                 * it's not important to shut down the client's threads,
                 * because they will finish "this.shutDown" gracefully
                 */
                clients = null;
                log.LogDebug("TftpServer.Stop() succeeded");
            }
            catch (Exception e)
            {
                log.LogDebug("TftpServer.Stop() Exception ", e);
            }
        }

        /// <summary>
        /// Asynchronous switch to IP address and infinity receiver
        /// </summary>
        /// <param name="target">Where we are going to sent manufacturing server url</param>
        public async void Init(IPAddress target)
        {
            try
            {
                // The literal "localhost" means pick a real interface address: the one
                // HttpServer.GetBestServerAddress returns for target, or else the first host
                // address that binds.
                if (parameters.Address.Equals("localhost"))
                {
                    IPAddress bestAddress = null;
                    // No lookup is made for a null or loopback target, and a failed lookup falls
                    // back to enumerating host addresses.
                    if (target != null && !target.Equals(IPAddress.Loopback))
                    {
                        try
                        {
                            log.LogDebug("TftpServer.Init() Requesting best server address for " + target);
                            bestAddress = HttpServer.HttpServer.GetBestServerAddress(target);
                            log.LogDebug("TftpServer.Init() Best server address for " + target + " is " +
                                         bestAddress);
                        }
                        catch (Exception)
                        {
                            bestAddress = null;
                        }
                    }

                    if (bestAddress != null)
                    {
                        // A loopback best address is rejected and nothing is bound in this call;
                        // if no socket exists yet, the udpServer check below throws and the catch
                        // sets shutDown.
                        if (!bestAddress.ToString().Equals("::1") && !bestAddress.ToString().Equals("127.0.0.1"))
                        {
                            var ipEndPoint = new IPEndPoint(bestAddress, parameters.Port);
                            BindSocket(ipEndPoint);
                        }
                    }
                    else
                    {
                        // Tries each address of the local host name in the order DNS returns them,
                        // skipping both loopback forms, and stops at the first successful bind;
                        // failed attempts are only logged.
                        var ipAddresses = await Dns.GetHostAddressesAsync(Dns.GetHostName());
                        foreach (var ipAddress in ipAddresses)
                        {
                            if (ipAddress == null || ipAddress.ToString().Equals("::1") ||
                                ipAddress.ToString().Equals("127.0.0.1"))
                                continue;
                            var ipEndPoint = new IPEndPoint(ipAddress, parameters.Port);
                            if (BindSocket(ipEndPoint))
                                break;
                        }
                    }

                    if (udpServer.Client.Connected)
                    {
                        log.LogDebug("TftpServer.Init() Cannot bound to any available IP Address of local machine.");
                        shutDown = true;
                    }

                    return;
                }

                // Any other address must be a literal IP, since IPAddress.Parse throws on host
                // names; the catch below then logs the error and sets shutDown.
                var endPoint = new IPEndPoint(IPAddress.Parse(parameters.Address), parameters.Port);
                BindSocket(endPoint);
            }
            catch (Exception e)
            {
                log.LogDebug("TftpServer.Init() Failed. Configuration is unspecified of wrong. " + e.Message);
                shutDown = true;
                return;
            }
        }

        /// <summary>
        /// Asynchronous UDP listener
        /// </summary>
        private async void Listener()
        {
            try
            {
                log.LogDebug("TftpServer.Listener()");
                try
                {
                    // The loop ends when Stop sets shutDown, or when a receive throws after the
                    // socket is disposed; that exception is caught below.
                    while (!shutDown)
                    {
                        var data = await udpServer.ReceiveAsync();
                        var clientEndpoint = data.RemoteEndPoint;
                        var dataFromClient = data.Buffer;
                        try
                        {
                            // Reads the big-endian opcode from the first two bytes, e.g. 0x00 0x01
                            // gives 1 = RRQ. Packets shorter than two bytes throw here and are
                            // only logged by the inner catch.
                            var operationCode = (OperationCode) (dataFromClient[1] + dataFromClient[0] * 256);
                            switch (operationCode)
                            {
                                case OperationCode.RRQ:
                                    // Each request gets a fresh context carrying the raw request
                                    // bytes; the worker parses them, so the listener can go
                                    // straight back to receiving.
                                    var clientContext = new ClientContext(clientEndpoint);
                                    clientContext.data = dataFromClient;
                                    ThreadPool.QueueUserWorkItem(ProcessReadRequest, clientContext);
                                    break;
                                case OperationCode.WRQ:
                                    log.LogDebug(
                                        "TftpServer.Listener() Write request is not supported. Sending " +
                                        ErrorCode.Illegal_TFTP_operation + " to " + clientEndpoint);
                                    dataFromClient = GetErrorPacket(ErrorCode.Illegal_TFTP_operation,
                                        "Write operation is not supported.");
                                    udpServer.SendAsync(dataFromClient, dataFromClient.Length, clientEndpoint);
                                    break;
                                // ACKs for real transfers arrive on each transfer's own socket, so
                                // an ACK on the main socket belongs to no transfer and is answered
                                // with error 0.
                                case OperationCode.ACK:
                                    log.LogDebug("TftpServer.Listener() Undefined Acknowledgment. Sending error to " +
                                                 clientEndpoint);
                                    dataFromClient = GetErrorPacket(ErrorCode.Not_defined);
                                    udpServer.SendAsync(dataFromClient, dataFromClient.Length, clientEndpoint);
                                    break;
                                // ERROR, DATA and unknown opcodes get no reply.
                                default:
                                    log.LogDebug("TftpServer.Listener() received opcode = " + operationCode +
                                                 " from " + clientEndpoint);
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            log.LogDebug("TftpServer.Listener() Inner exception", e);
                        }
                    }
                }
                catch (Exception e)
                {
                    log.LogDebug("TftpServer.Listener() Exception", e);
                }

                log.LogDebug("TftpServer.Listener() end");
            }
            catch (Exception e)
            {
                log.LogDebug("TftpServer.Listener() Exception. " + e);
            }
        }

        /// <summary>
        /// Running in a separated thread from thread pool
        /// </summary>
        /// <param name="obj">boxed ClientContext structure</param>
        private void ProcessReadRequest(object obj)
        {
            try
            {
                var clientContext = obj as ClientContext;
                log.LogDebug("TftpServer.ProcessReadRequest()");
                // Drops a request from an endpoint that is already being served, such as a
                // retransmitted RRQ, before any file work is done.
                lock (clientsLock)
                {
                    if (clients.ContainsKey(clientContext.clientEndpoint))
                    {
                        return;
                    }
                }

                // After the opcode a request holds filename, NUL, mode, NUL. Splitting on the NUL
                // character with empty entries removed yields [filename, mode], e.g.
                // "fw.bin\0octet\0" gives "fw.bin" and "octet". With fewer than two fields the
                // indexing below throws, and the outer catch logs it without replying.
                var requestedFile =
                    Encoding.ASCII.GetString(clientContext.data, 2, clientContext.data.Length - 2)
                        .Split(new char[1], StringSplitOptions.RemoveEmptyEntries);

                // Leading slashes, backslashes and dots are removed so the name is taken relative
                // to the repository, e.g. "/./fw.bin" becomes "fw.bin".
                var fileName = requestedFile[0].TrimStart('/', '\\', '.');
                var mode = requestedFile[1].ToLowerInvariant();

                log.LogDebug("TftpServer.ProcessReadRequest() Client " + clientContext.clientEndpoint + " is asking file \"" + fileName + "\" using " + mode);

                var repositoryPath = GetRepositoryPath();
                // Looks first for the file directly in the repository, then for a file of the same
                // name inside a folder of that name, e.g. repo/fw.bin and then repo/fw.bin/fw.bin.
                var fileInfo = new FileInfo(Path.Combine(repositoryPath, fileName));
                if (!fileInfo.Exists)
                {
                    fileInfo = new FileInfo(Path.Combine(repositoryPath, fileName, fileName));
                }

                // The found file must also resolve to a path under the repository directory; a
                // missing file or one outside it is answered as file not found.
                if (fileInfo.Exists && IsInsideRepository(repositoryPath, fileInfo.FullName))
                {
                    try
                    {
                        // Reads the whole file into memory, replacing the request bytes in data;
                        // GetNextDataPacket later slices it into blocks.
                        clientContext.data = File.ReadAllBytes(fileInfo.FullName);
                    }
                    catch (FileNotFoundException)
                    {
                        log.LogDebug("TftpServer.ProcessReadRequest() FileNotFoundException. Error sending file " + fileName + " (file does not exist) to client " + clientContext.clientEndpoint + " using " + mode);
                        var errorData = GetErrorPacket(ErrorCode.File_not_found);
                        udpServer.SendAsync(errorData, errorData.Length, clientContext.clientEndpoint);
                        return;
                    }
                    catch (Exception)
                    {
                        log.LogDebug("TftpServer.ProcessReadRequest() Exception. Error sending file " + fileName + " (cannot read file) to client " + clientContext.clientEndpoint + " using " + mode);
                        var errorData = GetErrorPacket(ErrorCode.Access_violation);
                        udpServer.SendAsync(errorData, errorData.Length, clientContext.clientEndpoint);
                        return;
                    }

                    // Checked again under the lock because another worker for the same endpoint
                    // may have registered while this one read the file; only the first to register
                    // transmits.
                    lock (clientsLock)
                    {
                        if (clients.ContainsKey(clientContext.clientEndpoint))
                        {
                            return;
                        }

                        clients[clientContext.clientEndpoint] = clientContext;
                    }
                    log.LogDebug("TftpServer.ProcessReadRequest() Start sending file " + fileName + " to client " + clientContext.clientEndpoint + " using " + mode);
                    // Runs the whole transfer on this pool thread; ProcessDataTransmission removes
                    // the client entry on each of its return paths.
                    ProcessDataTransmission(clientContext);
                    return;
                }
                else
                {
                    log.LogDebug("TftpServer.ProcessReadRequest() Error sending file " + fileName + " (file does not exist) to client " + clientContext.clientEndpoint + " using " + mode);
                    var errorData = GetErrorPacket(ErrorCode.File_not_found);
                    udpServer.SendAsync(errorData, errorData.Length, clientContext.clientEndpoint);
                }
            }
            catch (Exception e)
            {
                log.LogError("TftpServer.ProcessReadRequest() Exception ", e);
            }
        }

        /// <summary>
        /// Sends the data as numbered DATA blocks in lock-step: each block is resent until the
        /// client acknowledges that block number, and only then is the next one built. A separate
        /// UDP socket of the server's address family is used. Its first SendTo binds it to an
        /// ephemeral port, so the client's ACKs come back to this socket, not to the listener's.
        /// </summary>
        public void ProcessDataTransmission(ClientContext client)
        {
            EndPoint remoteEp = new IPEndPoint(client.clientEndpoint.Address, client.clientEndpoint.Port);
            var socket = new Socket(
                ((IPEndPoint) udpServer.Client.LocalEndPoint).Address.AddressFamily,
                SocketType.Dgram,
                ProtocolType.Udp);

            // Each receive waits up to five seconds; a timeout throws and costs one retry.
            socket.ReceiveTimeout = 5000; // 5 seconds
            byte[] ackBytes = new byte[512];
            int lastDataSendIndex = 0;
            // The condition uses <= so that a file whose length is a multiple of 512 gets a final
            // empty block. For 1024 bytes, the index after block 2 is 1024, which still passes, so
            // block 3 goes out with no data and marks the end. For 1000 bytes the index becomes
            // 1024 after block 2 and the loop ends; an empty file sends one empty block.
            while (lastDataSendIndex <= client.data.Length)
            {
                // Built once per block, advancing currentBlock, so retries resend the same bytes.
                byte[] ffBytes = client.GetNextDataPacket();
                // Attempts 0 to 4 send the block and the sixth pass gives up, so a block is sent
                // at most five times.
                for (int retry = 0; ; retry++)
                {
                    // Gives up with error 0 and frees the endpoint so that it can request again.
                    if (retry >= 5)
                    {
                        log.LogDebug("TftpServer.ProcessReadRequest() retry = " + retry + ". Send error to client " +
                                     client.clientEndpoint + " and stop processing it.");
                        ffBytes = GetErrorPacket(ErrorCode.Not_defined, "Timeout expired.");
                        socket.SendTo(ffBytes, SocketFlags.None, client.clientEndpoint);
                        RemoveClient(client.clientEndpoint);
                        return;
                    }

                    if (retry > 0)
                        log.LogDebug("TftpServer.SendNextDataToClient() sending block number " + client.currentBlock +
                                     " to " + client.clientEndpoint + " with retry = " + retry);
                    socket.SendTo(ffBytes, SocketFlags.None, client.clientEndpoint);
                    try
                    {
                        // remoteEp receives the sender's address. Runt packets, packets from
                        // another endpoint, non-ACK packets and ACKs for another block all fall
                        // through to a resend, which uses up a retry.
                        int recvLength = socket.ReceiveFrom(ackBytes, ref remoteEp);
                        if (recvLength < 4)
                            continue; //// Invalid ACK response
                        if (!remoteEp.Equals(client.clientEndpoint))
                            continue; // Not valid client endpoint
                        // Opcode and block number are big-endian, e.g. bytes 0x00 0x04 0x00 0x02
                        // acknowledge block 2.
                        OperationCode opcode = (OperationCode) (ackBytes[1] + ackBytes[0] * 256);
                        if (opcode == OperationCode.ERROR)
                        {
                            ErrorCode errorCode = (ErrorCode) (ackBytes[3] + ackBytes[2] * 256);
                            // The error text runs from offset 4 to the end of the received packet,
                            // including its terminating NUL if one is present.
                            string errorMessage = Encoding.ASCII.GetString(ackBytes, 4, recvLength - 4);
                            log.LogDebug("TftpServer.ProcessReadRequest() Client " + client.clientEndpoint +
                                         " returned error code " + (int) errorCode + " with message \"" +
                                         errorMessage + "\". Stop processing it.");
                            RemoveClient(client.clientEndpoint); // finish transmission if error code
                            return;
                        }

                        if (opcode != OperationCode.ACK)
                            continue;
                        int receivedBlock = ackBytes[3] + ackBytes[2] * 256;
                        if (client.currentBlock != receivedBlock)
                            continue;
                    }
                    catch (Exception)
                    {
                        /* timed out here */
                        continue;
                    }

                    /* go to next data packet */
                    break;
                }

                /* we shut down it */
                if (shutDown)
                {
                    // Shutdown is noticed only after a block is acknowledged, so a worker waiting
                    // on a silent client keeps retrying until its retries run out.
                    log.LogDebug("TftpServer.ProcessReadRequest() Sending error to client " + client.clientEndpoint +
                                 " and stop processing it because of server shutdown.");
                    ffBytes = GetErrorPacket(ErrorCode.Not_defined, "Server shutdown.");
                    socket.SendTo(ffBytes, SocketFlags.None, client.clientEndpoint);
                    RemoveClient(client.clientEndpoint);
                    return;
                }

                // currentBlock counts the blocks already sent, so this is the offset of the next
                // block, e.g. 512 after block 1.
                lastDataSendIndex = (client.currentBlock * 512);
            }

            log.LogDebug("TftpServer.ProcessReadRequest() Client " + client.clientEndpoint + " was successfully processeed.");
            RemoveClient(client.clientEndpoint);
        }

        /// <summary>
        /// Frees the endpoint under the same lock that ProcessReadRequest uses to register it.
        /// </summary>
        private void RemoveClient(IPEndPoint clientEndpoint)
        {
            lock (clientsLock)
            {
                clients.Remove(clientEndpoint);
            }
        }

        /// <summary>
        /// Builds an ERROR packet: opcode 5 and the code as big-endian bytes, then the ASCII
        /// message, then a NUL. A null or empty message takes the default text for the code, or
        /// entry 0 for codes past the table. Example: File_not_found with its 15-character default
        /// gives 2 + 2 + 15 + 1 = 20 bytes.
        /// </summary>
        private byte[] GetErrorPacket(ErrorCode errorCode, string message = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                if ((int) errorCode < ErrorMessages.Length)
                {
                    message = ErrorMessages[(int) errorCode];
                }
                else
                {
                    message = ErrorMessages[0];
                }
            }

            // Encoding.ASCII replaces any non-ASCII character in the message with '?'.
            byte[] UTF8Bytes = Encoding.ASCII.GetBytes(message);
            byte[] errorPacket = new byte[5 + UTF8Bytes.Length];
            errorPacket[0] = 0;
            errorPacket[1] = (int) OperationCode.ERROR;
            errorPacket[2] = (byte) ((int) errorCode >> 8);
            errorPacket[3] = (byte) ((int) errorCode & 0xFF);
            Array.Copy(UTF8Bytes, 0, errorPacket, 4, UTF8Bytes.Length);
            errorPacket[errorPacket.Length - 1] = 0x0;
            return errorPacket;
        }

        /// <summary>
        /// Creates the main socket on ipEndPoint, logs the available .bin files, and records the
        /// IPv4 mask of the interface owning that address. Returns true once every step finishes,
        /// even if no mask is found; any exception is logged and gives false.
        /// </summary>
        private bool BindSocket(IPEndPoint ipEndPoint)
        {
            bool result = false;

            log.LogDebug("TftpServer.BindSocket() Binding to " + ipEndPoint);
            try
            {
                udpServer = new UdpClient(ipEndPoint);
                log.LogDebug("TftpServer.BindSocket() Bound successfully.");
                var firmwares = GetAvailableFirmwares();
                if (firmwares != null)
                {
                    log.LogDebug(string.Format("TftpServer.BindSocket() Available {0} firmware(s):", firmwares.Length));
                    foreach (var fileInfo in firmwares)
                    {
                        log.LogDebug("TftpServer.BindSocket() " + fileInfo.Name);
                    }
                }
                else
                {
                    log.LogDebug("TftpServer.BindSocket() No firmwares available.");
                }

                log.LogDebug("TftpServer.BindSocket() Ready. Listening...");
                // Reset so a mask from an earlier binding is not reported for this address.
                ipSubNet = null;
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Loopback and tunnel interfaces are skipped; the search stops at the first
                    // unicast address equal to the bound address.
                    if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                        networkInterface.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    {
                        continue; // ignore not network source device
                    }

                    foreach (var uniCast in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (uniCast.Address != null && uniCast.Address.Equals(ipEndPoint.Address))
                        {
                            ipSubNet = uniCast.IPv4Mask;
                        }

                        if (ipSubNet != null)
                        {
                            break;
                        }
                    }

                    if (ipSubNet != null)
                    {
                        break;
                    }
                }

                result = true;
            }
            catch (Exception e)
            {
                log.LogDebug("TftpServer.BindSocket() Cannot bound to " + ipEndPoint + ". " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Normalizes both paths, appends a separator to the base so that a sibling such as
        /// firmware2 cannot match firmware, and compares case-sensitively by ordinal. E.g. base
        /// /srv/firmware/ accepts /srv/firmware/a.bin and rejects /srv/firmware2/a.bin.
        /// </summary>
        private static bool IsInsideRepository(string repositoryPath, string fullPath)
        {
            var basePath = Path.GetFullPath(repositoryPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(fullPath).StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns null when the repository directory is missing, and an empty array when it holds
        /// no .bin files.
        /// </summary>
        private FileInfo[] GetAvailableFirmwares()
        {
            FileInfo[] firmwares = null;
            var directoryInfo = new DirectoryInfo(GetRepositoryPath());
            if (directoryInfo.Exists)
            {
                firmwares = directoryInfo.GetFiles("*.bin");
            }

            return firmwares;
        }
        
        /// <summary>
        /// True while a main socket exists, i.e. after BindSocket created one and before Stop; it
        /// does not check whether the listener is running.
        /// </summary>
        public bool Ping()
        {
            return udpServer != null;
        }

        /// <summary>
        /// Get String representation of addresses
        /// </summary>
        /// <returns>serve url</returns>
        public string GetServerUrl()
        {
            if (udpServer == null)
            {
                return null;
            }

            // Strips an IPv6 scope suffix, e.g. fe80::1%12 becomes fe80::1; IPv4 text has no % and
            // passes unchanged.
            var serverUrlLong = IPAddress.Parse(((IPEndPoint) udpServer.Client.LocalEndPoint).Address.ToString())
                .ToString();
            if (serverUrlLong.Contains("%"))
            {
                serverUrlLong = serverUrlLong.Substring(0, serverUrlLong.LastIndexOf('%'));
            }

            return serverUrlLong;
        }

        public string GetServerSubnet()
        {
            if (udpServer == null)
            {
                return null;
            }

            if (ipSubNet == null)
                return null;
            var subNet = ipSubNet.ToString();
            // Same scope-suffix stripping as GetServerUrl.
            if (subNet.Contains("%"))
            {
                subNet = subNet.Substring(0, subNet.LastIndexOf('%'));
            }

            return subNet;
        }

        /// <summary>
        /// Retrieving repository path
        /// </summary>
        /// <returns>an absolute path for repository</returns>
        public string GetRepositoryPath()
        {
            // A configured path is returned as given; otherwise the firmware folder under the
            // current working directory is used.
            if (parameters.RepositoryPath != null)
            {
                return parameters.RepositoryPath;
            }

            return Path.Combine(Directory.GetCurrentDirectory(), "firmware");
        }

        /// <summary>
        /// Per-transfer state shared by ProcessReadRequest and ProcessDataTransmission.
        /// ProcessReadRequest fills data, first with the request bytes and then with the file.
        /// ProcessDataTransmission advances currentBlock through GetNextDataPacket.
        /// </summary>
        public class ClientContext // state of a working client
        {
            /// <summary>
            /// Binding to this client's endpoint
            /// </summary>
            internal IPEndPoint clientEndpoint;

            /// <summary>
            /// Current block which is processed
            /// </summary>
            internal int currentBlock;

            /// <summary>
            /// Cached content data
            /// </summary>
            internal byte[] data;

            public ClientContext(IPEndPoint clientEndpoint)
            {
                this.clientEndpoint = clientEndpoint;
            }

            /// <summary>
            /// Getting next data packet. First data block has number 1.
            /// </summary>
            /// <returns></returns>
            public byte[] GetNextDataPacket()
            {
                // currentBlock counts the blocks already built, so block n starts at offset
                // (n-1)*512. E.g. for 1000 bytes, block 1 holds bytes 0 to 511 and block 2 the
                // remaining 488; once the offset equals the length the block is empty, which ends
                // the transfer.
                int fileIndex = currentBlock * 512;
                int remainingLength = data.Length - fileIndex;
                int length = 512 < remainingLength ? 512 : remainingLength;
                currentBlock++;
                byte[] result = new byte[4 + length];
                result[0] = 0;
                result[1] = (int) OperationCode.DATA;
                // The block number is written big-endian in two bytes, so only its low 16 bits
                // reach the packet.
                result[2] = (byte) (currentBlock >> 8);
                result[3] = (byte) (currentBlock & 0xFF);
                Array.Copy(data, fileIndex, result, 4, length);
                return result;
            }
        }
    }
}
