/*
 * Supplies clustering route segments and builds either a service URL from a base address or a
 * direct URL to one instance from its protocol, IP and port.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class ClusteringRoutes
    {
        public const string MainRoute = "clustering";

        public const string InstanceList = "instances";
        public const string StopInstances = "stop-instances";
        public const string RestartInstances = "restart-instances";
        public const string DownloadLogs = "download-logs";
        public const string DownloadLogsCurrentInstance = "download-logs-instance";



        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{MainRoute}";
        }

        public static string GetInstanceDownloadUrl(string protocol, string ip, string port, int? lastNLogs)
        {
            return $"{protocol}://{ip}:{port}/{MainRoute}/{DownloadLogsCurrentInstance}{(lastNLogs != null ? $"?lastNLogs={lastNLogs}" : "")}";
        }
    }
}
