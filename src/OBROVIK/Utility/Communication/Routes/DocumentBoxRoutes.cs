/*
 * Holds the document box service's route segments and builds URLs from them. GetMainUrl passes a
 * base address and Type to RoutHelpers.FormatRout, and GetRoute passes an address and one resource
 * template, adding the id only when one is given.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    public class DocumentBoxRoutes
    {
        public const string Type = "documentbox-service";
        public const string Box = "devices/{deviceId}/box";
        public const string BoxResult = "devices/{deviceId}/box/result";

        public const string BoxesDetails = "devices/{deviceId}/boxes/details";
        public const string BoxesResult = "devices/{deviceId}/boxes/result";
        public const string BoxesBaseInfo = "devices/{deviceId}/boxes/baseinfo";
        public const string Boxes = "devices/{deviceId}/boxes";
        public const string BoxTypes = "devices/{deviceId}/boxtypes";
        /// <summary>
        /// This template carries two placeholders, {deviceId} and {boxType}, while GetRoute accepts
        /// a single resourceId.
        /// </summary>
        public const string GetBoxesByType = "devices/{deviceId}/boxes/{boxType}";

        public const string ExportBoxes = "devices/{deviceId}/export-boxes";
        /// <summary>
        /// Export results are fetched by task rather than by device, and this is the same template
        /// as ExportFile in AddressBookRoutes.
        /// </summary>
        public const string ExportFile = "export/tasks/{taskId}";

        public const string UploadFile = "upload";

        public const string ImportBoxes = "import-boxes";

        public const string LoadTemplateFile = "template/load";
        public const string SaveTemplateFile = "template/save";

        public const string GetOperations = "operations";
        public const string GetModel = "model";
        /// <summary>
        /// Unlike the address book routes, constraints here are scoped to a device.
        /// </summary>
        public const string GetConstraints = "devices/{deviceId}/constraints";

        public const string Submit = "devices/{deviceId}/boxes/submit";

        public const string AllowRetryTask = "task/{taskId}/enable";

        public static string GetRoute(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Only null selects FormatRout, and an empty string still goes to FormatRoute.
            return resourceId == null ? RoutHelpers.FormatRout(baseAddress, resourceRoute) : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }

        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, Type);
        }
    }
}
