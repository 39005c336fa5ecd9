using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceListView.Query
{
    /// <summary>
    /// Base class for query providers
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Insert view folder query
        /// </summary>
        public abstract string InsertViewFolder { get; }

        /// <summary>
        /// Update view folder query
        /// </summary>
        public abstract string UpdateViewFolderName { get; }

        /// <summary>
        /// Delete folder query
        /// </summary>
        public abstract string DeleteFolder { get; }

        /// <summary>
        /// Get views by folder id query
        /// </summary>
        public abstract string GetViewFolderWithViews { get; }

        /// <summary>
        /// Get the parent folder id by the folder id query
        /// </summary>
        public abstract string GetFolderId { get; }

        /// <summary>
        /// Insert view query
        /// </summary>
        public abstract string InsertView { get; }

        /// <summary>
        /// Delete view query
        /// </summary>
        public abstract string DeleteView { get; }

        /// <summary>
        /// Delete view devices query
        /// </summary>
        public abstract string DeleteViewDevices { get; }

        /// <summary>
        /// Delete view columns query
        /// </summary>
        public abstract string DeleteViewColumns { get; }

        /// <summary>
        /// Edit view query
        /// </summary>
        public abstract string EditView { get; }

        /// <summary>
        /// Edit dynamic view query
        /// </summary>
        public abstract string EditDynamicView { get; }
        /// <summary>
        /// Select view by view id query
        /// </summary>
        public abstract string SelectViewByViewIdQuery { get; }

        /// <summary>
        /// Select view by folder id query
        /// </summary>
        public abstract string SelectViewByFolderIdQuery { get; }

        /// <summary>
        /// Select root view query
        /// </summary>
        public abstract string SelectRootViews { get; }
        /// <summary>
        /// Select view folder id query
        /// </summary>
        public abstract string SelectViewFolderIdQuery { get; }

        /// <summary>
        /// Query to get static view ids that contain device by device Id
        /// </summary>
        public string SelectStaticViewsIdsThatContainDevice => @"
SELECT vd.""view_id""
FROM ""ViewDevices"" vd
WHERE vd.""device_id""=@deviceId";

        /// <summary>
        /// Query to get dynamic view ids
        /// </summary>
        public string SelectDynamicViews => @"
SELECT d.""view_id"", v.""name"" AS view_name, d.""view_type"", d.""constraints_json"", v.""parent_folder_id"",  v.""position""
FROM ""DeviceListView"" as d
    INNER JOIN ""ViewTree"" as v On d.""view_id"" = v.""view_id""
WHERE d.""view_type"" in (1, 4)";

        /// <summary>
        /// Select devices by view Id query
        /// </summary>
        public abstract string SelectDevicesByViewId { get; }

        /// <summary>
        /// Select columns by view Id query
        /// </summary>
        public abstract string SelectColumnsByViewId { get; }
        /// <summary>
        /// Select all device ids query
        /// </summary>
        public abstract string SelectAllDeviceIds { get; }

        /// <summary>
        /// Check device existance query
        /// </summary>
        public abstract string CheckDeviceExistance { get; }

        /// <summary>
        /// Check if view exists query
        /// </summary>
        public abstract string IsViewExists { get; }

        /// <summary>
        /// Select folders query
        /// </summary>
        public abstract string SelectFolders { get; }

        /// <summary>
        /// Select view by folder id with view type filter query
        /// </summary>
        public abstract string SelectViewByFolderIdWithViewTypeFilter { get; }

        /// <summary>
        /// Insert view columns query
        /// </summary>
        /// <param name="columnsCount"></param>
        /// <returns></returns>
        public abstract string InsertViewColumns(int columnsCount);

        /// <summary>
        /// Insert view devices query
        /// </summary>
        /// <param name="devicesCount"></param>
        /// <returns></returns>
        public abstract string InsertViewDevices(int devicesCount);

        /// <summary>
        /// Update view folder name query
        /// </summary>
        public abstract string UpdateFolder { get; }

        /// <summary>
        /// Update parent folder query
        /// </summary>
        public abstract string UpdateParentFolder { get; }

        /// <summary>
        /// Get parent folder id
        /// </summary>
        public abstract string GetParentFoldeId { get; }

        /// <summary>
        /// Get parent folder id by view id
        /// </summary>
        public abstract string GetParentFoldeIdByViewId { get; }

        /// <summary>
        /// Select all folders query
        /// </summary>
        public abstract string SelectAllFolders { get; }

        /// <summary>
        /// Update parent folder id query
        /// </summary>
        public abstract string UpdateParentFolderId { get; }

        /// <summary>
        /// Move view query
        /// </summary>
        public abstract string MoveView { get; }

        /// <summary>
        /// Count of copies type of view query
        /// </summary>
        public abstract string CountOfCopiesView { get; }

        /// <summary>
        /// Check type of view by name query
        /// </summary>
        public abstract string CheckViewName { get; }

        /// <summary>
        /// Query that checks a folder name under a parent folder. Only this member has no summary,
        /// so the intent is given here.
        /// </summary>
        public abstract string CheckFolderName { get; }
    }
}
