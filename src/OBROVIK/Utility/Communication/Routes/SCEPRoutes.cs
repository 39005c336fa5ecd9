using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the routes for SCEPService.
    /// </summary>
    public static class SCEPRoutes
    {
        /// <summary>
        /// Type of Service.
        /// </summary>
        public const string Type = "scep-service";


        /// <summary>
        /// Imports certificate package to scep service.
        /// </summary>
        public const string ImportCertificatePackage = "certificate/import";
        /// <summary>
        /// Cancels import operation.
        /// </summary>
        public const string CancelImport = "certificate/import/cancel";
        /// <summary>
        /// Get status of import operation.
        /// </summary>
        public const string ImportStatus = "certificate/import/status";
        /// <summary>
        /// Uploads certificate package to scep service.
        /// </summary>
        public const string UploadCertificatePackage = "certificate/package-upload";
        /// <summary>
        /// Unenrolls certificates and drop scep configuration.
        /// </summary>
        public const string UnenrollCertificatesAndDropScepConfiguration = "unenroll-certificates";
        /// <summary>
        /// Unenrolls all certificates.
        /// </summary>
        public const string UnenrollAllCertificates = "unenroll-all-certificates";
        /// <summary>
        /// Enrolls certificates.
        /// </summary>
        public const string EnrollCertificates = "certificate/enroll";
        /// <summary>
        /// Cleans certificates.
        /// </summary>
        public const string CleanCertificates = "certificate/clean";
        /// <summary>
        /// Schedules clean and renew tasks.
        /// </summary>
        public const string Schedule = "certificate/schedule-task";
        /// <summary>
        /// Exports SCEP certificate from device to file.
        /// </summary>
        public const string ExportSCEPCertificate = "certificate/export";
        /// <summary>
        /// The routes for counters.
        /// </summary>
        public const string Counters = "certificate/counters";
        /// <summary>
        /// The routes for counters for devices.
        /// </summary>
        public const string CountersForDevices = "certificate/counters-for-devices";
        /// <summary>
        /// The routes for counters for view.
        /// </summary>
        public const string CountersForView = "certificate/counters-for-view";
        /// <summary>
        /// Gets whether any device is enrolled.
        /// </summary>
        public const string IsAnyDeviceEnrolled = "is-any-device-enrolled";
        /// <summary>
        /// Gets whether any device is enrolled on view.
        /// </summary>
        public const string IsAnyDeviceEnrolledOnView = "is-any-device-enrolled-on-view";
        /// <summary>
        /// Validate CA settings routes
        /// </summary>
        public const string ValidateCASettings = "settings/validate";
        /// <summary>
        /// Validate CA certificate routes
        /// </summary>
        public const string ValidateCACertificate = "settings/validate-certificate";

        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with Type.
            return RoutHelpers.FormatRout(baseAddress, Type);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string SCEPRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any non-null value takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseAddress, resourceRoute)
                : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }
    }
}
