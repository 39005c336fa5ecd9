/*
 * Checks strings with IPAddress.TryParse, one at a time or across a list.
 */
using System.Collections.Generic;
using System.Net;

namespace OBROVIK.Utility.DomainModel.TaskManager.Util
{
    public class IPValidator
    {
        public static bool IsValidIp(string Ip)
        {
            IPAddress ip;
            return IPAddress.TryParse(Ip, out ip);
        }

        /// <summary>
        /// Stops at the first invalid entry. An empty list returns true, and a null list throws
        /// when enumerated.
        /// </summary>
        public static bool IsValidIps(List<string> Ips) 
        {
            foreach (var ip in Ips)
            {
                if (!IsValidIp(ip))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
