/*
 * Finds SNMPv3 agents by sending one unauthenticated v3 Get request to an address, usually a
 * broadcast address, and treating every Report reply as a candidate device. Each candidate is then
 * asked for prtGeneralReset.1 with the configured user and security settings, and its address is
 * kept only when that Get succeeds. DiscoverAllAsync builds the discovery message, sends it and
 * hands the same UdpClient to ReceiveAllAsync. ReceiveAllAsync reads datagrams through
 * ReceiveAsync until a timeout or failure is signalled, and it queries each responder through
 * GetAsync, one at a time. A null result means the send or the socket failed; an empty set means
 * nobody qualified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.Utility.Common.Log;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;

namespace OBROVIK.AccessDevice.DeviceController.Discoverer
{
    /// <summary>
    /// All members are static and share only the logger, the parse registry and the security
    /// parameters used for discovery, so calls from several threads do not share per-call state.
    /// </summary>
    public class PrinterDiscovererSNMPv3
    {
        /// <summary>
        /// ReceiveAsync returns a made-up loopback result from this port when no datagram arrives
        /// in time or the receive throws; ReceiveAllAsync stops reading when it sees this port.
        /// </summary>
        private const int UnusedPort = 8;

        private static readonly ILogger<PrinterDiscovererSNMPv3> logger = Logger.Create<PrinterDiscovererSNMPv3>();
        /// <summary>
        /// Report replies to the discovery request are parsed with no users registered, because no
        /// credentials have been agreed with the agent at that point.
        /// </summary>
        private static readonly UserRegistry EmptyUserRegistry = new UserRegistry();
        /// <summary>
        /// The engine ID, user name and the authentication and privacy fields are empty, and boots
        /// and time are zero, so an agent cannot process the request and answers with a Report
        /// instead.
        /// </summary>
        private static readonly SecurityParameters DefaultSecurityParameters = new SecurityParameters(OctetString.Empty, Integer32.Zero, Integer32.Zero, OctetString.Empty, OctetString.Empty, OctetString.Empty);

        // Public Methods

        public static async Task<ISet<IPAddress>> DiscoverAllAsync(IPAddress address, SnmpParams snmpParams)
        {
            PrinterDiscovererSNMPv3.logger.LogInformation(string.Format("Discover All {0}...", address));
            // The message ID is kept inside broadcastRequest, and ReceiveAllAsync checks each
            // Report against it to make sure the Report answers this discovery.
            int messageId = Messenger.NextMessageId;
            int requestId = Messenger.NextRequestId;
            // The Reportable flag asks the agent to send a Report back, and DefaultPair means the
            // message is neither authenticated nor encrypted; the variable list is empty because
            // only the Report is wanted.
            ISnmpMessage broadcastRequest = new GetRequestMessage(VersionCode.V3, new Header(new Integer32(messageId), new Integer32(Messenger.MaxMessageSize), Levels.Reportable), PrinterDiscovererSNMPv3.DefaultSecurityParameters, new Scope(OctetString.Empty, OctetString.Empty, new GetRequestPdu(requestId, new List<Variable>())), DefaultPrivacyProvider.DefaultPair, null);
            // Stays null if building the socket, sending or receiving throws, which lets callers
            // tell a failure apart from an empty set.
            ISet<IPAddress> result = null;
            try
            {
                // The socket is bound implicitly by the first send, and replies come back to that
                // same local port, so the socket has to stay open until ReceiveAllAsync returns.
                using (UdpClient udpClient = new UdpClient(address.AddressFamily))
                {
                    IPEndPoint endPoint = new IPEndPoint(address, snmpParams.Port);
                    // Without this the send to a broadcast address is refused by the socket.
                    udpClient.EnableBroadcast = true;
                    byte[] data = broadcastRequest.ToBytes();
                    await udpClient.SendAsync(data, data.Length, endPoint);
                    result = await PrinterDiscovererSNMPv3.ReceiveAllAsync(address, snmpParams, broadcastRequest, udpClient);
                }
            }
            catch (Exception ex)
            {
                PrinterDiscovererSNMPv3.logger.LogError(string.Format("DiscoverAllAsync: {0}: {1}", address, ex));
            }
            return result;
        }

        // Internal Methods

        internal static async Task<ISet<IPAddress>> ReceiveAllAsync(IPAddress address, SnmpParams snmpParams, ISnmpMessage broadcastRequest, UdpClient udpClient)
        {
            HashSet<IPAddress> hashSet = new HashSet<IPAddress>(); // Null or Empty - NOT found.
            string localIpAddress = address.ToString();
            // The loop ends when the timeout sentinel arrives or when a Report carries the wrong
            // message ID; any other problem with a single datagram is logged and reading goes on.
            while (true)
            {
                UdpReceiveResult result = await PrinterDiscovererSNMPv3.ReceiveAsync(address, udpClient, snmpParams.Timeout).ConfigureAwait(false);
                if (result.RemoteEndPoint.Port == UnusedPort)
                    break;
                IPAddress broadcastAddress = result.RemoteEndPoint.Address;
                try
                {
                    // Only the first message parsed from the datagram is checked, and replies that
                    // are not a Report are silently ignored.
                    ISnmpMessage reportResponse = MessageFactory.ParseMessages(result.Buffer, PrinterDiscovererSNMPv3.EmptyUserRegistry)[0];
                    // Report (168)
                    if (reportResponse.TypeCode() == SnmpType.ReportPdu)
                    {
                        int requestId = broadcastRequest.MessageId();
                        int responseId = reportResponse.MessageId();
                        // A mismatch ends the whole receive loop and not only this datagram, so
                        // replies still queued after it are not read.
                        if (responseId != requestId)
                        {
                            PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: Report - Invalid responseId({1}) != requestId({2})", address, responseId, requestId));
                            break;
                        }
                        // The Report is passed into the follow-up request so that the library can
                        // take the agent's engine ID, boots and time from it.
                        ReportMessage reportMessage = (ReportMessage)reportResponse;
                        // 1.3.6.1.2.1.43.5.1.1.3.1 - prtGeneralReset.1
                        IList<Variable> variables = new List<Variable>
                        {
                            new Variable(new ObjectIdentifier(new uint[]
                            {
                                1u,
                                3u,
                                6u,
                                1u,
                                2u,
                                1u,
                                43u,
                                5u,
                                1u,
                                1u,
                                3u,
                                1u
                            }))
                        };
                        // Make SNMPv3 Get request with the configured SNMPv3 parameters
                        IAuthenticationProvider authenticationProvider = null;
                        IPrivacyProvider privacyProvider = null;
                        // noAuthNoPriv uses no authentication or privacy. The two auth levels pick
                        // MD5 or SHA1 from Hash and fall back to no authentication for any other
                        // value. Only authPriv adds DES or AES, and it derives the privacy key
                        // from the same Password. Any other level leaves privacyProvider null.
                        if (snmpParams.Level == global::OBROVIK.Utility.DomainModel.DeviceController.Enum.SecLevel.noAuthNoPriv)
                        {
                            authenticationProvider = DefaultAuthenticationProvider.Instance;
                            privacyProvider = new DefaultPrivacyProvider(authenticationProvider);
                        }
                        else if (snmpParams.Level == global::OBROVIK.Utility.DomainModel.DeviceController.Enum.SecLevel.authNoPriv ||
                            snmpParams.Level == global::OBROVIK.Utility.DomainModel.DeviceController.Enum.SecLevel.authPriv)
                        {
                            switch (snmpParams.Hash)
                            {
                                case global::OBROVIK.Utility.DomainModel.DeviceController.Enum.AuthProtocol.md5:
                                    authenticationProvider = new MD5AuthenticationProvider(new OctetString(snmpParams.Password));
                                    break;
                                case global::OBROVIK.Utility.DomainModel.DeviceController.Enum.AuthProtocol.sha1:
                                    authenticationProvider = new SHA1AuthenticationProvider(new OctetString(snmpParams.Password));
                                    break;
                                default:
                                    authenticationProvider = DefaultAuthenticationProvider.Instance;
                                    break;
                            }
                            if (snmpParams.Level == global::OBROVIK.Utility.DomainModel.DeviceController.Enum.SecLevel.authNoPriv)
                            {
                                privacyProvider = new DefaultPrivacyProvider(authenticationProvider);
                            }
                            else if (snmpParams.Level == global::OBROVIK.Utility.DomainModel.DeviceController.Enum.SecLevel.authPriv)
                            {
                                switch (snmpParams.Encryption)
                                {
                                    case global::OBROVIK.Utility.DomainModel.DeviceController.Enum.PrivProtocol.des:
                                        privacyProvider = new DESPrivacyProvider(new OctetString(snmpParams.Password), authenticationProvider);
                                        break;
                                    case global::OBROVIK.Utility.DomainModel.DeviceController.Enum.PrivProtocol.aes:
                                        privacyProvider = new AESPrivacyProvider(new OctetString(snmpParams.Password), authenticationProvider);
                                        break;
                                    default:
                                        privacyProvider = new DefaultPrivacyProvider(authenticationProvider);
                                        break;
                                }
                            }
                        }
                        ISnmpMessage deviceResponse = null;
                        // This request gets fresh message and request IDs, and the response check
                        // below compares against them rather than the discovery IDs.
                        ISnmpMessage request = new GetRequestMessage(VersionCode.V3, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(snmpParams.User), variables, privacyProvider, Messenger.MaxMessageSize, reportMessage);
                        try
                        {
                            // Each responder is queried synchronously inside the loop, with a
                            // retry count of 1, which means exactly one attempt bounded by the
                            // same Timeout. Many responders therefore add up to several timeouts
                            // in total.
                            deviceResponse = PrinterDiscovererSNMPv3.GetAsync(request, broadcastAddress, snmpParams.Port, snmpParams.Timeout, 1).ConfigureAwait(false).GetAwaiter().GetResult();
                        }
                        catch (Exception ex)
                        {
                            PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: GetAsync(General Reset) from {1}: {2}", address, broadcastAddress, ex));
                        }
                        // Null here means GetAsync threw, and that exception has already been
                        // logged above.
                        if (deviceResponse != null)
                        {
                            var deviceResponseCode = deviceResponse.TypeCode();
                            // Get-Response (162)
                            if (deviceResponseCode == SnmpType.ResponsePdu)
                            {
                                int requestId2 = request.MessageId();
                                int responseId2 = deviceResponse.MessageId();
                                if (responseId2 == requestId2)
                                {
                                    // An error status of zero means the agent returned the value
                                    // with no error.
                                    int errorStatus = deviceResponse.Pdu().ErrorStatus.ToInt32();
                                    if (errorStatus == 0)
                                    {
                                        // Successful
                                        StringBuilder sb = new StringBuilder();
                                        IList<Variable> vbList = deviceResponse.Pdu().Variables;
                                        // The values are joined for the log only; for example, two
                                        // bindings whose data are 3 and null give "3, n/a".
                                        for (int i = 0; i < vbList.Count; i++)
                                        {
                                            if (i != 0)
                                            {
                                                sb.Append(", ");
                                            }
                                            ISnmpData snmpData = vbList[i].Data;
                                            if (snmpData != null)
                                            {
                                                sb.Append(snmpData.ToString());
                                            }
                                            else
                                            {
                                                sb.Append("n/a");
                                            }
                                        }
                                        PrinterDiscovererSNMPv3.logger.LogInformation(string.Format("Discover {0} - Found {1} (General Reset: {2})", address, broadcastAddress, sb.ToString()));
                                        // When the responder is the probed address itself, for
                                        // example when a single host was probed rather than a
                                        // broadcast address, it is logged but not added to the
                                        // result, and reading goes on with the next datagram.
                                        if (localIpAddress.Equals(broadcastAddress.ToString()))
                                        {
                                            PrinterDiscovererSNMPv3.logger.LogDebug(string.Format("Discover {0}. Excluded {1} broadcast address from target addresses.", address, broadcastAddress));
                                            continue;
                                        }
                                        // The HashSet collapses repeated replies from the same
                                        // host into one entry.
                                        hashSet.Add(broadcastAddress);
                                    }
                                    else
                                    {
                                        PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: General Reset {1} - Error status: {2}", address, broadcastAddress, errorStatus));
                                    }
                                }
                                else
                                {
                                    PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: General Reset {1} - Invalid responseId({2}) != requestId({3})", new object[]
                                    {
                                        address,
                                        broadcastAddress,
                                        responseId2,
                                        requestId2
                                    }));
                                }
                            }
                            else
                            {
                                PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: General Reset {1} - Response Type Code: {2}", address, broadcastAddress, deviceResponseCode));
                            }
                        } // deviceResponse
                        else
                        {
                            PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: General Reset {1} - Device is not responding", address, broadcastAddress));
                        }
                    }
                }
                catch (Exception ex2)
                {
                    PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: Processing General Reset from {1}: {2}", address, broadcastAddress, ex2));
                }
            }
            // Finding nothing is logged as an error, but the empty set is still returned rather
            // than null.
            if (hashSet.Count == 0)
            {
                PrinterDiscovererSNMPv3.logger.LogError(string.Format("ReceiveAllAsync: {0}: Result - Nothing found", address));
            }
            return hashSet;
        }
        /// <summary>
        /// Waits for one datagram for at most millisecondsTimeout. The receive is raced against a
        /// delay, and on timeout the receive task is left pending instead of being awaited.
        /// </summary>
        internal static async Task<UdpReceiveResult> ReceiveAsync(IPAddress address, UdpClient udpClient, int millisecondsTimeout)
        {
            UdpReceiveResult result;
            try
            {
                Task<UdpReceiveResult> receiveTask = udpClient.ReceiveAsync();
                if (await Task.WhenAny(new Task[]
                {
                    receiveTask,
                    Task.Delay(millisecondsTimeout)
                }) == receiveTask)
                {
                    // Awaiting the finished task surfaces any receive exception, which the catch
                    // below turns into the sentinel.
                    result = await receiveTask;
                    return result;
                }
                PrinterDiscovererSNMPv3.logger.LogDebug(string.Format("ReceiveAsync: {0} - Finished by timeout", address));
            }
            catch (Exception ex)
            {
                PrinterDiscovererSNMPv3.logger.LogDebug(string.Format("ReceiveAsync: {0} - Finished with exception: {1}", address, ex));
            }
            // Timeouts and exceptions both end here, so the caller sees the same sentinel for both
            // and cannot tell them apart.
            result = new UdpReceiveResult(new byte[1], new IPEndPoint(IPAddress.Loopback, UnusedPort));
            return result;
        }
        /// <summary>
        /// Sends request to address:port and waits for its response. retry is the total number of
        /// attempts, and every attempt gets its own cancellation timeout. The do-while always runs
        /// at least once: with retry 1 it makes one attempt, then --retry reaches 0 and the loop
        /// exits, and retry 0 or below also gives a single attempt.
        /// </summary>
        internal static async Task<ISnmpMessage> GetAsync(ISnmpMessage request, IPAddress address, int port, int millisecondsTimeout, int retry)
        {
            ISnmpMessage result;
            IPEndPoint ep = new IPEndPoint(address, port);
            do
            {
                try
                {
                    // The token cancels the wait after millisecondsTimeout; for example, 2000
                    // cancels the attempt after two seconds.
                    CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromMilliseconds((double)millisecondsTimeout));
                    result = await request.GetResponseAsync(ep, cts).ConfigureAwait(false);
                    return result;
                }
                catch (Lextm.SharpSnmpLib.Messaging.TimeoutException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (OperationCanceledException)
                {
                }
                catch (SocketException ex)
                {
                    // Only aborted and timed-out socket errors count as retryable; any other
                    // socket error is thrown straight to the caller and ends the retries.
                    if (ex.SocketErrorCode != SocketError.OperationAborted && ex.SocketErrorCode != SocketError.TimedOut)
                    {
                        throw;
                    }
                }
            }
            while (--retry > 0);
            // After the last failed attempt a SocketException is thrown, so callers see the same
            // exception type for every exhausted timeout.
            throw new SocketException(10060);
        }
    }
}
