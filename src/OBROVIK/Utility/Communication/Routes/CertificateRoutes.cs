using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for CertificateService
    /// </summary>
    public class CertificateRoutes
    {
        /// <summary>
        /// Defines the root URI for Certificate Service
        /// </summary>
        public const string RootURI = "certificate-service";
        /// <summary>
        /// Defines the path for uploading certificates
        /// </summary>
        public const string UploadCertificate = "certificate/upload";
        /// <summary>
        /// Defines the path for importing certificates
        /// </summary>
        public const string ImportCertificate = "certificate/import";
        /// <summary>
        /// Defines the path for deleting certificates
        /// </summary>
        public const string DeleteCertificates = "certificate/delete";
        /// <summary>
        /// Defines the path for assigning certificate to protocol
        /// </summary>
        public const string AssignProtocols = "certificate/assign";
        /// <summary>
        /// Defines the path for uploading certificate configuration
        /// </summary>
        public const string UploadCertificateConfiguration = "configuration/upload";
        /// <summary>
        /// Defines the path for viewing certificate
        /// </summary>
        public const string ViewCertificate = "certificate/{certificateNumber}/view";
        /// <summary>
        /// Defines the path for viewing protocols that certificate can be assigned to them
        /// </summary>
        public const string GetAvailableProtocols = "certificate/{deviceId}/available-protocols";
        /// <summary>
        /// Defines the path for getting supported operations of Certificate Service
        /// </summary>
        public const string GetOperations = "operations";
        /// <summary>
        /// Defines the path for getting model of Certificate Service
        /// </summary>
        public const string GetModel = "model";
        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Uses RootURI as the service segment. The routes above are relative to the URL this
            // returns.
            return RoutHelpers.FormatRout(baseAddress, RootURI);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="mainRuleManagerAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string CertificateRouteHelper(string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Only a null resourceId skips FormatRoute, so an empty string still takes the
            // FormatRoute branch.
            return resourceId == null
                ? RoutHelpers.FormatRout(mainRuleManagerAddress, resourceRoute)
                : RoutHelpers.FormatRoute(mainRuleManagerAddress, resourceRoute, resourceId);
        }
    }
}
