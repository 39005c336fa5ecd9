using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels;

namespace OBROVIK.DataAccess.Data.DeviceListView.Helpers
{
    /// <summary>
    /// Represents the helper class for device list view database query parameters
    /// </summary>
    internal class ViewDbParamsHelper : BaseDbParamsHelper
    {
        #region Folder

        /// <summary>
        /// Makes folder insert query parameters
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="folderName"></param>
        /// <param name="parentFolder"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewFolderInsertParams(IDbController dbController, string folderName, int? parentFolder)
        {
            // The isCustom flag is always 1 here, so every folder made through this helper is
            // stored as a custom folder. A null parentFolder stores the folder at root level.
            return new IDbDataParameter[3]
            {
                dbController.CreateParameter("folderName", folderName),
                dbController.CreateParameter("isCustom", 1),
                dbController.CreateParameter("parentFolder", parentFolder)
            };
        }

        /// <summary>
        /// Create view folder update parameters
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="folderName"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewFolderUpdateNameParams(IDbController dbController, string folderName, int folderId)
        {
            // Parameter names must match the placeholders in UpdateViewFolderName exactly, since
            // the query text binds them by name.
            return new IDbDataParameter[2]
            {
                dbController.CreateParameter("folderName", folderName),
                dbController.CreateParameter("folderId", folderId)
            };
        }

        /// <summary>
        /// Update parent folder
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="id">folder id</param>
        /// <param name="parentId"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] UpdateParentFolder(IDbController dbController, int id, int? parentId, int position)
        {
            // A null parentId moves the folder to root level. The position is bound as
            // "positionId", so the query must use that placeholder and not "position".
            return new IDbDataParameter[3]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("folderId", id),
                dbController.CreateParameter("positionId", position)
            };
        }

