/*
 * Builds file-storage-service URLs. GetFilesByUniqueId is a template whose {uniqueFileId}
 * placeholder FileStorageRouteHelper leaves untouched, because the helper only joins the base, the
 * route and an optional id with '/'.
 */
namespace OBROVIK.Utility.Communication.Routes
{
	public class FileStorageRoutes
	{
		public const string MainServiceRoute = "file-storage-service";

		public const string GetFilesByUniqueId = "{uniqueFileId}/files";

		public static string GetMainUrl(string baseAddress)
		{
			return $"{baseAddress}/{MainServiceRoute}";
		}

		public static string FileStorageRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
			=> resourceId == null ? $"{baseAddress}/{resourceRoute}" : $"{baseAddress}/{resourceRoute}/{resourceId}";
	}
}
