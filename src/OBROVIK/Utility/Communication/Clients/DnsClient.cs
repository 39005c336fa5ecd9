/*
 * Resolves host names and IP addresses through one shared, caching DNS lookup client built once in
 * the static constructor. Both lookups log any exception with the address or host that failed,
 * then rethrow it so callers still see the original error.
 */
namespace OBROVIK.Utility.Communication.Clients
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using global::DnsClient;
    using global::DnsClient.Protocol;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Ioc.Log;

    public static class DnsClient
    {
        private static ILogger _logger;
        private static readonly LookupClient _lookupClient;

        static DnsClient()
        {
            _logger = Logger.LoggerFactory.CreateLogger(nameof(DnsClient));

            // Cached answers are kept for at least 60 seconds and at most 60 minutes, whatever TTL
            // the records carry.
            var options = new LookupClientOptions
            {
                UseCache = true,
                MinimumCacheTimeout = TimeSpan.FromSeconds(60),
                MaximumCacheTimeout = TimeSpan.FromMinutes(60),
            };

            _lookupClient = new LookupClient(options);
        }

        public static async Task<string> GetHostNameAsync(IPAddress address)
        {
            try
            {
                return await _lookupClient.GetHostNameAsync(address);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, $"{nameof(GetHostNameAsync)}: Exception occured for IP: {address}");
                throw;
            }
        }

        /// <summary>
        /// Prefers IPv4. The AAAA query runs only when the A answer has no address record, and the
        /// method returns null when neither query yields one.
        /// </summary>
        public static async Task<IPAddress?> GetIpAddressAsync(string hostName)
        {
            try
            {
                var response = await _lookupClient.QueryAsync(hostName, QueryType.A);
                // When the name has several A records, only the first is used.
                AddressRecord? record = response.Answers.ARecords().FirstOrDefault();

                if (record?.Address is null)
                {
                    response = await _lookupClient.QueryAsync(hostName, QueryType.AAAA);
                    record = response.Answers.AaaaRecords().FirstOrDefault();
                }

                return record?.Address;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, $"{nameof(GetIpAddressAsync)}: Exception occured for host: {hostName}");
                throw;
            }
        }
    }
}
