/*
 * Hands every folder and view tree statement to callers as Firebird text by overriding each
 * QueryProvider member with the QueriesFirebird member of the same name. Code that holds a
 * QueryProvider therefore gets Firebird SQL without knowing which engine is in use. No logic or
 * state lives here. The fixed statements pass through as they are, and the two row-count methods
 * pass their count straight on. The same members appear in the SQL Server provider, which reads
 * them from Queries instead.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceListView.Query
{
    /// <summary>
    /// Firebird texts of the view tree queries, taken from QueriesFirebird.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Each property is expression-bodied, so every access reads the QueriesFirebird member
        /// again. Nothing is copied or cached in this class.
        /// </summary>
        public override string InsertViewFolder => QueriesFirebird.InsertViewFolder;

        public override string UpdateViewFolderName => QueriesFirebird.UpdateViewFolderName;

        public override string DeleteFolder => QueriesFirebird.DeleteFolder;

        public override string GetViewFolderWithViews => QueriesFirebird.GetViewFolderWithViews;

        public override string GetFolderId => QueriesFirebird.GetFolderId;

        public override string InsertView => QueriesFirebird.InsertView;

        public override string DeleteView => QueriesFirebird.DeleteView;

        public override string DeleteViewDevices => QueriesFirebird.DeleteViewDevices;

        public override string DeleteViewColumns => QueriesFirebird.DeleteViewColumns;

        public override string EditView => QueriesFirebird.EditView;

        public override string EditDynamicView => QueriesFirebird.EditDynamicView;

        public override string SelectViewByViewIdQuery => QueriesFirebird.SelectViewByViewIdQuery;

        public override string SelectViewByFolderIdQuery => QueriesFirebird.SelectViewByFolderIdQuery;

        public override string SelectRootViews => QueriesFirebird.SelectRootViews;

        public override string SelectViewFolderIdQuery => QueriesFirebird.SelectViewFolderIdQuery;

        public override string SelectDevicesByViewId => QueriesFirebird.SelectDevicesByViewId;

        public override string SelectColumnsByViewId => QueriesFirebird.SelectColumnsByViewId;

        public override string SelectAllDeviceIds => QueriesFirebird.SelectAllDeviceIds;

        public override string CheckDeviceExistance => QueriesFirebird.CheckDeviceExistance;

        public override string IsViewExists => QueriesFirebird.IsViewExists;

        public override string SelectFolders => QueriesFirebird.SelectFolders;

        public override string SelectViewByFolderIdWithViewTypeFilter => QueriesFirebird.SelectViewByFolderIdWithViewTypeFilter;

        public override string UpdateFolder => QueriesFirebird.UpdateFolder;

        public override string UpdateParentFolder => QueriesFirebird.UpdateParentFolder;

        public override string GetParentFoldeId => QueriesFirebird.GetParentFoldeId;

        public override string GetParentFoldeIdByViewId => QueriesFirebird.GetParentFoldeIdByViewId;

        public override string SelectAllFolders => QueriesFirebird.SelectAllFolders;

        public override string UpdateParentFolderId => QueriesFirebird.UpdateParentFolderId;

        public override string MoveView => QueriesFirebird.MoveView;

        public override string CountOfCopiesView => QueriesFirebird.CountOfCopiesView;

        public override string CheckViewName => QueriesFirebird.CheckViewName;

        public override string CheckFolderName => QueriesFirebird.CheckFolderName;

        /// <summary>
        /// The insert text depends on how many rows go into one statement, so it is built on each
        /// call from columnsCount rather than held as a fixed string. The text returned suits only
        /// that count.
        /// </summary>
        public override string InsertViewColumns(int columnsCount) => QueriesFirebird.AddViewColumns(columnsCount);

        /// <summary>
        /// Built per call from devicesCount, like InsertViewColumns. The result is only valid for
        /// that number of rows.
        /// </summary>
        public override string InsertViewDevices(int devicesCount) => QueriesFirebird.AddViewDevices(devicesCount);
    }
}
