/*
 * Gives callers the SQL Server form of every folder and view tree statement by overriding each
 * QueryProvider member with the member of the same name in Queries. The two row-count methods map
 * to Queries.AddViewColumns and Queries.AddViewDevices. Some of the Queries members, such as
 * EditView, MoveView and UpdateFolder, are static fields rather than constants. The
 * expression-bodied properties read them on every access, so a later change to such a field shows
 * up in later calls. No state is held here.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceListView.Query
{
    /// <summary>
    /// SQL Server texts of the view tree queries, taken from Queries.
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string InsertViewFolder => Queries.InsertViewFolder;

        public override string UpdateViewFolderName => Queries.UpdateViewFolderName;

        public override string DeleteFolder => Queries.DeleteFolder;

        public override string GetViewFolderWithViews => Queries.GetViewFolderWithViews;

        public override string GetFolderId => Queries.GetFolderId;

        public override string InsertView => Queries.InsertView;

        public override string DeleteView => Queries.DeleteView;

        public override string DeleteViewDevices => Queries.DeleteViewDevices;

        public override string DeleteViewColumns => Queries.DeleteViewColumns;

        public override string EditView => Queries.EditView;

        public override string EditDynamicView => Queries.EditDynamicView;

        public override string SelectViewByViewIdQuery => Queries.SelectViewByViewIdQuery;

        public override string SelectViewByFolderIdQuery => Queries.SelectViewByFolderIdQuery;

        public override string SelectRootViews => Queries.SelectRootViews;

        public override string SelectViewFolderIdQuery => Queries.SelectViewFolderIdQuery;

        public override string SelectDevicesByViewId => Queries.SelectDevicesByViewId;

        public override string SelectColumnsByViewId => Queries.SelectColumnsByViewId;

        public override string SelectAllDeviceIds => Queries.SelectAllDeviceIds;

        public override string CheckDeviceExistance => Queries.CheckDeviceExistance;

        public override string IsViewExists => Queries.IsViewExists;

        public override string SelectFolders => Queries.SelectFolders;

        public override string SelectViewByFolderIdWithViewTypeFilter => Queries.SelectViewByFolderIdWithViewTypeFilter;

        public override string UpdateFolder => Queries.UpdateFolder;

        public override string UpdateParentFolder => Queries.UpdateParentFolder;

        public override string GetParentFoldeId => Queries.GetParentFoldeId;

        public override string GetParentFoldeIdByViewId => Queries.GetParentFoldeIdByViewId;

        public override string SelectAllFolders => Queries.SelectAllFolders;

        public override string UpdateParentFolderId => Queries.UpdateParentFolderId;

        public override string MoveView => Queries.MoveView;

        public override string CountOfCopiesView => Queries.CountOfCopiesView;

        public override string CheckViewName => Queries.CheckViewName;

        public override string CheckFolderName => Queries.CheckFolderName;

        public override string InsertViewColumns(int columnsCount) => Queries.AddViewColumns(columnsCount);

        public override string InsertViewDevices(int devicesCount) => Queries.AddViewDevices(devicesCount);
    }
}