        /// <summary>
        /// This is the view counterpart of UpdateParentFolder. It binds "viewId" instead of
        /// "folderId" and uses the same null-means-root rule for the parent.
        /// </summary>
        internal static IDbDataParameter[] UpdateParentFolderForView(IDbController dbController, int id, int? parentId, int position)
        {
            return new IDbDataParameter[3]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("viewId", id),
                dbController.CreateParameter("positionId", position)
            };
        }

        /// <summary>
        /// This overload changes only the parent and leaves the position as it is. It suits queries
        /// with no positionId placeholder.
        /// </summary>
        internal static IDbDataParameter[] UpdateParentFolder(IDbController dbController, int id, int? parentId)
        {
            return new IDbDataParameter[2]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter ("folderId", id) 
            };
        }

        /// <summary>
        /// Make query parameters list by folder Id
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewFolderIdParams(IDbController dbController, int folderId)
        {
            // This is the single-parameter set for any query keyed by "folderId", such as
            // DeleteFolder or GetViewFolderWithViews.
            return new IDbDataParameter[1]
            {
                dbController.CreateParameter("folderId", folderId)
            };
        }

        #endregion Folder

        #region View

        /// <summary>
        /// Make view insert query parameters
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="view"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewInsertParams(IDbController dbController, ViewModel view, int folderId)
        {
            // The parameter order here follows the usual placeholder order. Binding still goes by
            // name, so each name must match InsertView.
            var parameters = new IDbDataParameter[4];
            parameters[0] = dbController.CreateParameter("viewName", view.Name);     

            // Only DynamicView stores serialized constraints, and every other type gets an empty
            // string. The "as" cast expects a DynamicView to be a DynamicViewModel, otherwise
            // reading Constraint throws. A null serialization result also falls back to an empty
            // string.
            parameters[1] = dbController.CreateBlobParameter("constraintsJson",
                view.ViewType == ViewType.DynamicView
                    ? JsonHelpers.Serialize((view as DynamicViewModel).Constraint)??string.Empty
                    : string.Empty);
            // Folder id 0 means root and is stored as NULL, not as 0. For example, folderId 0
            // stores NULL and folderId 7 stores 7.
            parameters[2] = dbController.CreateParameter("folderId", folderId == 0 ? default(int?) : folderId);
            // The enum is stored as its integer value. SelectDynamicViews filters view_type values
            // 1 and 4, so changing the enum numbering changes which views it returns.
            parameters[3] = dbController.CreateParameter("view_type", (int)view.ViewType);

            return parameters;
        }

        /// <summary>
        /// Make view edit query parameters
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="view"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewEditParams(IDbController dbController, ViewModel view, int folderId)
        {
            // Same rules as the insert parameters, plus the view id. Here the folder is bound as
            // "parentFolderId", not "folderId".
            IDbDataParameter[] parameters = new IDbDataParameter[5];
            parameters[0] = dbController.CreateParameter("viewName", view.Name);

            parameters[1] = dbController.CreateBlobParameter("constraintsJson",
                view.ViewType == ViewType.DynamicView
                    ? JsonHelpers.Serialize((view as DynamicViewModel).Constraint)?? string.Empty
                    : string.Empty);
            parameters[2] = dbController.CreateParameter("parentFolderId", folderId == 0 ? default(int?) : folderId);
            parameters[3] = dbController.CreateParameter("view_type", (int)view.ViewType);
            // view.Id.Value throws when Id is null, so only views that have already been saved can
            // be edited.
            parameters[4] = dbController.CreateParameter("viewId", view.Id.Value);
            return parameters;
        }

        /// <summary>
        /// Makes query parameters for cut view
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="folderId"></param>
        /// <param name="viewId"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewEditParams(IDbController dbController, int? folderId, int viewId, int position)
        {
            // Here folderId is nullable, and both null and 0 become NULL, so either one places the
            // view at root level.
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            parameters[0] = dbController.CreateParameter("parentFolderId", folderId == 0 ? default(int?) : folderId);       
            parameters[1] = dbController.CreateParameter("viewId",  viewId);
            parameters[2] = dbController.CreateParameter("positionId", position);
            return parameters;
        }

        /// <summary>
        /// Make view Id query parameters
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewIdParams(IDbController dbController, int id)
        {
            // The parameter is bound as "id", not "viewId", so it only fits queries that use the
            // @id placeholder.
            return new IDbDataParameter[1]
            {
                dbController.CreateParameter("id", id)
            };
        }

        /// <summary>
        /// Creates a list of query parameters by list of views
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="views"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        internal static IDbDataParameterForList CreateViewTypeParams(IDbController dbController, IEnumerable<BasicListViewValue> views, string query)
        {
            // Each view is boxed to object for the shared list builder. The query must contain the
            // "@viewIds" token, which CreateListParams expands.
            return CreateListParams(dbController, views.Select(v => (object)v).ToArray(), "@viewIds", query);
        }

        /// <summary>
        /// Create query parameters to add columns to a view
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="columns"></param>
        /// <param name="viewId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateAddViewColumnsQueryParameters(IDbController dbController, IList<string> columns, int viewId)
        {
            // Three parameters per column, suffixed by index to match the text built by
            // InsertViewColumns(columns.Count). An empty list gives an empty array.
            var parameters = new IDbDataParameter[columns.Count * 3];
            for (var i = 0; i < columns.Count; i++)
            {
                parameters[3 * i] = dbController.CreateParameter($"viewId{i}", viewId);
                parameters[3 * i + 1] = dbController.CreateParameter($"value{i}", columns[i]);
                // Column order is 1-based and follows list order. For example, columns [a, b] give
                // order0 = 1 and order1 = 2.
                parameters[3 * i + 2] = dbController.CreateParameter($"order{i}", i + 1);
            }

            return parameters;
        }

        /// <summary>
        /// Creates query parameters to add/update devices to a view
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="devices"></param>
        /// <param name="viewId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateAddViewDevicesQueryParameters(IDbController dbController, IList<string> devices, int viewId)
        {
            // Two parameters per device (viewId{i}, value{i}), matching
            // InsertViewDevices(devices.Count). For example, 3 devices give 6 parameters.
            var parameters = new IDbDataParameter[devices.Count * 2];
            for (var i = 0; i < devices.Count; i++)
            {
                parameters[2 * i] = dbController.CreateParameter($"viewId{i}", viewId);
                parameters[2 * i + 1] = dbController.CreateParameter($"value{i}", devices[i]);
            }

            return parameters;
        }

        /// <summary>
        /// Create query parameters by view Id
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="viewId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateViewId(IDbController dbController, int viewId)
        {
            // This binds "viewId", unlike CreateViewIdParams, which binds "id". Pick the one whose
            // name matches the query.
            return new IDbDataParameter[1]
            {
                dbController.CreateParameter("viewId", viewId)
            };
        }

        #endregion View

        /// <summary>
        /// Make query parameters list by device Id
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateDeviceIdParam(IDbController dbController, string deviceId)
        {
            // This matches the @deviceId placeholder in SelectStaticViewsIdsThatContainDevice.
            return new IDbDataParameter[1]
            {
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary>
        /// Getting parent folder id
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="parentFolderId">parent folder id</param>
        /// <returns></returns>
        internal static IDbDataParameter[] CreateParentFolderId(IDbController dbController,int? parentFolderId)
        {
            // A null value binds to NULL. Unlike the view helpers, 0 is passed through as 0 and is
            // not turned into NULL.
            return new IDbDataParameter[1]
            {
                dbController.CreateParameter("parentFolderId",parentFolderId)
            };        
        }

        /// <summary>
        /// Create the parameters of the query for updating the folder
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="parentFolderId">Parent folder id</param>
        /// <param name="currentParentFolder">Current parent folder id</param>
        /// <param name="position">Position</param>
        /// <returns></returns>
        internal static IDbDataParameter[] UpdatingFolder(IDbController dbController, int? parentFolderId, int? currentParentFolder, int position )
        {
            // The old parent is bound as "current_parent_folder", which is snake_case, unlike the
            // other names. The query text must use that exact spelling.
            return new IDbDataParameter[3]
            {
                dbController.CreateParameter("parentFolderId",parentFolderId),
                dbController.CreateParameter("positionId", position),
                dbController.CreateParameter("current_parent_folder",currentParentFolder),
            };
        }

        /// <summary>
        /// Create parameters for updating parent folder
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="parentId">parent id</param>
        /// <param name="position">position</param>
        /// <returns></returns>
        internal static IDbDataParameter[] UpdateNewParentFolder(IDbController dbController, int? parentId, int position)
        {
            // This overload binds the new parent and its position only, with no node id.
            return new IDbDataParameter[2]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("positionId", position)
            };
        }

        /// <summary>
        /// Creates the query parameters to update the parent folder
        /// </summary>
        /// <param name="dbController">Db controller</param>
        /// <param name="currentPosition">current position</param>
        /// <param name="nodeId">node Id</param>
        /// <returns></returns>
        internal static IDbDataParameter[] UpdateNewParentFolder(IDbController dbController, int currentPosition, int nodeId)
        {
            // This overload binds a node id and its current position, even though it shares a name
            // with the parent/position overload. Because both arguments are int, a call with two
            // int values resolves here.
            return new IDbDataParameter[2]
            {
                dbController.CreateParameter("nodeId", nodeId),
                dbController.CreateParameter("current_position", currentPosition),
            };
        }

        /// <summary>
        /// Create parameters for neeting the number of copies of the view
        /// </summary>
        /// <param name="dbController">Db controller</param>
        /// <param name="parentId">Parent folder id</param>
        /// <param name="name">View name</param>
        /// <returns></returns>
        internal static IDbDataParameter[] GetCountViews(IDbController dbController, int? parentId, string name)
        {
            // Parent 0 is treated as root (NULL). The name gets a leading "%" so that a LIKE match
            // finds names ending in it. For example, "View" becomes "%View", which matches "Copy
            // of View".
            return new IDbDataParameter[2]
            {
                dbController.CreateParameter("parentFolderId", parentId == 0 ? default(int?) : parentId),
                dbController.CreateParameter("@endName", "%"+name)
            };
        }

        /// <summary>
        /// Create view name type check parameters
        /// </summary>
        /// <param name="dbController">Db controller</param>
        /// <param name="parentId">Parent folder id</param>
        /// <param name="name">View name</param>
        /// <returns></returns>
        internal static IDbDataParameter[] CheckName(IDbController dbController, int? parentId, string name)
        {
            // The name is matched exactly, with no wildcard. Parent 0 is passed as 0 and is not
            // turned into NULL.
            return new IDbDataParameter[2]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("name",name)
            };
        }
    }
}
