/*
 * Builds service-registry URLs in two styles. The ...Url and ...URI helpers call
 * ServiceRegistryEndpoint to insert the "service-registry" segment after the host and then add one
 * lookup route. GetRegisterRouteUrl and GetServicesRouteWithParam append directly to whatever
 * address they receive, so that address must already hold the prefix. GetUrlForRegistration,
 * GetCreateMergeRouteUrl and PurgeDeadServicesRouteUrl add the segment themselves.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class ServiceRegistryRoutes
    {
        public const string Type = "service-registry";

        public const string GetServiceRoute = "service";

        public const string GetServiceByUriName = "get-service-by-uri-name";

        public const string GetServiceByOperationType = "get-service-by-operation-type";

        public const string GetServicesRoute = "services";

        public const string GetServicesByOperationType = "get-services-by-operation-type";

        public const string GetServicesByEventType = "get-services-by-event-type";

        public const string GetRegisterRoute = "register";

        public const string GetUnregisterRoute = "unregister";

        public const string GetMergeRoute = "merge";

        /// <summary>
        /// Distinct from GetMergeRoute: merge is reached through ServiceRegistryEndpoint in
        /// GetURIForMerge, and create-and-merge through GetCreateMergeRouteUrl.
        /// </summary>
        public const string GetCreateMergeRoute = "create-and-merge";

        // cleanup endpoint, to purge registered, unreachable services
        public const string PurgeDeadServicesRoute = "purge-dead-services";

        /// <summary>
        /// Common root for most helpers below, e.g. "h" becomes "h/service-registry".
        /// </summary>
        public static string ServiceRegistryEndpoint(string serviceRegistryHost)
        {
            var relative = $"{Type}";
            return $"{serviceRegistryHost}/{relative}";
        }

        /// <summary>
        /// Example: "h" gives "h/service-registry/get-service-by-operation-type". The other
        /// single-lookup helpers differ only in the last segment.
        /// </summary>
        public static string GetServiceByOperationTypeUrl(string serviceRegistryHost)
        {
            var relative = $"{GetServiceByOperationType}";
            return $"{ServiceRegistryEndpoint(serviceRegistryHost)}/{relative}";
        }

        public static string GetServicesByOperationTypeUrl(string serviceRegistryHost)
        {
            var relative = $"{GetServicesByOperationType}";
            return $"{ServiceRegistryEndpoint(serviceRegistryHost)}/{relative}";
        }

        public static string GetServicesByEventTypeUrl(string serviceRegistryHost)
        {
            var relative = $"{GetServicesByEventType}";
            return $"{ServiceRegistryEndpoint(serviceRegistryHost)}/{relative}";
        }

        public static string GetServiceURI(string registryHostURL)
        {
            var relative = $"{GetServiceRoute}";
            return $"{ServiceRegistryEndpoint(registryHostURL)}/{relative}";
        }

        public static string GetServiceByUriNameUrl(string registryHostURL)
        {
            var relative = $"{GetServiceByUriName}";
            return $"{ServiceRegistryEndpoint(registryHostURL)}/{relative}";
        }

        public static string GetServicesURI(string registryHostURL)
        {
            var relative = $"{GetServicesRoute}";
            return $"{ServiceRegistryEndpoint(registryHostURL)}/{relative}";
        }

        public static string GetURIForMerge(string registryHostURL)
        {
            var relative = $"{GetMergeRoute}";
            return $"{ServiceRegistryEndpoint(registryHostURL)}/{relative}";
        }

        /// <summary>
        /// Does not add the registry segment, so "h" gives "h/register". GetUrlForRegistration adds
        /// the segment first and gives "h/service-registry/register".
        /// </summary>
        public static string GetRegisterRouteUrl(string baseAddress)
        {
            return $"{baseAddress}/{GetRegisterRoute}";
        }

        /// <summary>
        /// Puts the operation type as a path segment after "services". A null operationType
        /// interpolates as empty and leaves a trailing '/'.
        /// </summary>
        public static string GetServicesRouteWithParam(string baseAddress, string operationType)
        {
            return $"{baseAddress}/{GetServicesRoute}/{operationType}";
        }

        public static string GetUrlForRegistration(string baseAddress)
        {
            return GetRegisterRouteUrl($"{baseAddress}/{Type}");
        }

        public static string GetCreateMergeRouteUrl(string baseAddress)
        {
            return $"{baseAddress}/{Type}/{GetCreateMergeRoute}";
        }

        public static string PurgeDeadServicesRouteUrl(string baseAddress)
        {
            return $"{baseAddress}/{Type}/{PurgeDeadServicesRoute}";
        }
    }
}
