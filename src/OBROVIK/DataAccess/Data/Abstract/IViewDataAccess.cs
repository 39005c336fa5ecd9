using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Provides methods related to folders and default views.
    /// </summary>
    public interface IViewDataAccess
    {
        /// <summary>
        /// Adds the folder.
        /// </summary>
        /// <param name="name">The folder name.</param>
        /// <param name="parentFolder">The parent folder.</param>
        /// <returns>
        /// Identifier of added folder
        /// </returns>
        int AddFolder(string name, int? parentFolder);

        /// <summary>
        /// Deletes the folder.
        /// </summary>
        /// <param name="folderId">The folder identifier.</param>
        /// <returns>
        /// True if removed false when not removed
        /// </returns>
        bool DeleteFolder(int folderId);

        /// <summary>
        /// Gets the folder.
        /// </summary>
        /// <param name="folderId">The folder identifier.</param>
        /// <returns></returns>
        FolderModel GetFolder(int folderId);

        /// <summary>
        /// Gets the folders.
        /// </summary>
        /// <returns></returns>
        IEnumerable<Node> GetFolders();

        /// <summary>
        /// Gets the folders.
        /// </summary>
        /// <param name="views">The views.</param>
        /// <returns></returns>
        IEnumerable<Node> GetFolders(IEnumerable<BasicListViewValue> views);

        /// <summary>
        /// Renames the folder.
        /// </summary>
        /// <param name="folderId">The folder identifier.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        bool RenameFolder(int folderId, string name);

        /// <summary>
        /// Determines whether [is view exists] [the specified view identifier].
        /// </summary>
        /// <param name="viewId">The view identifier.</param>
        /// <returns>
        ///   <c>true</c> if [is view exists] [the specified view identifier]; otherwise, <c>false</c>.
        /// </returns>
        bool IsViewExists(int viewId);

        /// <summary>
        /// Determines whether [is view exists] [the specified parent folder identifier].
        /// </summary>
        /// <param name="parentFolderId">The parent folder identifier.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [is view exists] [the specified parent folder identifier]; otherwise, <c>false</c>.
        /// </returns>
        bool IsViewExists(int? parentFolderId, string name);

        /// <summary>
        /// Adds the view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="folderId">The folder identifier.</param>
        /// <returns>Identifier of added view. <c>Null</c> if error occurred.</returns>
        int? AddView(ViewModel view, int folderId);

        /// <summary>
        /// Returns whether the view was saved under the given folder, in the same manner as
        /// EditDynamicView.
        /// </summary>
        bool EditView(ViewModel view, int folderId);

        /// <summary>
        /// Edits the dynamic view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="folderId">The folder identifier.</param>
        /// <returns>True if data is properly saved otherwise return fals</returns>
        bool EditDynamicView(ViewModel view, int folderId);

        /// <summary>
        /// Clones the view.
        /// </summary>
        /// <param name="viewId">The view identifier.</param>
        /// <param name="lang">The language.</param>
        /// <param name="featureSet">The feature set.</param>
        /// <returns>
        /// Clone view id
        /// </returns>
        int? CloneView(int viewId, string lang, FeatureSet featureSet);

        /// <summary>
        /// Deletes the view.
        /// </summary>
        /// <param name="viewId">The view identifier.</param>
        /// <returns>
        /// True if removed false when not removed
        /// </returns>
        bool DeleteView(int viewId);

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <param name="viewId">The view identifier.</param>
        /// <param name="featureSet">The feature set.</param>
        /// <returns></returns>
        ViewModel GetView(int viewId, FeatureSet featureSet);

        /// <summary>
        /// Gets the views.
        /// </summary>
        /// <param name="folderId">The folder identifier.</param>
        /// <returns></returns>
        IEnumerable<ViewModel> GetViews(int folderId);

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <param name="viewId">The view identifier.</param>
        /// <param name="featureSet">The feature set.</param>
        /// <returns></returns>
        IEnumerable<ColumnsTypes> GetColumns(int viewId, FeatureSet featureSet);

        /// <summary>
        /// Gets the view base information.
        /// If view is dynamic this method select only basic information about view
        /// columns are not contained.
        /// </summary>
        /// <param name="viewId">The view identifier.</param>
        /// <returns></returns>
        ViewModel GetViewBaseInfo(int viewId);

        /// <summary>
        /// Check if folder exist.
        /// </summary>
        /// <param name="folderId">The folder identifier.</param>
        /// <returns></returns>
        bool FolderExist(int folderId);

        /// <summary>
        /// The position argument places the folder among its siblings; a null parent folder moves
        /// it to the root.
        /// </summary>
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);

        /// <summary>
        /// Lists the view nodes held directly in the given folder.
        /// </summary>
        IEnumerable<ViewNode> GetViewsNode(int folderId);

        /// <summary>
        /// Limits the view nodes of the folder to those in the supplied view list.
        /// </summary>
        IEnumerable<ViewNode> GetViewsNode(int folderId, IEnumerable<BasicListViewValue> views);

        /// <summary>
        /// Lists the views that sit at the root, outside any folder.
        /// </summary>
        IEnumerable<ViewNode> GetRootViews();

        /// <summary>
        /// Moves a folder under a new parent without giving a position; a null parent moves it to
        /// the root.
        /// </summary>
        bool UpdateParentFolder(int folderId, int? parentFolderId);

        /// <summary>
        /// Moves a view to another folder at a given position; a null parent folder moves it to the
        /// root.
        /// </summary>
        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);

        /// <summary>
        /// Checks for a folder with the same name under the same parent, so duplicate sibling names
        /// can be caught before an insert.
        /// </summary>
        bool IsFolderExists(int? parentFolderId, string name);

        /// <summary>
        /// Gets list of views currently associated with device.
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <returns>List of View Ids</returns>
        List<int> GetViewsIds(string deviceId);
    }
}
