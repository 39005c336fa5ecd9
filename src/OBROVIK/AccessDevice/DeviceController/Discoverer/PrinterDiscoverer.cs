/*
 * Finds devices on the network by sending UDP datagrams to unicast, broadcast or multicast targets
 * and collecting whoever answers before a timeout. DiscoverUnicastAsync and DiscoverAllAsync both
 * go through DiscoverAsync, which sends one SNMP v1 GetRequest and hands the same socket to
 * ReceiveAllAsync. ReceiveAllAsync loops over ReceiveAsync, which on timeout or error returns a
 * made-up reply from loopback port 8 that tells the loop to stop. DiscoverLocalDeviceAgents
 * follows the same send-then-collect pattern with a one-byte command on UDP 9072. The remaining
 * static helpers build candidate targets: IPv6 multicast groups with per-interface zone ids, and
 * IPv4 broadcast and network addresses taken from interfaces that are up and not loopback.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.Utility.Common.Log;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace OBROVIK.AccessDevice.DeviceController.Discoverer
{
    public class PrinterDiscoverer
    {
        /// <summary>
        /// Source port of the made-up endpoint that ReceiveAsync returns; ReceiveAllAsync treats
        /// any datagram from this port as the end-of-replies marker.
        /// </summary>
        private const int UnusedPort = 8;
        /// <summary>
        /// Destination port for the one-byte agent discovery command.
        /// </summary>
        private const int LdaDiscoveryUdpPort = 9072;

        private static readonly ILogger<PrinterDiscoverer> logger = Logger.Create<PrinterDiscoverer>();

        /// <summary>
        /// The well-known IPv6 all-nodes multicast groups at interface-local, link-local,
        /// site-local and organization-local scope.
        /// </summary>
        private static readonly string[] MulticastIPv6Addresses = { "ff01::1", "ff02::1", "ff05::1", "ff08::1" };

        public static readonly IPAddress SubnetMaskClassA = IPAddress.Parse("255.0.0.0");
        public static readonly IPAddress SubnetMaskClassB = IPAddress.Parse("255.255.0.0");
        public static readonly IPAddress SubnetMaskClassC = IPAddress.Parse("255.255.255.0");

        public static async Task<ISet<IPAddress>> DiscoverUnicastAsync(IPAddress address,
                                                                       int port,
                                                                       string readCommunity,
                                                                       int millisecondsTimeout,
                                                                       ISet<IPAddress> addressesToSkip)
        {
            // Unicast mode: the address is skipped if it is in addressesToSkip or is IPv6
            // multicast, and collection stops after the first datagram received.
            logger.LogInformation($"Discover Unicast {address}...");
            return await DiscoverAsync(address, port, readCommunity, millisecondsTimeout, true, addressesToSkip);
        }

        public static async Task<ISet<IPAddress>> DiscoverAllAsync(IPAddress address,
                                                                   int port,
                                                                   string readCommunity,
                                                                   int millisecondsTimeout)
        {
            // Sweep mode: there is no skip set, and replies are gathered until one wait for the
            // next datagram times out.
            logger.LogInformation($"Discover All {address}...");
            return await DiscoverAsync(address, port, readCommunity, millisecondsTimeout, false, null);
        }

        internal static async Task<ISet<IPAddress>> DiscoverAsync(IPAddress address,
                                                                  int port,
                                                                  string readCommunity,
                                                                  int millisecondsTimeout,
                                                                  bool isUnicast,
                                                                  ISet<IPAddress> addressesToSkip)
        {
            // && binds tighter than ||, so this reads as (address is in the skip set) or (unicast
            // mode and IPv6 multicast target); both cases return an empty set without sending
            // anything.
            if (addressesToSkip != null && addressesToSkip.Contains(address) ||
                isUnicast && address.IsIPv6Multicast)
            {
                return new HashSet<IPAddress>();
            }

            // Stays null if creating the socket, sending or receiving throws, so callers can get
            // null here instead of an empty set.
            ISet<IPAddress> addresses = null;

            try
            {
                // The socket uses the target's address family so both IPv4 and IPv6 targets work;
                // disposing it after collection ends any receive still pending.
                using (var client = new UdpClient(address.AddressFamily))
                {
                    var sender = new IPEndPoint(address, port);
                    client.EnableBroadcast = true;

                    // A single OID under the Printer MIB branch 1.3.6.1.2.1.43; only the error
                    // status of a reply is checked, never the returned value.
                    var variables = new List<Variable> { new Variable(new ObjectIdentifier(new uint[] { 1, 3, 6, 1, 2, 1, 43, 5, 1, 1, 3, 1 })) }; // Enough for discovery
                    // SNMP v1 GetRequest carrying the read community; replies are not matched
                    // against this request id.
                    var message = new GetRequestMessage(Messenger.NextRequestId, VersionCode.V1, new OctetString(readCommunity), variables);
                    var bytes = message.ToBytes();

                    // Replies come back to this socket's local port, so the same client must be
                    // used for receiving.
                    await client.SendAsync(bytes, bytes.Length, sender);

                    // waitAll is the inverse of isUnicast: a sweep keeps listening, unicast stops
                    // after one reply.
                    addresses = await ReceiveAllAsync(address, client, millisecondsTimeout, !isUnicast);
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"DiscoverAsync: {address}: {ex}");
            }

            return addresses;
        }

        /// <param name="millisecondsTimeout">A Sweep usually finishes within 500 ms. Specify more if something very slow is expected.</param>
        public static async Task<ISet<IPAddress>> DiscoverLocalDeviceAgents(IPAddress ipAddress, int millisecondsTimeout)
        {
            // Returns the distinct source addresses of every datagram received; reply contents are
            // never read. Each wait gets a fresh millisecondsTimeout, so the call lasts about one
            // timeout past the last reply. Unlike DiscoverAsync, errors are logged and then
            // rethrown.
            try
            {
                logger.LogDebug($"DiscoverLocalDeviceAgents {ipAddress} started");

                var agents = new HashSet<IPAddress>();

                using (var client = new UdpClient(ipAddress.AddressFamily))
                {
                    // The payload is one byte; what it means to the agents is not interpreted
                    // here.
                    var cmd = new byte[] { 1 };
                    var dest = new IPEndPoint(ipAddress, LdaDiscoveryUdpPort);
                    client.EnableBroadcast = true;

                    await client.SendAsync(cmd, cmd.Length, dest);

                    while (true)
                    {
                        // A new receive is started on each pass; when the wait times out, the
                        // pending receive is abandoned and ends when the client is disposed.
                        Task<UdpReceiveResult> receiveCommandResponseTask = client.ReceiveAsync();

                        // The timer restarts for every datagram: with a 500 ms timeout and replies
                        // at 100 ms and 450 ms, the loop ends at about 950 ms.
                        if (receiveCommandResponseTask == await Task.WhenAny(receiveCommandResponseTask, Task.Delay(millisecondsTimeout)))
                        {
                            var remote = receiveCommandResponseTask.Result.RemoteEndPoint.Address;
                            // The HashSet makes a device that answers more than once appear only
                            // once.
                            agents.Add(remote);

                            logger.LogDebug($"DiscoverLocalDeviceAgents found {remote}");
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                logger.LogDebug($"DiscoverLocalDeviceAgents returning {string.Join(",", agents)}");

                return agents;
            }
            catch (Exception ex)
            {
                logger.LogError($"DiscoverLocalDeviceAgents for {ipAddress}, exception " + ex);

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        /// <summary>
        /// Listens to the an UDP port - Client location - for broadcast response messages from devices   
        /// </summary>
        internal static async Task<ISet<IPAddress>> ReceiveAllAsync(IPAddress address,
                                                                    UdpClient udpClient,
                                                                    int millisecondsTimeout,
                                                                    bool waitAll)
        {
            // Holds distinct responders whose reply parsed with no SNMP error; an empty set, never
            // null, is returned when nothing qualifies.
            var ipAddresses = new HashSet<IPAddress>();

            // While unicast, we sent to 255.255.255.* so 255.255.255.* is a valid response and shouldn't be skipped.
            var targetAddress = address.ToString();

            while (true)
            {
                // ConfigureAwait(false) lets the loop continue on a thread-pool thread instead of
                // the caller's context.
                var result = await ReceiveAsync(address, udpClient, millisecondsTimeout).ConfigureAwait(false);
                // A reply from UnusedPort is the marker from ReceiveAsync for timeout or socket
                // error, and it ends the loop in both modes.
                if (result.RemoteEndPoint.Port != UnusedPort) // See ReceiveAsync for this weird dummy response.
                {
                    var remote = result.RemoteEndPoint.Address;

                    try
                    {
                        // If parsing throws, the catch below logs the problem and the datagram is
                        // not counted.
                        var state = SnmpData.Create(result);
                        // Only a NoError status counts as a found device; any other status is
                        // logged and dropped.
                        if (OperationStatus.NoError == state.OpStatus)
                        {
                            logger.LogInformation($"Discover {address} - Found {remote}");

                            // While collecting a sweep, a reply whose source equals the queried
                            // (broadcast) address is logged and left out of the result; in unicast
                            // mode the queried printer itself answers and is kept.
                            if (waitAll && targetAddress.Equals(remote.ToString()))
                            {
                                logger.LogDebug($"Discover {address}. Excluded {remote} broadcast address from target addresses.");
                            }
                            else
                            {
                                ipAddresses.Add(remote);
                            }
                        }
                        else
                        {
                            logger.LogError($"ReceiveAllAsync: {address}: {remote} returned a response with error: {state.OpStatus}");
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.LogError($"ReceiveAllAsync: {address}: Processing response from {remote}: {ex}");
                    }

                    // In unicast mode the loop stops after the first real datagram, even if it
                    // carried an error or failed to parse.
                    if (!waitAll)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // Logged as an error, but the empty set is still returned to the caller.
            if (ipAddresses.Count == 0)
            {
                logger.LogError($"ReceiveAllAsync: {address}: Result - Nothing found");
            }

            return ipAddresses;
        }

        internal static async Task<UdpReceiveResult> ReceiveAsync(IPAddress address,
                                                                  UdpClient udpClient,
                                                                  int millisecondsTimeout)
        {
            // Waits at most millisecondsTimeout for one datagram. On timeout or on any exception
            // it returns the made-up reply below instead of throwing, and a timed-out receive is
            // left pending on the socket.
            try
            {
                Task<UdpReceiveResult> receiveResponseTask = udpClient.ReceiveAsync();

                if (receiveResponseTask == await Task.WhenAny(receiveResponseTask, Task.Delay(millisecondsTimeout)))
                {
                    // The task has already finished here, so this await only unwraps its result.
                    return await receiveResponseTask;
                }
                else
                {
                    logger.LogDebug($"ReceiveAsync: {address} - Finished by timeout");
                }
            }
            catch (Exception ex)
            {
                logger.LogDebug($"ReceiveAsync: {address} - Finished with exception: {ex}");
            }

            // Here, fake response is allocated for requesters of a broadcast address.
            var dummyEndPoint = new IPEndPoint(IPAddress.Loopback, UnusedPort);
            // The one-byte buffer is never read, because callers check the source port before
            // anything else.
            return new UdpReceiveResult(new byte[1], dummyEndPoint);
        }

        public static IEnumerable<IPAddress> GetMulticastIPv6Addresses()
        {
            // Merges the four fixed groups with their zone-scoped forms; the set removes
            // duplicates, and scoped strings that fail to parse are skipped.
            var addresses = new HashSet<IPAddress>();

            foreach (var address in MulticastIPv6Addresses)
            {
                addresses.Add(IPAddress.Parse(address));
            }

            foreach (var address in GetScopedMulticastIPv6Addresses())
            {
                IPAddress ip;
                if (IPAddress.TryParse(address, out ip))
                {
                    addresses.Add(ip);
                }
            }

            return addresses;
        }

        public static IEnumerable<string> GetScopedMulticastIPv6Addresses()
        {
            var prefixedIPv6Addresses = new List<string>();

            // For each Ethernet-type interface, appends its IPv6 interface index as a zone id, for
            // example "ff02::1%4"; interfaces of other types, such as wireless, are left out.
            foreach (var item in NetworkInterface.GetAllNetworkInterfaces())
            {
                try
                {
                    if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        var index = item.GetIPProperties().GetIPv6Properties().Index;

                        foreach (var address in MulticastIPv6Addresses)
                        {
                            prefixedIPv6Addresses.Add($"{address}%{index}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception for one interface is logged and only that interface is skipped.
                    logger.LogError($"GetScopedMulticastIPv6Addresses() fails. Exception: {ex}");
                }
            }

            return prefixedIPv6Addresses;
        }

        /// <summary>
        /// Most of all, returns 255.255.255.255. 
        /// </summary>
        public static IEnumerable<IPAddress> BroadcastAddresses()
        {
            var broadcastAddresses = new HashSet<IPAddress>();

            foreach (UnicastIPAddressInformation unicastAddress in NetworkInterfaceInformations())
            {
                IPAddress mask = unicastAddress.IPv4Mask.ToString().Equals("255.255.255.255") ?
                    SubnetMaskClassC : unicastAddress.IPv4Mask; // On Win Emulator, mask seems to be 255.255.255.255

                IPAddress broadcastAddress = GetBroadcastAddress(unicastAddress.Address, mask);
                broadcastAddresses.Add(broadcastAddress);
            }

            return broadcastAddresses;
        }

        public static IEnumerable<IPAddress> NetworkAddresses()
        {
            var networkIPV4Addresses = new HashSet<IPAddress>();

            foreach (UnicastIPAddressInformation unicastAddress in NetworkInterfaceInformations())
            {
                networkIPV4Addresses.Add(GetNetworkAddress(unicastAddress.Address, unicastAddress.IPv4Mask));
            }

            return networkIPV4Addresses;
        }

        internal static IEnumerable<UnicastIPAddressInformation> NetworkInterfaceInformations()
        {
            // Keeps only IPv4 addresses that have a mask, on interfaces that are operationally up
            // and not loopback.
            var addresses = new HashSet<UnicastIPAddressInformation>();

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (NetworkInterfaceType.Loopback != nic.NetworkInterfaceType && OperationalStatus.Up == nic.OperationalStatus)
                {
                    foreach (UnicastIPAddressInformation unicastAddress in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (AddressFamily.InterNetwork == unicastAddress.Address.AddressFamily)
                        {
                            if (unicastAddress.IPv4Mask != null)
                            {
                                addresses.Add(unicastAddress);
                            }
                        }
                    }
                }
            }

            return addresses;
        }

        public static IPAddress GetBroadcastAddress(IPAddress address, IPAddress mask)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }
            if (mask == null)
            {
                throw new ArgumentNullException("mask");
            }

            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = mask.GetAddressBytes();
            byte[] broadcastAddress = new byte[ipAdressBytes.Length];

            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }

            return new IPAddress(broadcastAddress);
        }

        public static IPAddress GetNetworkAddress(IPAddress address, IPAddress mask)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }
            if (mask == null)
            {
                throw new ArgumentNullException("mask");
            }

            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = mask.GetAddressBytes();
            byte[] broadcastAddress = new byte[ipAdressBytes.Length];

            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & subnetMaskBytes[i]);
            }

            return new IPAddress(broadcastAddress);
        }
    }
}
