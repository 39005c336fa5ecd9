namespace CALBETIA.Service.Main.Services.LocalPrintersFinder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Returns at least one address: when no TCP/IP port is found, the loopback address stands in.
    /// </summary>
    public class LocalPritnerIpFinder
    {
        public List<string> Find()
        {
            var result = new List<String>();

            var ipLocationFinder = new TcpIpLocationPrinterFinder();
            ipLocationFinder.Find(result);

            if (!result.Any())
            {
                // Keeps callers from getting an empty list when the machine has no TCP/IP printer
                // ports.
                result.Add("127.0.0.1");
            }

            return result;
        }
    }
}
