/*
 * Lists installed printers from the registry and resolves each one's port host to an IP address.
 * Search walks the printer subkeys and reads Name and Port. It then opens that port's Standard
 * TCP/IP key and passes its HostName to ExtractIpAddress, which resolves it through DNS. A printer
 * is skipped if a value is missing, its port has no TCP/IP key, or its host doesn't resolve. An
 * error on one printer is logged, and the loop carries on.
 */
namespace CALBETIA.Service.Main.Services.LocalPrintersFinder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using CALBETIA.Service.Main.Models;
    using Microsoft.Extensions.Logging;
    using Microsoft.Win32;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.Ioc;

    public sealed class PrinterRegistryFinder
    {
        /// <summary>
        /// The two key paths are relative to HKEY_LOCAL_MACHINE because both are opened from
        /// Registry.LocalMachine.
        /// </summary>
        private readonly string Printers = @"Software\Microsoft\Windows NT\CurrentVersion\Print\Printers";
        private readonly string PrinterName = "Name";
        private readonly string PortName = "Port";
        private readonly string TcpPrinterPorts = @"System\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\";
        private readonly string HostName = "HostName";
        /// <summary>
        /// The logger is resolved from the IoC container when the instance is built. The container
        /// must already have a registration at that point.
        /// </summary>
        private readonly ILogger<PrinterRegistryFinder> _logger = IoC.Instance().Get<ILogger<PrinterRegistryFinder>>();

        /// <summary>
        /// Returns null for null or empty input and on any lookup failure. Otherwise it returns the
        /// first address that DNS gives back.
        /// </summary>
        private string ExtractIpAddress(string hostNameOrAddress)
        {
            string ipAddress = null;

            if (string.IsNullOrEmpty(hostNameOrAddress))
            {
                return ipAddress;
            }

            try
            {
                // Result blocks the calling thread until the lookup finishes. A failure arrives
                // wrapped in an AggregateException, which the catch logs.
                IPAddress[] ips = Dns.GetHostAddressesAsync(hostNameOrAddress).Result;
                if (ips != null && ips.Length != 0)
                {
                    ipAddress = ips.FirstOrDefault()?.ToString(); ;
                }
            }
            catch (Exception e)
            {
                _logger.LogError($"ExtractIpAddress({hostNameOrAddress}) has failed. Exception: {e}");
            }

            return ipAddress;
        }

        /// <summary>
        /// Returns null when the printers key is absent. If the key exists but no printer
        /// qualifies, it returns an empty list, so callers must handle both cases.
        /// </summary>
        public List<LocalPrinter> Search()
        {
            _logger.LogDebug("Search() started");

            var result = new List<LocalPrinter>();

            using (var printers = Registry.LocalMachine.OpenSubKey(Printers))
            {
                if (printers == null)
                {
                    return null;
                }

                foreach (var printerSubKey in printers.GetSubKeyNames())
                {
                    // The try sits inside the loop, so one unreadable entry is logged without
                    // stopping the remaining printers.
                    try
                    {
                        using (var printerPortKey = printers.OpenSubKey(printerSubKey))
                        {
                            if (printerPortKey == null)
                            {
                                continue;
                            }

                            var printerName =
                                (string)printerPortKey.GetValue(PrinterName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                            var portName =
                                (string)printerPortKey.GetValue(PortName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);

                            if (string.IsNullOrEmpty(printerName) || string.IsNullOrEmpty(portName))
                            {
                                continue;
                            }

                            var portWithNameLocation = $@"{TcpPrinterPorts}\{portName}";

                            using (var portWithNameKey = Registry.LocalMachine.OpenSubKey(portWithNameLocation))
                            {
                                // A port that is not a Standard TCP/IP port has no key here, so
                                // the printer is left out.
                                if (portWithNameKey == null)
                                {
                                    continue;
                                }

                                var hostName =
                                    (string)portWithNameKey.GetValue(HostName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);

                                //Hostname in registry can be IP or printer name depending on
                                //the hostname setting found in Printer port configuration
                                var ipAddress = ExtractIpAddress(hostName);

                                // Printers whose host does not resolve are dropped rather than
                                // added with an empty address.
                                if (!string.IsNullOrEmpty(ipAddress))
                                {
                                    // HostName receives the resolved address, not the raw registry
                                    // value.
                                    var printer = new LocalPrinter
                                    {
                                        Name = printerName,
                                        PortName = portName,
                                        HostName = ipAddress
                                    };


                                    result.Add(printer);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.LogError($"Search() has failed. Exception {e}");
                    }
                }
            }

            _logger.LogDebug($"Search() returned {JsonHelpers.Serialize(result)}");

            return result;
        }
    }
}
