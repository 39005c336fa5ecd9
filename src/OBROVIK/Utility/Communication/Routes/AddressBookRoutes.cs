/*
 * Holds the address book service's route segments as string constants and builds URLs from them
 * through RoutHelpers. GetMainUrl passes a base address and the service segment Type to
 * RoutHelpers.FormatRout. AddressBookRouteHelper passes an address and one of the resource
 * templates below, and picks the helper overload by whether an id is given.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for AddressBookService
    /// </summary>
    public static class AddressBookRoutes
    {
        public const string Type = "address-book-service";
        /// <summary>
        /// Braced names such as {deviceId} and {taskId} are placeholders. AddressBook and
        /// AddressBookResult both take a device but put the segments in reverse order, so the two
        /// routes are not interchangeable.
        /// </summary>
        public const string AddressBook = "devices/{deviceId}/address-book";
        public const string AddressBookResult = "address-book/devices/{deviceId}";

        public const string ExportContacts = "devices/{deviceId}/export-contacts";
        public const string ExportGroups = "devices/{deviceId}/export-groups";
        public const string ExportKeys = "devices/{deviceId}/export-keys";
        public const string ExportFile = "export/tasks/{taskId}";

        public const string UploadContacts = "upload-contacts";
        public const string UploadGroups = "upload-groups";
        public const string UploadKeys = "upload-keys";

        public const string StartImportContacts = "import-contacts";
        public const string StartImportGroups = "import-groups";
        public const string StartImportKeys = "import-keys";

        public const string LoadTemplateFile = "template/load";
        public const string SaveTemplateFile = "template/save";

        public const string GetOperations = "operations";
        public const string GetModel = "model";
        public const string GetConstraints = "constraints";

        public const string Submit = "devices/{deviceId}/submit";
        public const string AllowRetryTask = "task/{taskId}/enable";

        public const string FaxEncryptionKeys = "devices/{deviceId}/fax-encryption-keys";

        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Type);
        }

        public static string AddressBookRouteHelper(
          string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Only null selects the two-argument FormatRout, and an empty resourceId still goes to
            // FormatRoute with the template. A template that has a placeholder but no id reaches
            // FormatRout with its braces unchanged.
            return resourceId == null ? RoutHelpers.FormatRout(baseAddress, resourceRoute) : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }
    }
}
