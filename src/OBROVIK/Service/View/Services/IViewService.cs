using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Enums;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Service.View.Services
{
    /// <summary>
    /// Folders and views of devices, and the export tasks that run over them.
    /// </summary>
    public interface IViewService
    {
        int AddFolder(string name, int? parentFolder);
        bool RenameFolder(int folderId, string name);
        bool DeleteFolder(int folderId);
        FolderModel GetFolder(int folderId);
        IEnumerable<Node> GetFolders();
        IEnumerable<Node> GetFoldersForDashboard();
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);
        bool UpdateParentFolder(int folderId, int? parentFolderId);
        bool IsFolderExist(string name, int? parentFolderId);

        IEnumerable<ViewModel> GetViews(int folderId);
        ViewModel GetView(int viewId);
        int? AddView(ViewModel view, int folderId);
        bool EditView(ViewModel view, int folderId);
        bool EditDynamicView(ViewModel view, int folderId);
        int? CloneView(int viewId, string language);
        bool DeleteView(int viewId);
        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);
        bool IsViewExist(string name, int? parentFolderId);
        IEnumerable<ColumnsTypes> GetColumns(int viewId);
        IEnumerable<ViewListModel> GetViewList(bool isDefaultViewNeeded);

        /// <summary>
        /// Null when the view does not exist.
        /// </summary>
        DeviceViewInfo GetViewBaseInfo(int viewId);

        /// <summary>
        /// Null when the view does not exist.
        /// </summary>
        IEnumerable<string> GetViewDeviceIds(int viewId);

        List<int> GetViewsIds(string deviceId);

        /// <summary>
        /// Schedules the export of a view; columns default to the view's own.
        /// </summary>
        Task<int> CreateExportTaskAsync(int viewId, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string language);

        /// <summary>
        /// Schedules the export of the deleted devices.
        /// </summary>
        Task<int> CreateExportTaskAsync(ExportFormat exportFormat, string language);

        Task<int> CreateExportDevicesTaskAsync(IEnumerable<string> devices, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string language);

        /// <summary>
        /// The result of the export task's operation as the task manager keeps it.
        /// </summary>
        Task<string> GetTempOperationDetails(int taskId);

        /// <summary>
        /// A zip archive of the files an export task produced; null when there are none.
        /// </summary>
        Task<Stream> GenerateResult(int taskId, SubOperationType resultType);

        string GenerateExportFileName(SubOperationType resultType, int viewId, int taskId, string date);

        /// <summary>
        /// The file the export of the view produced; null for an unknown task or another view's.
        /// </summary>
        Task<Stream> GetExportResultAsync(int taskId, int viewId);
    }
}
