/*
 * Passes folder and view operations through to the view data access, adding the feature set to
 * view reads and a parent check to folder creation. Exports are scheduled as non-persistent
 * task-manager tasks with JSON parameters. Their results are read back later from the task's
 * temporary operation details, where each result's JSON names a file in the file storage.
 * GenerateResult zips every such file of a task, while GetExportResultAsync returns the single
 * file produced for one view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Enums;
using OBROVIK.Utility.DomainModel.DeviceList.Exceptions;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;

namespace OBROVIK.Service.View.Services
{
    /// <summary>
    /// Folders and views through the view data access; exports run as temporary tasks of the task
    /// manager, whose export worker (ExportController) stores the file in the file storage and
    /// returns its id under the operation's sub-operation name.
    /// </summary>
    public class ViewService : IViewService
    {
        private readonly IViewDataAccess viewDataAccess;
        private readonly IDeviceDataAccess deviceDataAccess;
        private readonly ITaskManagerClient taskClient;
        private readonly IFileStorage fileStorage;
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Read once at construction and passed to the data access for view, column and clone
        /// calls.
        /// </summary>
        private readonly FeatureSet featureSet;

        public ViewService(IViewDataAccess viewDataAccess, IDeviceDataAccess deviceDataAccess, ITaskManagerClient taskClient,
            IFileStorage fileStorage, IHttpContextAccessor httpContextAccessor, IOptions<AppSettings> settings)
        {
            this.viewDataAccess = viewDataAccess;
            this.deviceDataAccess = deviceDataAccess;
            this.taskClient = taskClient;
            this.fileStorage = fileStorage;
            this.httpContextAccessor = httpContextAccessor;
            this.featureSet = settings.Value.FeatureSet;
        }

        #region Folders

        public int AddFolder(string name, int? parentFolder)
        {
            // A parent id that does not exist is rejected here; a null parent skips the check.
            if (parentFolder.HasValue && !viewDataAccess.FolderExist(parentFolder.Value))
            {
                throw new ArgumentException("Parent folder not found", nameof(parentFolder));
            }

            return viewDataAccess.AddFolder(name, parentFolder);
        }

        public bool RenameFolder(int folderId, string name) => viewDataAccess.RenameFolder(folderId, name);

        public bool DeleteFolder(int folderId) => viewDataAccess.DeleteFolder(folderId);

        public FolderModel GetFolder(int folderId) => viewDataAccess.GetFolder(folderId);

        public IEnumerable<Node> GetFolders() => viewDataAccess.GetFolders();

        /// <summary>
        /// The dashboard tree leaves out the default view of all devices.
        /// </summary>
        public IEnumerable<Node> GetFoldersForDashboard() => viewDataAccess.GetFolders(new[] { BasicListViewValue.Default });

        public bool UpdateParentFolder(int folderId, int? parentFolderId, int position) =>
            viewDataAccess.UpdateParentFolder(folderId, parentFolderId, position);

        public bool UpdateParentFolder(int folderId, int? parentFolderId) => viewDataAccess.UpdateParentFolder(folderId, parentFolderId);

        public bool IsFolderExist(string name, int? parentFolderId) => viewDataAccess.IsFolderExists(parentFolderId, name);

        #endregion

        #region Views

        public IEnumerable<ViewModel> GetViews(int folderId) => viewDataAccess.GetViews(folderId);

        public ViewModel GetView(int viewId) => viewDataAccess.GetView(viewId, featureSet);

        public int? AddView(ViewModel view, int folderId) => viewDataAccess.AddView(view, folderId);

        public bool EditView(ViewModel view, int folderId) => viewDataAccess.EditView(view, folderId);

        public bool EditDynamicView(ViewModel view, int folderId) => viewDataAccess.EditDynamicView(view, folderId);

        public int? CloneView(int viewId, string language) => viewDataAccess.CloneView(viewId, language, featureSet);

        public bool DeleteView(int viewId) => viewDataAccess.DeleteView(viewId);

        public bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position) =>
            viewDataAccess.UpdateParentFolderForView(viewId, parentFolderId, position);

        public bool IsViewExist(string name, int? parentFolderId) => viewDataAccess.IsViewExists(parentFolderId, name);

        public IEnumerable<ColumnsTypes> GetColumns(int viewId) => viewDataAccess.GetColumns(viewId, featureSet);

        /// <summary>
        /// The views of the folder tree with their device counts; the views outside any folder
        /// are added when asked for.
        /// </summary>
        public IEnumerable<ViewListModel> GetViewList(bool isDefaultViewNeeded)
        {
            // Folders are flattened to the views they contain, at any depth.
            var nodes = ViewNodes(viewDataAccess.GetFolders());
            if (isDefaultViewNeeded)
            {
                // Views outside any folder are appended only on request.
                nodes = nodes.Concat(viewDataAccess.GetRootViews());
            }

            return nodes.Select(node => new ViewListModel
            {
                ViewId = node.Id,
                Name = node.Name,
                DeviceCount = GetViewDeviceIds(node.Id)?.Count() ?? 0
            }).ToList();
        }

        public DeviceViewInfo GetViewBaseInfo(int viewId)
        {
            var deviceIds = GetViewDeviceIds(viewId);
            // Null means the view is missing; the name comes from a second lookup and can be null
            // even when the devices are counted.
            return deviceIds == null ? null : new DeviceViewInfo { ViewName = viewDataAccess.GetViewBaseInfo(viewId)?.Name, NumberOfDevices = deviceIds.Count() };
        }

        public IEnumerable<string> GetViewDeviceIds(int viewId)
        {
            var view = GetView(viewId);
            // ToList runs the device query once, so callers can count and enumerate the result
            // without repeating the query.
            return view == null ? null : deviceDataAccess.GetDeviceIdsForView(view).ToList();
        }

        public List<int> GetViewsIds(string deviceId) => viewDataAccess.GetViewsIds(deviceId);

        private static IEnumerable<ViewNode> ViewNodes(IEnumerable<Node> nodes) =>
            (nodes ?? Enumerable.Empty<Node>()).SelectMany(node => node is FolderNode folder ? ViewNodes(folder.Nodes) : new[] { node as ViewNode });

        #endregion

        #region Export

        public async Task<int> CreateExportTaskAsync(int viewId, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string language)
        {
            // An unknown view throws before any task is scheduled.
            var view = GetView(viewId) ?? throw new ViewNotFoundException(viewId);
            // Null or empty columns fall back to the view's own columns.
            var parameters = new ExportViewParams(view.Id, view.Name, view.ViewType, columns != null && columns.Any() ? columns : view.Columns, exportFormat)
            {
                ClientLocale = language
            };

            // The task's target is the view id as text, which GetExportResultAsync later matches.
            return await ScheduleExportTask(OperationType.ExportView, viewId.ToString(), parameters);
        }

        public async Task<int> CreateExportTaskAsync(ExportFormat exportFormat, string language)
        {
            // Deleted devices have no view id or name, so the fixed deleted-devices column set is
            // used.
            var parameters = new ExportViewParams(null, null, ViewType.DeletedDevices, ColumnIdToDbNameConverter.DeletedDevicesColumns, exportFormat)
            {
                ClientLocale = language
            };

            return await ScheduleExportTask(OperationType.ExportView, ViewType.DeletedDevices.ToString(), parameters);
        }

        public async Task<int> CreateExportDevicesTaskAsync(IEnumerable<string> devices, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string language)
        {
            // Both lists must be non-empty; otherwise nothing is scheduled.
            if (devices == null || !devices.Any() || columns == null || !columns.Any())
            {
                throw new ArgumentException("Devices and columns are required");
            }

            var parameters = new ExportDevicesWithColumns
            {
                DeviceIds = devices,
                Columns = columns,
                ExportFormat = exportFormat,
                ClientLocale = language
            };

            // The target is the device count as text; for example, three devices give "3".
            return await ScheduleExportTask(OperationType.ExportDevices, devices.Count().ToString(), parameters);
        }

        public async Task<string> GetTempOperationDetails(int taskId)
        {
            var results = await taskClient.GetTempOpDetails(taskId);
            // Only the first operation's JSON result is returned; null when the task has no
            // details.
            return results?.FirstOrDefault()?.jsonResult;
        }

        public async Task<Stream> GenerateResult(int taskId, SubOperationType resultType)
        {
            // The by-device report result reads the device export's files; every other type reads
            // view export results.
            var exportType = resultType == SubOperationType.ByDeviceReportResultGet
                ? SubOperationType.ExportDevicesWithColumns
                : SubOperationType.ExportView;
            var results = await taskClient.GetTempOpDetails(taskId);
            // Results without JSON, and results whose JSON yields no file id, are skipped.
            var fileIds = (results ?? Enumerable.Empty<OBROVIK.Utility.DomainModel.TaskManager.TempOperationResult>())
                .Where(result => !string.IsNullOrEmpty(result.jsonResult))
                .Select(result => taskClient.GetResultFromJsonResult(result.jsonResult, exportType))
                .Where(fileId => fileId != null)
                .ToList();
            // Returns null instead of an empty archive when the task produced no files.
            if (!fileIds.Any())
            {
                return null;
            }

            var archive = new MemoryStream();
            // leaveOpen true keeps the memory stream usable after the archive is disposed, which
            // is when the zip directory is written.
            using (var zip = new ZipArchive(archive, ZipArchiveMode.Create, true))
            {
                foreach (var fileId in fileIds)
                {
                    var file = await fileStorage.RetrieveFile(fileId);
                    // Files missing from storage are left out of the archive.
                    if (file?.FileStream == null)
                    {
                        continue;
                    }

                    // Entries are named by the files' friendly names, so two files with the same
                    // name give two entries with that name.
                    using (var entry = zip.CreateEntry(file.FriendlyFileName).Open())
                    {
                        file.FileStream.CopyTo(entry);
                    }
                }
            }

            // Rewinds the stream so the caller reads from the start; the returned stream belongs
            // to the caller.
            archive.Position = 0;
            return archive;
        }

        /// <summary>
        /// The view's name, the task and the date text, e.g. "Office-42-20240101.zip".
        /// </summary>
        public string GenerateExportFileName(SubOperationType resultType, int viewId, int taskId, string date)
        {
            // An unknown view falls back to the result type's name; for example, ExportView with
            // task 42 and an empty date gives "ExportView-42.zip".
            var name = viewDataAccess.GetViewBaseInfo(viewId)?.Name ?? resultType.ToString();
            return string.IsNullOrEmpty(date) ? $"{name}-{taskId}.zip" : $"{name}-{taskId}-{date}.zip";
        }

        public async Task<Stream> GetExportResultAsync(int taskId, int viewId)
        {
            var results = await taskClient.GetTempOpDetails(taskId);
            // Only the operation whose target is this view's id counts, so a task made for another
            // view yields null.
            var result = results?.FirstOrDefault(r => r.target == viewId.ToString() && !string.IsNullOrEmpty(r.jsonResult));
            var fileId = result == null ? null : taskClient.GetResultFromJsonResult(result.jsonResult, SubOperationType.ExportView);
            if (fileId == null)
            {
                return null;
            }

            // Also null when the file is missing from storage.
            return (await fileStorage.RetrieveFile(fileId))?.FileStream;
        }

        /// <summary>
        /// One temporary task with one operation on a list target; the worker reads the parameters.
        /// </summary>
        private async Task<int> ScheduleExportTask(OperationType operationType, string target, object parameters)
        {
            // One operation on a list target, with the parameters serialized to JSON and the
            // current user's login; without an HTTP context, the user principal passed is null.
            var request = ScheduleTaskRequestHelper.BuildScheduleTaskRequest(new[] { operationType }, TargetType.List, target,
                JsonConvert.SerializeObject(parameters), TaskType.DeviceList, RequestUserService.GetUserLogin(httpContextAccessor.HttpContext?.User));
            // A non-persistent task is what GetTempOpDetails later reads back as temporary
            // operation details.
            request.Persistent = false;

            return await taskClient.ScheduleTask(request);
        }

        #endregion
    }
}
