/*
 * Holds the host name, addresses, port, path and master file name for a SOAP firmware update, and
 * renders them as one log line. Instances come from Create, which starts from empty strings and a
 * zero port. It then sets the IPv4 address, port, path and file name, leaving HostName and
 * Ipv6Address empty.
 */
using System.Text;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapFirmwareUpdateParams
    {
        public string HostName { get; set; }
        public string Ipv4Address { get; set; }
        public string Ipv6Address { get; set; }
        public int PortNumber { get; set; }
        public string Path { get; set; }
        public string MasterFileName { get; set; }

        /// <summary>
        /// Through the constructor chain every string starts empty and the port starts at zero, so
        /// the properties Create does not set are empty rather than null.
        /// </summary>
        private SoapFirmwareUpdateParams() : this(string.Empty, 0, string.Empty, string.Empty)
        {
        }

        private SoapFirmwareUpdateParams(string hostName, int portNumber, string path, string masterFileName)
            : this(string.Empty, string.Empty, string.Empty, 0, string.Empty, string.Empty)
        {
        }

        private SoapFirmwareUpdateParams(string hostName, string ipv4, string ipv6, int portNumber, string path, string masterFileName)
        {
            HostName = hostName;
            Ipv4Address = ipv4;
            Ipv6Address = ipv6;
            PortNumber = portNumber;
            Path = path;
            MasterFileName = masterFileName;
        }


        public static SoapFirmwareUpdateParams Create(string ipv4, int portNumber, string path, string masterFileName)
        {
            return new SoapFirmwareUpdateParams
            {
                Ipv4Address = ipv4,
                PortNumber = portNumber,
                Path = path,
                MasterFileName = masterFileName
            };
        }

        /// <summary>
        /// A null property prints as the word null, because the public setters can clear values
        /// after creation; for example, port 8080 gives " PortNumber: 8080;".
        /// </summary>
        public override string ToString()
        {
            var retStringBuilder = new StringBuilder();
            retStringBuilder.AppendFormat(" HostName: {0};", HostName ?? ("null"));
            retStringBuilder.AppendFormat(" Ipv4Address: {0};", Ipv4Address ?? ("null"));
            retStringBuilder.AppendFormat(" Ipv6Address: {0};", Ipv6Address ?? ("null"));
            retStringBuilder.AppendFormat(" PortNumber: {0};", PortNumber);
            retStringBuilder.AppendFormat(" Path: {0};", Path ?? ("null"));
            retStringBuilder.AppendFormat(" MasterFileName: {0};", MasterFileName ?? ("null"));
            return retStringBuilder.ToString();
        }
    }
}
