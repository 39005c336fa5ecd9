/*
 * Defines view-service route templates for folders, views and export tasks, many of them built at
 * compile time by prefixing FolderResource, FolderId or ViewId. GetMainUrl and ViewRouteHelper
 * only join strings with '/', leaving placeholders such as {viewId} and {folderId} untouched.
 */
using System;

namespace OBROVIK.Utility.Communication.Routes
{
	public static class ViewRoutes
	{
		public const string Type = "view-service";

		public const string FolderResource = "folders";
		public const string FoldersForDashboard = "folders-for-dashboard";
		/// <summary>
		/// The {folderId:int} form carries an int route constraint, unlike FolderId below, whose
		/// plain {folderId} has none.
		/// </summary>
		public const string Dynamic = FolderResource + "/{folderId:int}/views/dynamic";
		public const string Fixed = FolderResource + "/{folderId:int}/views/fixed";
		public const string Clone = "views/{viewId}/clone";
		public const string Export = "views/{viewId}/export";
		public const string ExportDevices = "views/export-devices";
		public const string ExportDeleted = "views/deleted/export";
		public const string GetTempOperationDetails = "views/export/tasks/{taskId}/details";
		public const string GenerateResult = "views/export/tasks/{taskId}";
		public const string ExportDeletedResult = "views/export/deleted/tasks/{taskId}";
		public const string GenerateTaskResult = "views/export/devices/tasks/{taskId}";
		public const string ExportResult = "views/{viewId}/export/tasks/{taskId}";

		public const string ViewId = "views/{viewId}";
		/// <summary>
		/// Expands to "views/{viewId}/columns". ViewDeviceIds and ViewBaseInfo extend ViewId in the
		/// same way.
		/// </summary>
		public const string ViewColumns = ViewId + "/columns";
		public const string ViewAllColumns = "views/columns";
		public const string ViewAll = "views/list";
		public const string ViewDeviceIds = ViewId + "/deviceIds";
		public const string ViewBaseInfo = ViewId + "/baseinfo";
		public const string FolderId = FolderResource + "/{folderId}";
		public const string NewParentFolder = FolderId + "/parent";
		/// <summary>
		/// Has two placeholders, so with 4 and 9 filled in it reads "folders/4/parent/9".
		/// </summary>
		public const string ParentFolderForFolder = FolderId + "/parent/{parentFolderId}";
		public const string NewParentFolderView = ViewId + "/parent/{parentFolderId}";
		public const string AllViewsFromFolder = FolderId + "/views";
		public const string FolderNameExist = "folder/exist/parent-folder/{parentFolderId}";
		public const string ViewNameExist = "view/exist/parent-folder/{parentFolderId}";
		/// <summary>
		/// Extends FolderNameExist with the name as a path segment, giving
		/// "folder/exist/parent-folder/{parentFolderId}/name/{name}".
		/// </summary>
		public const string FolderNameExistObsolete = FolderNameExist + "/name/{name}";
		public const string ViewNameExistObsolete = ViewNameExist + "/name/{name}";
		public const string GetViewsIdsContainingDevice = "views/containing-device/{deviceId}";

		public static string GetMainUrl(string baseAddress)
		{
			return $"{baseAddress}/{Type}";
		}
        
        public static string ViewRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
			=> resourceId == null ? $"{baseAddress}/{resourceRoute}" : $"{baseAddress}/{resourceRoute}/{resourceId}";
	}
}
