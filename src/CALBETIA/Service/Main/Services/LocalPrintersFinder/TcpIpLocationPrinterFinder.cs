/*
 * Points the base finder at the Standard TCP/IP port keys and reads each port's HostName value. It
 * keeps the default ExtractIpFrom, so host names come back exactly as stored, with no DNS
 * resolution.
 */
namespace CALBETIA.Service.Main.Services.LocalPrintersFinder
{
    public class TcpIpLocationPrinterFinder : BaseLocalPrinterIpFinder
    {
        protected override string BaseRegisterKey
        {
            get { return _baseRegisterKey; }
        }

        protected override string IpLocationKey
        {
            get { return _ipLocationKey; }
        }

        private static string _baseRegisterKey =
            @"System\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\";

        private static string _ipLocationKey = "HostName";
    }
}
