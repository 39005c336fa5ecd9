/*
 * Stores and reads device-list views and the folders that hold them in a database. Each public
 * method opens its own controller from DatabaseFactory with the inherited Settings and
 * ConnectionString, builds parameters through ViewDbParamsHelper, takes SQL text from the
 * queryProvider chosen in the constructor, and maps rows with ViewConverter. A view is written in
 * steps: the view row first, then its column list, then for static views its device list, with the
 * private helpers reusing the caller's controller. Deleting a folder or a view reads its parent
 * folder id first, deletes, then runs the position update on that parent.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DeviceListView.Converters;
using OBROVIK.DataAccess.Data.DeviceListView.Helpers;
using OBROVIK.DataAccess.Data.DeviceListView.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.DeviceListView
{
    /// <summary>
    /// Public methods return plain results (ids, bools, models) rather than throwing on "no rows
    /// affected"; a count of 0 is the usual failure signal.
    /// </summary>
    public class ViewDataAccess : BaseDataAccess, IViewDataAccess
    {
        /// <summary>
        /// The logger is obtained through the Lazy, so it is resolved only when a method first
        /// logs.
        /// </summary>
        public ILogger<ViewDataAccess> logger => lazyLogger.Value;
        private readonly Lazy<ILogger<ViewDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger<ViewDataAccess>>();
        /// <summary>
        /// Used only by CloneView, to localize the CopyOf key into the requested language.
        /// </summary>
        private readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();
        /// <summary>
        /// Resource key whose localized text is passed to String.Format with the copy-count suffix
        /// as argument 0 and the original name as argument 1.
        /// </summary>
        private const string CopyOf = "str_lbl_copy-of";
        
        /// <summary>
        /// Set once in the constructor and only read afterwards; every method takes its SQL text or
        /// query builders from it.
        /// </summary>
        private QueryProvider queryProvider; 

        public ViewDataAccess()
            : base()
        {
            // The concrete provider is one of the two database-specific types named here, picked
            // by the factory from Settings.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// The insert query returns the new folder id as its scalar, which is unboxed straight to
        /// int; the initial -1 is always overwritten when the call succeeds.
        /// </summary>
        public int AddFolder(string folderName, int? parentFolder)
        {
            int result = -1;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewFolderInsertParams(dbController, folderName, parentFolder);
                result = (int)dbController.ExecuteScalar(queryProvider.InsertViewFolder, dbParams);
            }

            return result;
        }

        /// <summary>
        /// Runs three commands on one controller: read the parent id, delete the folder, then
        /// update positions under the parent; false only when the delete reports 0 rows.
        /// </summary>
        public bool DeleteFolder(int folderId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                //select parent folder id 
                var dbParams = ViewDbParamsHelper.CreateViewFolderIdParams(dbController, folderId);
                // The scalar result is used here as the parent id. The parent id is
                // read before the delete, because the folder row is gone afterwards.
                int.TryParse(dbController.ExecuteScalar(queryProvider.GetParentFoldeId, dbParams)?.ToString(), out int parentFolderId);

                // A new parameter array is built for each command instead of passing the earlier
                // one again.
                dbParams = ViewDbParamsHelper.CreateViewFolderIdParams(dbController, folderId);
                // Firebird's EXECUTE BLOCK reports no count (-1), as the view edits expect; a count of 0 deletes nothing.
                if (dbController.ExecuteNonQuery(queryProvider.DeleteFolder, dbParams) == 0)
                {
                    logger.LogError("Folder was not deleted");
                    return false;
                }

                //update position
                dbParams = ViewDbParamsHelper.CreateViewFolderIdParams(dbController, parentFolderId);
                // When the parent could not be parsed (for example a folder at the root, whose
                // parent scalar is null), parentFolderId stays 0 and this update runs with id 0.
                dbController.ExecuteNonQuery(queryProvider.UpdateParentFolder, dbParams);
            }

            return true;
        }

        /// <summary>
        /// Renames by id; an affected-row count of 0 (no such folder) is logged and returned as
        /// false.
        /// </summary>
        public bool RenameFolder(int folderId, string name)
        {
            int result = 0;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewFolderUpdateNameParams(dbController, name, folderId);
                result = dbController.ExecuteNonQuery(queryProvider.UpdateViewFolderName, dbParams);
            }

            if (result == 0)
            {
                logger.LogError("Folder was not renamed");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves a folder under a new parent at a given position via the UpdateFolder query; only a
        /// count of exactly 0 returns false, so -1 counts as success.
        /// </summary>
        public bool UpdateParentFolder(int folderId, int? parentFolderId, int position)
        {
            int result = 0;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.UpdateParentFolder(dbController, folderId, parentFolderId, position);
                result = dbController.ExecuteNonQuery(queryProvider.UpdateFolder, dbParams);
            }

            if(result == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as the overload above but with no position, using the UpdateParentFolderId query;
        /// failure is not logged here.
        /// </summary>
        public bool UpdateParentFolder(int folderId, int? parentFolderId)
        {
            int result = 0;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.UpdateParentFolder(dbController, folderId, parentFolderId);
                result = dbController.ExecuteNonQuery(queryProvider.UpdateParentFolderId, dbParams);
            }

            if (result == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetViewTree maps the rows into nodes and the one whose Id matches is picked; if none
        /// matches, folder is null and that null is still handed to SetView.
        /// </summary>
        public FolderModel GetFolder(int folderId)
        {
            FolderModel folder;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewFolderIdParams(dbController, folderId);
                // The query may return more than the requested folder, which is why the result is
                // filtered by Id rather than taking the first row.
                folder = dbController.Select(queryProvider.GetViewFolderWithViews, dbParams, ViewConverter.GetViewTree).FirstOrDefault(x => x.Id == folderId);

                ViewConverter.SetView(this, folder);
            }
            return folder;
        }

        /// <summary>
        /// Returns the full folder tree, with nodes built by GetViewTreeWithNodes from every folder
        /// row.
        /// </summary>
        public IEnumerable<Node> GetFolders()
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return dbController.Select(queryProvider.SelectAllFolders, ViewConverter.GetViewTreeWithNodes);
            }
        }

        /// <summary>
        /// Reads the flat folder rows first, then lets the converter build the node tree from them
        /// together with this instance and the given views.
        /// </summary>
        public IEnumerable<Node> GetFolders(IEnumerable<BasicListViewValue> views)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var folders = dbController.Select(queryProvider.SelectFolders, ViewConverter.GetFolders);
                return ViewConverter.GetViewTreeWithNodes(this, folders, views);
            }
        }

        /// <summary>
        /// True only when the count is exactly 1; a count of 0, or a scalar that does not parse,
        /// yields false.
        /// </summary>
        public bool IsViewExists(int viewId)
        {
            bool result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
                int.TryParse(dbController.ExecuteScalar(queryProvider.IsViewExists, dbParams).ToString(), out int count);
                result = count == 1;
            }
            return result;
        }

        /// <summary>
        /// Inserts the view row, then for static views its devices, then its columns, all on one
        /// controller; returns the new id or null.
        /// </summary>
        public int? AddView(ViewModel view, int folderId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewInsertParams(dbController, view, folderId);
                var result = dbController.ExecuteScalar(queryProvider.InsertView, dbParams);

                // A null or non-integer scalar means no id was produced, so nothing further is
                // written.
                if (result == null || !int.TryParse(result.ToString(), out int viewId))
                    return null;

                if (view.ViewType == ViewType.Static)
                {
                    // ViewType Static is taken to mean the object is a StaticViewModel; the as
                    // cast relies on that.
                    StaticViewModel staticVIew = view as StaticViewModel;
                    // A static view needs at least one device, and every listed device must
                    // already exist. Otherwise the view row inserted above is removed again and
                    // null is returned.
                    if (staticVIew.DeviceIds == null || !staticVIew.DeviceIds.Any() || !CheckDeviceExistance(dbController, staticVIew.DeviceIds, queryProvider.CheckDeviceExistance))
                    {
                        dbController.ExecuteNonQuery(queryProvider.DeleteView, ViewDbParamsHelper.CreateViewIdParams(dbController, viewId));
                        return null;
                    }
                    AddDeviceViews(dbController, staticVIew.DeviceIds, viewId);
                }
                // Columns are added for every view type; a null or empty column list adds nothing.
                AddColumns(dbController, view.Columns, viewId);

                return viewId;
            }
        }

        /// <summary>
        /// Updates the view row, replaces all its columns and, for a static view whose devices all
        /// exist, replaces its devices; returns false only when the row update reports 0.
        /// </summary>
        public bool EditView(ViewModel view, int folderId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewEditParams(dbController, view, folderId);

                if (dbController.ExecuteNonQuery(queryProvider.EditView, dbParams) == 0)
                {
                    logger.LogDebug("View was not updated");
                    return false;
                }

                // view.Id must be set here; the nullable is cast to int for the column and device
                // steps.
                dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, (int)view.Id);
                //delete old columns
                dbController.ExecuteNonQuery(queryProvider.DeleteViewColumns, dbParams);
                
   
                // Old columns are already deleted, so a null or empty Columns leaves the view with
                // no columns at all.
                AddColumns(dbController, view.Columns, (int)view.Id);

                //check static view
                StaticViewModel staticVIew = view as StaticViewModel;
                // When any listed device is missing, or DeviceIds is null, the old device rows are
                // kept and the method still returns true. Example: a static view listing one
                // unknown device gets new columns but keeps its former devices.
                if (staticVIew != null && staticVIew.Id != null && staticVIew.DeviceIds != null && CheckDeviceExistance(dbController, staticVIew.DeviceIds, queryProvider.CheckDeviceExistance))
                {
                    dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, (int)staticVIew.Id);
                    //delete old devices
                    dbController.ExecuteNonQuery(queryProvider.DeleteViewDevices, dbParams);

                    AddDeviceViews(dbController, staticVIew.DeviceIds, (int)staticVIew.Id);
                }
                
                return true;
            }
        }

        /// <summary>
        /// Like EditView but with the EditDynamicView query and no device handling: only the row
        /// and the column list change.
        /// </summary>
        public bool EditDynamicView(ViewModel view, int folderId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewEditParams(dbController, view, folderId);

                if (dbController.ExecuteNonQuery(queryProvider.EditDynamicView, dbParams) == 0)
                {
                    logger.LogDebug("View was not updated");
                    return false;
                }

                // view.Id must be set; the column replacement below needs the id.
                dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, (int)view.Id);

                //delete old columns
                dbController.ExecuteNonQuery(queryProvider.DeleteViewColumns, dbParams);
                
                AddColumns(dbController, view.Columns, (int)view.Id);

                return true;
            }
        }


        /// <summary>
        /// Moves a view into another folder (null parent allowed) at a position via the MoveView
        /// query; 0 affected rows is logged and returns false.
        /// </summary>
        public bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position)
        {
            int result = 0;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewEditParams(dbController, parentFolderId, viewId, position);
                result = dbController.ExecuteNonQuery(queryProvider.MoveView, dbParams);
            }

            if (result == 0)
            {
                logger.LogDebug("View was not updated");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies a view: loads it, builds a localized "copy" name, inserts it as a new view, then
        /// copies its stored devices and its columns. Returns the new id, or null when the source
        /// is missing or the insert yields no id.
        /// </summary>
        public int? CloneView(int viewId, string lang, FeatureSet featureSet)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Built now and used later for reading the source view's devices; the new insert
                // does not touch these rows.
                IDbDataParameter[] deviceDBParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
                // GetView opens its own controllers and filters columns by featureSet, so
                // unsupported columns are not copied.
                ViewModel view = GetView(viewId, featureSet);
                
                if (view == null)
                    return null;

                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
                // The target folder is read separately from the database; the copy count below
                // uses view.FolderId instead.
                int folderId = dbController.Select(queryProvider.SelectViewFolderIdQuery, dbParams, ViewConverter.GetFolderId);

                IDbDataParameter[] dbParamsCount = ViewDbParamsHelper.GetCountViews(dbController, view.FolderId, view.Name);

                string countOfCopies = dbController.Select(queryProvider.CountOfCopiesView, dbParamsCount, ViewConverter.GetCountViews);
                // An empty count gives no suffix; a count of "2" becomes "(2)" before formatting
                // the name.
                if(!string.IsNullOrEmpty(countOfCopies))
                {
                    countOfCopies = $"({countOfCopies})";
                }

                var localizerInstance = localizer.Value.Get(lang);

                view.Name = String.Format(localizerInstance.Localize(CopyOf), countOfCopies, view.Name);

                IDbDataParameter[] insertParameters = ViewDbParamsHelper.CreateViewInsertParams(dbController, view, folderId);
                var result = dbController.ExecuteScalar(queryProvider.InsertView, insertParameters);
                if (result == null || !int.TryParse(result.ToString(), out int newViewId))
                    return null;

                // Devices are read for any view type; for a view without device rows the list is
                // empty and AddDeviceViews returns without writing.
                List<string> deviceIds = dbController.Select(queryProvider.SelectDevicesByViewId, deviceDBParams, ViewConverter.GetDevices);
                AddDeviceViews(dbController, deviceIds, newViewId);

                AddColumns(dbController, view.Columns, newViewId);

                return newViewId;
            }
        }

        /// <summary>
        /// Reads the view's parent folder before deleting, then updates positions in that folder;
        /// false only when the delete reports 0 rows.
        /// </summary>
        public bool DeleteView(int viewId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);

                //search parent folder
                int folderParentId = dbController.Select(queryProvider.GetParentFoldeIdByViewId, dbParams, ViewConverter.GetFolderId);

                dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
                if (dbController.ExecuteNonQuery(queryProvider.DeleteView, dbParams) == 0)
                {
                    logger.LogError("View was not deleted");
                    return false;
                }

                //update position
                dbParams = ViewDbParamsHelper.CreateViewFolderIdParams(dbController, folderParentId);
                dbController.ExecuteNonQuery(queryProvider.UpdateParentFolder, dbParams);
            }

            return true;
        }

        /// <summary>
        /// Assembles a full model from three reads, each opening its own controller: base info,
        /// columns filtered by featureSet, and for static views the device ids. Returns null when
        /// no view has that id.
        /// </summary>
        public ViewModel GetView(int viewId, FeatureSet featureSet)
        {
            ViewModel viewModel = GetViewBaseInfo(viewId);
            if (viewModel != null)
            {
                viewModel.Columns = GetColumns(viewId, featureSet);

                // The as cast assumes a Static view was mapped to a StaticViewModel by the
                // converter.
                if (viewModel.ViewType == ViewType.Static)
                {
                    (viewModel as StaticViewModel).DeviceIds = GetDeviceIds(viewId);
                    return viewModel as StaticViewModel;
                }
            }
            return viewModel;
        }

        /// <summary>
        /// The folder id is passed through the view-id parameter helper, so the query receives it
        /// under that helper's parameter name.
        /// </summary>
        public IEnumerable<ViewModel> GetViews(int folderId)
        {
            IEnumerable<ViewModel> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, folderId);
				result = dbController.Select(queryProvider.SelectViewByFolderIdQuery, dbParams, ViewConverter.GetViewParameters);
            }

            return result;
        }

        /// <summary>
        /// Same query as GetViews, mapped to lighter ViewNode objects for tree display.
        /// </summary>
        public IEnumerable<ViewNode> GetViewsNode(int folderId)
        {
            IEnumerable<ViewNode> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, folderId);
                result = dbController.Select(queryProvider.SelectViewByFolderIdQuery, dbParams, ViewConverter.GetViewNode);
            }

            return result;
        }

        /// <summary>
        /// Takes no parameters; which views count as root is decided by the SelectRootViews query.
        /// </summary>
        public IEnumerable<ViewNode> GetRootViews()
        {
            IEnumerable<ViewNode> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = dbController.Select(queryProvider.SelectRootViews, ViewConverter.GetViewNode);
            }

            return result;
        }

        /// <summary>
        /// Returns the first mapped row, or null when none match; columns and devices are not
        /// filled.
        /// </summary>
        public ViewModel GetViewBaseInfo(int viewId)
        {
            ViewModel result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
				result = dbController.Select(queryProvider.SelectViewByViewIdQuery, dbParams, ViewConverter.GetViewParameters).FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// A returned id of 0 is treated as no such folder, so any non-zero id means it exists.
        /// </summary>
        public bool FolderExist(int folderId)
        {
            int exist;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, folderId);
                exist = dbController.Select(queryProvider.GetFolderId, dbParams, ViewConverter.GetId);
            }
            return exist != 0;
        }

        /// <summary>
        /// The helper returns query text and parameters for the ignore filter; the folder id is
        /// appended as an extra "id" parameter after those.
        /// </summary>
        public IEnumerable<ViewNode> GetViewsNode(int folderId, IEnumerable<BasicListViewValue> ignoreViews)
        {
            IEnumerable<ViewNode> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var param = ViewDbParamsHelper.CreateViewTypeParams(dbController, ignoreViews, queryProvider.SelectViewByFolderIdWithViewTypeFilter);

                var list = param.ParametersArray.ToList();
                list.Add(dbController.CreateParameter("id", folderId));

                result = dbController.Select(param.Query, list.ToArray(), ViewConverter.GetViewNode);
            }

            return result;
        }

        /// <summary>
        /// Checks whether a folder with this name already exists under the given parent, null
        /// parent included.
        /// </summary>
        public bool IsFolderExists(int? parentFolderId, string name)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = ViewDbParamsHelper.CheckName(dbController, parentFolderId, name);
                return dbController.Select(queryProvider.CheckFolderName, dbParams, ViewConverter.NameExist);
            }
        }

        /// <summary>
        /// Same name check as IsFolderExists, but against view names in the given folder.
        /// </summary>
        public bool IsViewExists(int? parentFolderId, string name)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = ViewDbParamsHelper.CheckName(dbController, parentFolderId, name);
                return dbController.Select(queryProvider.CheckViewName, dbParams, ViewConverter.NameExist);
            }
        }

        /// <summary>
        /// Collects the ids of all views that show the device: static views that list it, dynamic
        /// views whose filter matches it, and every default view. Null or whitespace ids throw
        /// ArgumentNullException.
        /// </summary>
        public List<int> GetViewsIds(string deviceId)
        {
            if(string.IsNullOrWhiteSpace(deviceId))
            {
                throw new ArgumentNullException(nameof(deviceId));
            }
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var devIdParam = ViewDbParamsHelper.CreateDeviceIdParam(dbController, deviceId);
                // This list is also the result list; matching dynamic and default views are
                // appended to it.
                List<int> staticViewIds = dbController.Select(queryProvider.SelectStaticViewsIdsThatContainDevice, devIdParam, ViewConverter.GetViewsIds);

                IEnumerable<ViewModel> dynamicViews = dbController.Select(queryProvider.SelectDynamicViews, ViewConverter.GetViewParameters);
                IDeviceDataAccess devAccess = IoC.Instance().Get<IDeviceDataAccess>();
                foreach (ViewModel view in dynamicViews)
                {
                    var dynView = view as DynamicViewModel;

                    // && binds tighter than ||, so a DefaultViewModel is added without the device
                    // check, and each dynamic view is tested with the same open controller.
                    if (dynView != null && devAccess.IsDynamicViewContainsDevice(dynView, deviceId, dbController) || view is DefaultViewModel)
                    {
                        staticViewIds.Add((int)view.Id);
                    }
                }

                return staticViewIds;
            }
        }

        /// <summary>
        /// Inserts device links in chunks of up to 1000 ids, one multi-row insert per chunk, inside
        /// one transaction on the caller's controller. Example: 2500 ids give chunks of 1000, 1000
        /// and 500, so three inserts before Commit.
        /// </summary>
        private void AddDeviceViews(IDbController dbController, IEnumerable<string> deviceIds, int viewId)
        {
            if (deviceIds == null)
                return;

            //split list
            List<string> devIds = deviceIds.ToList();
            if (devIds.Count == 0)
                return;

            List<List<string>> devidsParts = SplitList(devIds);

            dbController.BeginTransaction();
            foreach (List<string> devs in devidsParts)
            {
                // The insert text is built for the exact chunk size, so each statement's parameter
                // count matches devs.Count.
                string query = queryProvider.InsertViewDevices(devs.Count);
                //create param
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateAddViewDevicesQueryParameters(dbController, devs, viewId);
                dbController.ExecuteNonQuery(query, dbParams);
            }

            dbController.Commit();
        }

        /// <summary>
        /// Writes all columns of a view in one insert statement. Each ColumnsTypes value is stored
        /// as the string of its numeric value, so values 3 and 7 become "3" and "7" and
        /// InsertViewColumns(2) is used.
        /// </summary>
        private void AddColumns(IDbController dbController, IEnumerable<ColumnsTypes> columnsIds, int viewId)
        {
            if (columnsIds == null)
                return;

            List<string> columnIds = columnsIds.Select(r => ((int)r).ToString()).ToList<string>();
            if (columnIds.Count == 0)
                return;

            string queryColumns = queryProvider.InsertViewColumns(columnIds.Count);

            IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateAddViewColumnsQueryParameters(dbController, columnIds, viewId);
            dbController.ExecuteNonQuery(queryColumns, dbParams);
        }

        /// <summary>
        /// Cuts ids into consecutive slices of at most nSize, keeping order; the last slice holds
        /// the remainder. Example: 2500 ids with nSize 1000 give ranges 0-999, 1000-1999 and
        /// 2000-2499.
        /// </summary>
        private static List<List<string>> SplitList(List<string> ids, int nSize = 1000)
        {
            var list = new List<List<string>>();

            for (int i = 0; i < ids.Count; i += nSize)
            {
                list.Add(ids.GetRange(i, Math.Min(nSize, ids.Count - i)));
            }

            return list;
        }

        /// <summary>
        /// Returns true only when the database count equals the number of ids passed, including any
        /// repeated ids; an empty list gives false.
        /// </summary>
        private bool CheckDeviceExistance(IDbController dbController, IEnumerable<string> ids, string query)
        {
            // ids must not be null, because ToList throws on null. AddView and EditView check
            // DeviceIds for null first.
            List<string> devIds = ids.ToList();
            if (devIds.Count == 0)
                return false;
            else
            {
                StringBuilder checkDeviceExistanceQuery = new StringBuilder(query);

                IDbDataParameter[] checkExistanceParams = new IDbDataParameter[devIds.Count];
                for (int i = 0; i < devIds.Count; i++)
                {
                    // Each id gets its own parameter, value0, value1 and so on, appended to the
                    // query text as a comma-separated list.
                    checkDeviceExistanceQuery.Append($"@value{i},");
                    checkExistanceParams[i] = dbController.CreateParameter($"value{i}", devIds[i]);
                }

                // Drops the trailing comma after the last parameter; at least one was appended,
                // since the empty case returned earlier.
                checkDeviceExistanceQuery.Length--;
                checkDeviceExistanceQuery.Append(" )");

                // A null scalar falls through to false; a non-numeric one parses to 0, which
                // cannot match a non-empty list.
                object result = dbController.ExecuteScalar(checkDeviceExistanceQuery.ToString(), checkExistanceParams);
                if (result != null)
                {
                    int.TryParse(result.ToString(), out int count);
                    return count == devIds.Count;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the view's stored columns and removes those the featureSet does not support from
        /// the list before returning it.
        /// </summary>
        public IEnumerable<ColumnsTypes> GetColumns(int viewId, FeatureSet featureSet)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var viewIdParam = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
                List<ColumnsTypes> result = dbController.Select(queryProvider.SelectColumnsByViewId, viewIdParam, ViewConverter.GetColumns);

                ColumnTypesExtensions.RemoveUnsupported(result, featureSet);

                return result;
            }
        }

        /// <summary>
        /// Reads the device ids linked to a view on its own controller; used by GetView for static
        /// views.
        /// </summary>
        private IEnumerable<string> GetDeviceIds(int viewId)
        {
            IEnumerable<string> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParams = ViewDbParamsHelper.CreateViewIdParams(dbController, viewId);
                result = dbController.Select(queryProvider.SelectDevicesByViewId, dbParams, ViewConverter.GetDevices);
            }
            return result;
        }
    }
}
