/*
 * Holds an IP address and a UDP port, and turns them into text or into an IPEndPoint for socket
 * calls.
 */
using System.Net;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Dns
{
    /// <summary>
    /// A host address and a UDP port. Port 0 means no port was given.
    /// </summary>
    public class UdpAddress
    {
        private readonly IPAddress _address;

        public UdpAddress(IPAddress address, int port)
        {
            _address = address;
            Port = port;
        }

        /// <summary>
        /// IPAddress.Parse throws on text that is not an IPv4 or IPv6 address, so a bad string
        /// fails when the object is built rather than when it is used.
        /// </summary>
        public UdpAddress(string address, int port)
            : this(IPAddress.Parse(address), port)
        {
        }

        public int Port { get; private set; }

        public string GetInetAddress()
        {
            return _address == null ? null : _address.ToString();
        }

        public IPEndPoint ToEndPoint()
        {
            return new IPEndPoint(_address, Port);
        }

        public override string ToString()
        {
            // Example: address A with port 161 gives "A/161"; a null address gives "/161".
            return GetInetAddress() + "/" + Port;
        }
    }
}
