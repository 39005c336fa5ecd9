/*
 * Exposes an HTTP API over a tree of folders that hold saved device views, also called reports. It
 * covers creating, renaming, moving and deleting folders and views, reading them along with their
 * columns and device ids, and starting and downloading exports. Most actions validate ids and
 * names themselves and then delegate to the injected view service; the only shared state is that
 * service, plus the logger and export plumbing handed to the ExportController base. The add,
 * rename, edit and move actions catch database exceptions from either a Firebird or a SQL Server
 * client and map unique-index violations to 409 Conflict; any other caught database error falls
 * through to the service's false, zero or null result. Exports take two calls: an export action
 * returns a task id, and a later download action uses that id to stream a zip or CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Net.Http.Headers;
using OBROVIK.Utility.Common.DocumentationExamples.DeviceList;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Enums;
using OBROVIK.Utility.DomainModel.DeviceList.Exceptions;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Export.Controllers;
using OBROVIK.Worker.Export.Services;
using Swashbuckle.SwaggerGen.Annotations;

namespace OBROVIK.Service.View.Controllers
{
    [ApplicationRoute(typeof(ViewServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(ViewsController))]
    public class ViewsController : ExportController<ViewsController>
    {
        /// <summary>
        /// The only dependency the actions call directly. The logger field used throughout is not
        /// declared here; it comes from the ExportController base.
        /// </summary>
        private readonly Services.IViewService viewService;

        /// <summary>
        /// Built by dependency injection. Note that the base constructor takes requestContainer
        /// before workerService, which is the reverse of the order in this signature.
        /// </summary>
        public ViewsController(Services.IViewService viewService,
            IExportService workerService,
            IRequestContainer requestContainer,
            ILogger<ViewsController> _logger) : base(requestContainer, workerService, _logger)
        {
            this.viewService = viewService;
        }

        #region Folders

        /// <summary>
        /// Добавление папки
        /// </summary>
        /// <param name="name">Название папки</param>
        /// <param name="parentFolder">Id родительской папки (optional)</param>
        /// <returns>Id папки</returns>
        [HttpPost]
        [Route("folders")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.Created, type: typeof(int))]
        [Versions(new[] { "v0.8" })]
        public IActionResult Add([FromBody] string name, [FromQuery] int? parentFolder = null)
        {
            // Stays 0 unless AddFolder returns an id. A caught database error that is not a
            // unique-index violation also leaves it at 0, and the check after the try turns that
            // into 400.
            var idFolder = 0;
            // Checks run in this order, so a request with an empty name and a bad parent reports
            // only the name problem.
            if (string.IsNullOrEmpty(name)) return BadRequest("A name cannot be null or empty");
            // A name of exactly 64 characters passes; a 65-character name is rejected.
            if (name.Length > 64) return BadRequest("A name cannot be greater than 64");
            // This is a lifted comparison on a nullable int, so a null parentFolder compares false
            // and passes. Only explicit values of 0 or below are rejected, and null reaches
            // AddFolder unchanged.
            if (parentFolder <= 0) return BadRequest("A parent folder id cannot be less or equal 0");
            logger.LogDebug("Adding folder ", name);
            try
            {
                // Any exception other than the ones caught below leaves the action uncaught.
                idFolder = viewService.AddFolder(name, parentFolder);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (ArgumentException)
            {
                // Every ArgumentException from AddFolder is reported as a missing parent folder,
                // whatever caused it.
                return NotFound("Specified parent folder was not found");
            }
            if (idFolder == 0) return BadRequest("Folder was not created");
            // Answers 201 Created with a Location that points to the Get action of this controller
            // with folderId set to the new id. For example, id 42 links to folders/42. The body is
            // the bare id.
            return new CreatedAtActionResult("Get", "Views", new { folderId = idFolder }, idFolder);
        }

        /// <summary>
        /// Редактирование имени папки
        /// </summary>
        /// <param name="folderId">Id папки</param>
        /// <param name="name">Название папки</param>
        [HttpPut]
        [Route("folders/{folderId}")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, type: typeof(System.Net.HttpStatusCode))]
        [Versions(new[] { "v0.8" })]
        public IActionResult Rename(int folderId, [FromBody] string name)
        {
            // Here the id is checked between the two name checks. A 65-character name with
            // folderId 0 therefore fails on the id, not on the length.
            if (string.IsNullOrEmpty(name)) return BadRequest("A name cannot be null or empty");
            if (folderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            if (name.Length > 64) return BadRequest("A name cannot be greater than 64");
            logger.LogDebug("Renaming folder to {0} (folder id - {1})", name, folderId);
            // Starts as false, so a caught non-conflict database error ends as 404, the same as a
            // RenameFolder result of false.
            var renameResult = false;
            try
            {
                renameResult = viewService.RenameFolder(folderId, name);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }

            // A false result is reported as not found, although the service may return false for
            // reasons other than a missing folder.
            if (!renameResult) return NotFound("A folder was not renamed");
            return Ok();
        }

        /// <summary>
        /// Удаление папки
        /// </summary>
        /// <param name="folderId">Id папки</param>
        [HttpDelete]
        [Route("folders/{folderId}")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(System.Net.HttpStatusCode.OK, type: typeof(int))]
        [Versions(new[] { "v0.8" })]
        public IActionResult Delete(int folderId)
        {
            // Only positive ids reach the service. This action has no try block, so an exception
            // thrown by DeleteFolder propagates out of the action.
            if (folderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug("Deleting folder (folder id - {0})", folderId);
            // A false result from DeleteFolder is the only signal of failure, and it becomes 404.
            if (!viewService.DeleteFolder(folderId)) return NotFound("A folder was not deleted");
            return Ok();
        }

        /// <summary>
        /// Получение папки
        /// </summary>
        /// <param name="folderId">Id папки</param>
        /// <returns>Объект папки</returns>
        [HttpGet]
        [Route("folders/{folderId}")]
        [Produces(typeof(FolderModel))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(FolderModel))]
        [SwaggerResponseExamplesAttribute(typeof(FolderModel), typeof(FolderModelExample))]
        [Versions(new[] { "v0.8" })]
        public IActionResult Get(int folderId)
        {
            if (folderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug("Getting folder by id (folder id - {0})", folderId);
            // A null result from GetFolder is the only not-found signal; this action handles no
            // exceptions.
            var folder = viewService.GetFolder(folderId);
            if (folder == null) return NotFound("Folder was not found");
            return new JsonResult(folder);
        }

        /// <summary>
        /// Получение древа папок
        /// </summary>
        /// <returns>Список папок</returns>
        [HttpGet]
        [Route("folders")]
        [Produces(typeof(IEnumerable<Node>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<Node>))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetFolders()
        {
            // A null result from the service is replaced with an empty list, so the client always
            // gets a JSON array rather than null.
            return new JsonResult(viewService.GetFolders() ?? new List<Node>());
        }

        /// <summary>
        /// Получение древа папок (для дашборда)
        /// </summary>
        /// <returns>Список папок</returns>
        [HttpGet]
        [Route("folders-for-dashboard")]
        [Produces(typeof(IEnumerable<Node>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<Node>))]
        [Versions(new[] { "v0.9" })]
        public IActionResult GetFoldersForDashboard()
        {
            // Uses the same null-to-empty handling as GetFolders; only the service call and the
            // v0.9 version differ.
            return new JsonResult(viewService.GetFoldersForDashboard() ?? new List<Node>());
        }

        #endregion

        #region Views

        /// <summary>
        /// Получение списка всех отчетов в папке
        /// </summary>
        /// <param name="folderId">Id папки</param>
        /// <returns>Список отчетов</returns>
        [HttpGet]
        [Route("folders/{folderId}/views")]
        [Produces(typeof(IEnumerable<ViewModel>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<ViewModel>))]
        [SwaggerResponseExamplesAttribute(typeof(IEnumerable<ViewModel>), typeof(ViewModelsExample))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetViews(int folderId)
        {
            // Only a positive id is passed to the service. An unknown folder is not distinguished
            // here and yields whatever the service returns, or an empty array if that is null.
            if (folderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug("Getting views in the folder by folder id (folder id - {0})", folderId);
            return new JsonResult(viewService.GetViews(folderId) ?? new List<ViewModel>());
        }

        /// <summary>
        /// Добавление динамического отчета в папку
        /// </summary>
        /// <param name="model">Объект представления</param>
        /// <param name="folderId">Id папки</param>
        /// <returns>Id нового отчета</returns>
        [HttpPost]
        [Route("folders/{folderId:int}/views/dynamic")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.Created, type: typeof(int))]
        [Versions(new[] { "v0.8" })]
        public IActionResult AddDynamic(int folderId, [FromBody] DynamicViewModel model)
        {
            // DynamicViewModel is passed as a ViewModel, so both add routes share AddView and
            // differ only in the body type that JSON binds to.
            return AddView(model, folderId);
        }

        /// <summary>
        /// Добавление статического отчета в папку
        /// </summary>
        /// <param name="model">Объект представления</param>
        /// <param name="folderId">Id папки</param>
        /// <returns>Id нового отчета</returns>
        [HttpPost]
        [Route("folders/{folderId:int}/views/fixed")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.Created, type: typeof(int))]
        [Versions(new[] { "v0.8" })]
        public IActionResult AddFixed(int folderId, [FromBody] StaticViewModel model)
        {
            // Same path as AddDynamic, with a StaticViewModel body.
            return AddView(model, folderId);
        }

        /// <summary>
        /// Shared by AddDynamic and AddFixed. The model's own IsValidData decides whether its
        /// fields are acceptable. Unlike the other folder checks, folderId 0 passes here and goes
        /// on to the service along with positive ids.
        /// </summary>
        private IActionResult AddView(ViewModel model, int folderId)
        {
            // A missing or unbindable body arrives as null and is rejected together with invalid
            // models.
            if (model == null || !model.IsValidData()) return BadRequest("A view model is invalid");
            if (folderId < 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug("Creating new view ", model.Name);

            // Создание и возврат результата
            int? viewId = null;
            // viewId is null until the service returns a value. It stays null when a non-conflict
            // database error is caught, and that case is then reported as 404.
            try
            {
                // The service receives the base ViewModel. Which kind of view it stores depends on
                // the runtime type bound from the route that was called.
                viewId = viewService.AddView(model, folderId);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            if (!viewId.HasValue) return NotFound("View was not added");
            // Answers 201 with a Location that targets GetView at views/{viewId}; the body is the
            // new view id.
            return new CreatedAtActionResult("GetView", "Views", new { viewId = viewId }, viewId);
        }

        /// <summary>
        /// Редактирование динамического отчета
        /// </summary>
        /// <param name="model">Объект представления</param>
        /// <param name="folderId">Id папки, если 0, то обновлять папку не нужно</param>
        [HttpPut]
        [Route("folders/{folderId:int}/views/dynamic")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(System.Net.HttpStatusCode))]
        [Versions(new[] { "v0.8" })]
        public IActionResult EditDynamic(int folderId, [FromBody] DynamicViewModel model)
        {
            // The model check runs first, so an invalid model hides any problem with its id.
            if (model == null || !model.IsValidData()) return BadRequest("A view model is invalid");
            // An edit needs an existing id in the body: null, 0 or a negative value is rejected
            // before the service is called. For example, Id 5 with folderId 0 goes on to the
            // service.
            if (!model.Id.HasValue || model.Id.Value <= 0) return BadRequest("A view id cannot be less or equal 0");
            if (folderId < 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug("Editing view {0} (view id - {1})", model.Name, model.Id);
            var editResult = false;
            try
            {
                // Dynamic views go through EditDynamicView. EditFixed runs the same checks and
                // calls EditView instead.
                editResult = viewService.EditDynamicView(model, folderId);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }

            // A false result is reported as 400, not 404, and that includes a false left behind by
            // a caught non-conflict database error.
            if (!editResult) return BadRequest("A view was not edited");
            return Ok();
        }

        /// <summary>
        /// Редактирование статического отчета
        /// </summary>
        /// <param name="model">Объект представления</param>
        /// <param name="folderId">Id папки, если 0, то обновлять папку не нужно</param>
        [HttpPut]
        [Route("folders/{folderId:int}/views/fixed")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(System.Net.HttpStatusCode))]
        [Versions(new[] { "v0.8" })]
        public IActionResult EditFixed(int folderId, [FromBody] StaticViewModel model)
        {
            // Same guard sequence as EditDynamic, applied to a StaticViewModel body.
            if (model == null || !model.IsValidData()) return BadRequest("A view model is invalid");
            if (!model.Id.HasValue || model.Id.Value <= 0) return BadRequest("A view id cannot be less or equal 0");
            if (folderId < 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug("Editing view {0} (view id - {1})", model.Name, model.Id);
            var editResult = false;
            try
            {
                // This is the only step that differs from EditDynamic.
                editResult = viewService.EditView(model, folderId);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }

            // Same 400 mapping as EditDynamic.
            if (!editResult) return BadRequest("A view was not edited");
            return Ok();
        }

        /// <summary>
        /// Клонирование отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        [HttpGet]
        [Route("views/{viewId}/clone")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.Created, type: typeof(int))]
        [Versions(new[] { "v0.8" })]
        public IActionResult Clone(int viewId)
        {
            // Although this is a GET, it creates a new view and answers 201 Created.
            if (viewId <= 0) return BadRequest("A view id cannot be less or equal 0");
            logger.LogDebug("Cloning view (view id - {0})", viewId);

            // Takes the first comma-separated entry of Accept-Language exactly as sent, without
            // removing its quality value. For example, "ru-RU,ru;q=0.9" gives "ru-RU", while
            // "en;q=0.8,ru" gives "en;q=0.8".
            string language = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
            // The language is passed to CloneView with the source id. A null result means nothing
            // was cloned and becomes 404.
            var cloneViewId = viewService.CloneView(viewId, language);

            if (!cloneViewId.HasValue) return NotFound("View was not cloned");
            // Location points to GetView for the new copy; the body is the clone's id.
            return new CreatedAtActionResult("GetView", "Views", new { viewId = cloneViewId }, cloneViewId);
        }

        /// <summary>
        /// Удаление отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        [HttpDelete]
        [Route("views/{viewId}")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK)]
        [Versions(new[] { "v0.8" })]
        public IActionResult DeleteView(int viewId)
        {
            // Only positive ids reach the service.
            if (viewId <= 0) return BadRequest("A view id cannot be less or equal 0");
            logger.LogDebug("Deleting view (view id - {0})", viewId);
            // Same shape as Delete for folders: no exception handling, and a false result becomes
            // 404.
            if (!viewService.DeleteView(viewId)) return NotFound("View was not deleted");
            return Ok();
        }

        /// <summary>
        /// Экспорт результатов выполнения отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        /// <param name="exportFormat">Формат экспорта</param>
        /// <param name="columns">Колонки</param>
        /// <returns>taskId</returns>
        [HttpGet]
        [Route("views/{viewId}/export")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(int))]
        [Versions(new[] { "v0.8", "v0.9" })]
        public async Task<IActionResult> Export(int viewId, [FromQuery] ExportFormat exportFormat,
            [FromQuery] IEnumerable<ColumnsTypes> columns)
        {
            // viewId is not checked here. Bad ids are left to the service, and its
            // ArgumentException becomes 400 while ViewNotFoundException becomes 404.
            logger.LogDebug($"Exporting view (view id - {viewId})");

            // Each branch below assigns result. The finally block logs it with taskId, which stays
            // null when task creation failed.
            ActionResult result = null;
            int? taskId = null;
            try
            {
                string language = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                // Only creates the export task and returns its id as 200. The file itself is
                // fetched later, with that id, by one of the download actions.
                taskId = await viewService.CreateExportTaskAsync(viewId, exportFormat, columns, language);
                logger.LogDebug($"Exporting view. taskId - {taskId}");
                result = Ok(taskId);
            }
            catch (ArgumentException ex)
            {
                // The exception message is sent to the client as the 400 body.
                result = BadRequest(ex.Message);
            }
            catch (ViewNotFoundException ex)
            {
                result = NotFound(ex.Message);
            }
            catch (Exception ex)
            {
                // The general clause comes last, so anything not matched above becomes 500 with
                // the exception message as the body.
                result = StatusCode(500, ex.Message);
            }
            finally
            {
                // Runs on every path, including after the catch blocks, so each call leaves
                // exactly one summary log entry.
                logger.LogDebug($"Export({viewId}, {exportFormat}, columns) returned {result}. Task id: {taskId}");
            }

            return result;
        }

        /// <summary>
        /// Экспорт результатов актуального состояния устройств, 
        /// у которых удалены из набора данных отчета Задачи/Инциденты/Действия операторов
        /// </summary>
        /// <param name="exportFormat">Формат экспорта</param>
        /// <returns>taskId</returns>
        [HttpGet]
        [Route("views/deleted/export")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(int))]
        [Versions(new[] { "v0.8", "v0.9" })]
        public async Task<IActionResult> Export(
            [FromQuery] ExportFormat exportFormat)
        {
            // Exports without any view id by calling the service overload that takes only the
            // format and the language.
            logger.LogDebug($"Exporting deleted devices");

            ActionResult result = null;
            int? taskId = null;
            try
            {
                // Language is taken the same way as in Clone: the first Accept-Language entry as
                // sent.
                string language = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                // The returned task id is what the client later passes to a download route.
                taskId = await viewService.CreateExportTaskAsync(exportFormat, language);
                logger.LogDebug($"Exporting deleted devices. taskId - {taskId}");
                result = Ok(taskId);
            }
            catch (ArgumentException ex)
            {
                result = BadRequest(ex.Message);
            }
            catch (ViewNotFoundException ex)
            {
                result = NotFound(ex.Message);
            }
            catch (Exception ex)
            {
                // Any failure other than the two above becomes 500 carrying the exception message.
                result = StatusCode(500, ex.Message);
            }
            finally
            {
                logger.LogDebug(
                    $"Export deleted devices ({exportFormat}, columns) returned {result}. Task id: {taskId}");
            }

            return result;
        }

        /// <summary>
        /// Получение информации о задаче
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>Информация о задаче</returns>
        [HttpGet]
        [Route("views/export/tasks/{taskId}/details")]
        [Produces(typeof(string))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(string))]
        [Versions(new[] { "v0.8", "v0.9" })]
        public async Task<IActionResult> GetTempOperationDetails(int taskId)
        {
            // Only positivity is checked. Whatever string the service returns is sent with 200;
            // there is no not-found branch.
            if (taskId <= 0) return BadRequest("Invalid taskId");

            string groupInfo = await viewService.GetTempOperationDetails(taskId);
            return Ok(groupInfo);
        }

        /// <summary>
        /// Получить результаты экспорта задачи в виде архива Задачи/Инциденты с вложенными действиями операторов
        /// </summary>
        /// <param name="taskId">Идентификатор задачи (задачи)</param>
        /// <param name="viewId">Идентификатор отчёта (-1)</param>
        /// <param name="date">Метка даты из командной строки</param>
        [HttpGet]
        [Route("views/export/tasks/{taskId}")]
        [Produces(typeof(string))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(string))]
        [Versions(new[] { "v0.8", "v0.9" })]
        public async Task<IActionResult> DownloadResult([Required] int taskId, [FromQuery] string date, [FromQuery] int viewId = 0)
        {
            if (taskId <= 0) return BadRequest("Invalid taskId");

            // Fetches the result stream for the group-report sub-operation. A null stream means
            // the task is unknown and becomes 404.
            var fileStream = await viewService.GenerateResult(taskId, SubOperationType.GroupReportResultGet);
            if (fileStream == null) return NotFound("Task was not found");

            // viewId defaults to 0. Without a positive viewId the name is built here, so taskId 17
            // gives DownloadGroup-17.zip. With a positive viewId the service builds the name from
            // the sub-operation, view id, task id and the date string, which is passed unchecked.
            var zipFileName = viewId <= 0
                ? $"DownloadGroup-{taskId}.zip"
                : viewService.GenerateExportFileName(
                    SubOperationType.GroupReportResultGet, viewId, taskId, date);

            // FileStreamResult takes over the stream and disposes it after the response body is
            // written.
            return new FileStreamResult(fileStream, "application/zip")
            {
                FileDownloadName = zipFileName
            };
        }

        /// <summary>
        /// Получение результата выполнения задачи (отсутствует информация о колонках)
        /// </summary>
        /// <param name="taskId">Id задачи</param>
        /// <param name="date">Метка даты из командной строки</param>
        /// <returns>Zip-архив</returns>
        [HttpGet]
        [Route("views/export/devices/tasks/{taskId}")]
        [Produces(typeof(string))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(string))]
        [Versions(new[] { "v1.0", "v1.0" })]
        public async Task<IActionResult> DownloadTaskResult([Required] int taskId, [FromQuery] string date,
            [FromQuery] int viewId = 0)
        {
            if (taskId <= 0) return BadRequest("Invalid taskId");

            // Same flow as DownloadResult, but it requests the by-device sub-operation.
            var fileStream = await viewService.GenerateResult(taskId, SubOperationType.ByDeviceReportResultGet);
            if (fileStream == null) return NotFound("Task was not found");

            // Without a positive viewId, taskId 17 gives ExportDeviceWithColumns-17.zip; otherwise
            // the service names the file for the by-device sub-operation.
            var zipFileName = viewId <= 0
                ? $"ExportDeviceWithColumns-{taskId}.zip"
                : viewService.GenerateExportFileName(
                    SubOperationType.ByDeviceReportResultGet, viewId, taskId, date);

            // Sent as a zip attachment; the stream is disposed after the response is written.
            return new FileStreamResult(fileStream, "application/zip")
            {
                FileDownloadName = zipFileName
            };
        }

        /// <summary>
        /// Экспорт результатов выполнения отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        /// <param name="taskId">Id задачи</param>
        /// <returns>Zip-архив</returns>
        [HttpGet]
        [Route("views/{viewId}/export/tasks/{taskId}")]
        [Produces(typeof(FileResult))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(FileResult))]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> GetExportTaskResult(int taskId, int viewId)
        {
            // viewId is checked before taskId, so when both are bad only the view error is
            // reported.
            if (viewId <= 0) return BadRequest("A view id cannot be less or equal 0");
            if (taskId <= 0) return BadRequest("A task id cannot be less or equal 0");
            logger.LogDebug("Exporting view (task id - {0})", taskId);

            // A null stream from the service means there is nothing to send and becomes 404.
            var result = await viewService.GetExportResultAsync(taskId, viewId);
            if (result == null) return NotFound("A view cannot be exported");

            // Always sent as text/csv with the fixed download name ExportView.csv, whatever the
            // view or task.
            return new FileStreamResult(result,
                MediaTypeHeaderValue.Parse("text/csv"))
            {
                FileDownloadName = "ExportView.csv"
            };
        }

        /// <summary>
        /// Получение отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        /// <returns>Объект отчета</returns>
        [HttpGet]
        [Route("views/{viewId}")]
        [Produces(typeof(ViewModel))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(ViewModel))]
        [SwaggerResponseExamplesAttribute(typeof(DefaultViewModel), typeof(ViewModelExample))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetView(int viewId)
        {
            if (viewId <= 0) return BadRequest("A view id cannot be less or equal 0");
            logger.LogDebug("Getting view by id (view id - {0})", viewId);
            // A null result from GetView is the only not-found signal; the view is serialized as
            // returned.
            var view = viewService.GetView(viewId);
            if (view == null) return NotFound("View was not found");
            return new JsonResult(view);
        }

        /// <summary>
        /// Получить основную информацию об отчётах, включая информацию о родительских папках.
        /// </summary>
        /// <param name="isDefaultViewNeeded">Добавить в ответ отчёт 'no_folder' - для представления устройств без папок.</param>
        [HttpGet]
        [Route("views/list")]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<ViewListModel>))]
        [Versions(new[] { "v1.0" })]
        public IActionResult GetViewList([FromQuery] bool isDefaultViewNeeded = false)
        {
            // No validation or null handling: whatever GetViewList returns is serialized, with
            // isDefaultViewNeeded false unless the query says otherwise.
            return new JsonResult(viewService.GetViewList(isDefaultViewNeeded));
        }

        /// <summary>
        /// Получение списка возможных колонок для выбранного отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        /// <returns>Список типов для колонок отчета</returns>
        [HttpGet]
        [Route("views/{viewId}/columns")]
        [Produces(typeof(IEnumerable<ColumnsTypes>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<ColumnsTypes>))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetColumns(int viewId)
        {
            if (viewId <= 0) return BadRequest("A view id cannot be less or equal 0");
            logger.LogDebug("Getting view columns by view id (view id - {0})", viewId);
            // The columns of a valid id are returned. A null result from the service becomes an
            // empty array, so a missing view is not told apart from one with no columns.
            return new JsonResult(viewService.GetColumns(viewId) ?? new List<ColumnsTypes>());
        }

        /// <summary>
        /// Получение списка всех доступный колонок
        /// </summary>
        /// <returns>Список типов для колонок отчета</returns>
        [HttpGet]
        [Route("views/columns")]
        [Produces(typeof(IEnumerable<ColumnsTypes>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<ColumnsTypes>))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetAllColumns()
        {
            logger.LogDebug("Getting list of available columns");
            // Lists every ColumnsTypes member without asking the service. Enum.GetValues orders
            // them by underlying numeric value, not by declaration order.
            return new JsonResult(System.Enum.GetValues(typeof(ColumnsTypes)).Cast<ColumnsTypes>());
        }

        /// <summary>
        /// Получение общей информации для ВП списка (кол-во, есть ли коменты.)
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        /// <returns>Объект инфо</returns>
        [HttpGet]
        [Route("views/{viewId}/baseinfo")]
        [Produces(typeof(DeviceViewInfo))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(DeviceViewInfo))]
        [SwaggerResponseExamplesAttribute(typeof(DeviceViewInfo), typeof(DeviceViewInfoExample))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetBaseInfo(int viewId)
        {
            if (viewId <= 0) return BadRequest("A view id cannot be less or equal 0");
            logger.LogDebug("Getting base view info by view id (view id - {0})", viewId);
            // Null from GetViewBaseInfo is the only not-found signal.
            var viewInfo = viewService.GetViewBaseInfo(viewId);
            if (viewInfo == null) return NotFound("View was not found");
            return new JsonResult(viewInfo);
        }

        /// <summary>
        /// Get the list of device IDs from the data source of the specified view.
        /// </summary>
        /// <param name="viewId">View ID</param>
        /// <returns>List of device IDs from the data source of the specified view</returns>
        [HttpGet]
        [Route("views/{viewId}/deviceIds")]
        [Produces(typeof(IEnumerable<string>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<string>))]
        [SwaggerResponseExamplesAttribute(typeof(IEnumerable<string>), typeof(DeviceIdsExample))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetDeviceIds(int viewId)
        {
            // Unlike most other actions, an invalid id is logged before it is rejected.
            if (viewId <= 0)
            {
                logger.LogDebug($"GetDeviceIds(): Invalid view ID: view ID = {viewId}");
                return BadRequest("A view id cannot be less or equal 0");
            }

            logger.LogDebug($"GetDeviceIds(): Getting device IDs for view by view ID = {viewId}");
            var viewDeviceIds = viewService.GetViewDeviceIds(viewId);
            // Null means the view is unknown. An empty sequence is a view that was found but has
            // no devices, and it is returned as an empty array.
            if (viewDeviceIds == null) return NotFound("View was not found");

            // Count() walks the sequence once for this log entry, and JsonResult walks it again
            // when writing the response.
            logger.LogDebug($"GetDeviceIds(): {viewDeviceIds.Count()} device IDs found for view with ID = {viewId}");
            return new JsonResult(viewDeviceIds);
        }

        /// <summary>
        /// Обновление родительской папки для папки
        /// </summary>
        /// <param name="folderId">Id папки</param>
        /// <param name="parentFolderId">Id родительской папки</param>
        /// <param name="position">Позиция</param>
        [HttpPut]
        [Route("folders/{folderId}/parent/{parentFolderId}")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(System.Net.HttpStatusCode))]
        [Versions(new[] { "v0.9" })]
        public IActionResult NewParentFolder(
            int folderId,
            int? parentFolderId,
            [FromBody] int position)
        {
            // In this overload parentFolderId is not range-checked, while position must be at
            // least 1. For example, position 0 is rejected before the service is called.
            if (folderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            if (position <= 0) return BadRequest("A position cannot be less or equal 0");
            logger.LogDebug($"Update parent folder for folder {folderId}");

            var result = false;
            try
            {
                // Parent and position go to UpdateParentFolder together. A false result, or a
                // caught non-conflict database error, ends in 400.
                result = viewService.UpdateParentFolder(folderId, parentFolderId, position);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }

            if (!result) return BadRequest("Folder was not updated");
            return Ok();
        }

        /// <summary>
        /// Обновление родительской папки для отчета
        /// </summary>
        /// <param name="viewId">Id отчета</param>
        /// <param name="parentFolderId">Id папки</param>
        /// <param name="position">Позиция</param>
        [HttpPut]
        [Route("views/{viewId}/parent/{parentFolderId}")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(System.Net.HttpStatusCode))]
        [Versions(new[] { "v0.9" })]
        public IActionResult NewParentFolderForView(
            int viewId,
            int? parentFolderId,
            [FromBody] int position)
        {
            if (viewId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            if (position <= 0) return BadRequest("A position cannot be less or equal 0");
            // A null parentFolderId compares false here and passes, while explicit values of 0 or
            // below are rejected.
            if (parentFolderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug($"Update parent folder for view {viewId}");

            var result = false;
            try
            {
                // The view is moved under the given parent at the given position. A false result,
                // or a caught non-conflict database error, ends in 400.
                result = viewService.UpdateParentFolderForView(viewId, parentFolderId, position);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }

            if (!result) return BadRequest("View was not updated");
            return Ok();
        }

        /// <summary>
        /// Обновление родительской папки для папки
        /// </summary>
        /// <param name="folderId">Id папки</param>
        /// <param name="parentFolderId">Id родительской папки</param>
        [HttpPut]
        [Route("folders/{folderId}/parent")]
        [Produces(typeof(System.Net.HttpStatusCode))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(System.Net.HttpStatusCode))]
        [Versions(new[] { "v0.9" })]
        public IActionResult NewParentFolder(
            int folderId,
            [FromBody] int? parentFolderId)
        {
            // Same name as the positioned overload but a different route. Here the new parent
            // comes from the body, a JSON null is passed through as null, and no position is sent.
            if (folderId <= 0) return BadRequest("A folder id cannot be less or equal 0");
            logger.LogDebug($"Update parent folder for folder {folderId}");

            var result = false;
            try
            {
                // Calls the two-argument UpdateParentFolder; conflicts map to 409 and a false
                // result maps to 400.
                result = viewService.UpdateParentFolder(folderId, parentFolderId);
            }
            catch (FbException ex)
            {
                // Нарушеие уникального индекса
                if (ex.ErrorCode == 335544349)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Нарушеие уникального индекса
                if (ex.Number == 2601)
                    return StatusCode((int) HttpStatusCode.Conflict);
            }

            if (!result) return BadRequest("Folder was not updated");
            return Ok();
        }

        #endregion

        #region Export devices

        /// <summary>
        /// Экспортировать результаты выполнения отчета представления устройств (без колонок) по списку идентификаторов устройств.
        /// </summary>
        /// <param name="exportFormat">Формат экспорта</param>
        /// <param name="columns">Колонки</param>
        /// <param name="devices">Устройства - список идентификаторов</param>
        /// <returns>taskId</returns>
        [HttpPost]
        [Route("views/export-devices")]
        [Produces(typeof(int))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(int))]
        [Versions(new[] { "v1.0", "v1.0" })]
        public async Task<IActionResult> ExportDevices(
            [FromQuery] ExportFormat exportFormat,
            [FromQuery] IEnumerable<ColumnsTypes> columns, [FromBody] IEnumerable<string> devices)
        {
            // Follows the Export pattern, but there is no ViewNotFoundException branch: any
            // exception other than ArgumentException becomes 500.
            ActionResult result = null;
            int? taskId = null;
            try
            {
                logger.LogDebug($"Exporting devices: {devices.ToString().Split(',')}");
                string language = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                // The device id list from the body, the format, the columns and the first
                // Accept-Language entry go to CreateExportDevicesTaskAsync. Only the task id is
                // returned; the file is produced separately.
                taskId = await viewService.CreateExportDevicesTaskAsync(devices, exportFormat, columns, language);
                logger.LogDebug($"Exporting devices. taskId - {taskId}");
                result = Ok(taskId);
            }
            catch (ArgumentException ex)
            {
                result = BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                result = StatusCode(500, ex.Message);
            }
            finally
            {
                // Runs on every path and logs the final result along with the task id, which is
                // null on failure.
                logger.LogDebug(
                    $"Export devices with columns, {exportFormat}, returned {result}. Task id: {taskId}");
            }

            return result;
        }

        #endregion

        #region Auxiliary methods

        /// <summary>
        /// Проверка наличия папки с именем в рамках одной родительской папки
        /// </summary>
        /// <param name="name">Название папки</param>
        /// <param name="parentFolderId">Id родительской папки</param>
        /// <returns>flag - true, false</returns>
        [HttpPost]
        [Route("folder/exist/parent-folder/{parentFolderId}/name/{name}")]
        [Produces(typeof(bool))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(bool))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> FolderNameExist([FromRoute] string name, [FromRoute] int? parentFolderId)
        {
            // Validation matches Add: the name must be non-empty and at most 64 characters, and
            // the parent must be positive or null.
            if (string.IsNullOrEmpty(name)) return BadRequest("A name cannot be null or empty");
            if (name.Length > 64) return BadRequest("A name cannot be greater than 64");
            if (parentFolderId <= 0) return BadRequest("A parent folder id cannot be less or equal 0");
            logger.LogDebug("Check folder name", name, parentFolderId);

            var result = false;
            try
            {
                // The method is async but awaits nothing, so the check runs synchronously and its
                // result is wrapped in a completed task.
                result = viewService.IsFolderExist(name, parentFolderId);
            }
            catch (Exception ex)
            {
                // Unlike the write actions, every exception here is logged and returned as 500
                // with its message, with no mapping to 409.
                logger.LogError("Error while check folder name", ex);
                return StatusCode(500, ex.Message);
            }

            // The result is sent as a bare boolean with 200.
            return Ok(result);
        }

        /// <summary>
        /// Проверка наличия отчета с именем в рамках одной родительской папки
        /// </summary>
        /// <param name="name">Название отчета</param>
        /// <param name="parentFolderId">Id родительской папки</param>
        /// <returns>flag - true, false</returns>
        [HttpPost]
        [Route("view/exist/parent-folder/{parentFolderId}/name/{name}")]
        [Produces(typeof(bool))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(bool))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> ViewNameExist([FromRoute] string name, [FromRoute] int? parentFolderId)
        {
            // Same checks as FolderNameExist, applied to a view name.
            if (string.IsNullOrEmpty(name)) return BadRequest("A name cannot be null or empty");
            if (name.Length > 64) return BadRequest("A name cannot be greater than 64");
            if (parentFolderId <= 0) return BadRequest("A parent folder id cannot be less or equal 0");
            logger.LogDebug("Check view name", name, parentFolderId);

            var result = false;
            try
            {
                // Same flow as FolderNameExist, calling IsViewExist instead of IsFolderExist.
                result = viewService.IsViewExist(name, parentFolderId);
            }
            catch (Exception ex)
            {
                logger.LogError("Error while check view name", ex);
                return StatusCode(500, ex.Message);
            }

            return Ok(result);
        }

        /// <summary>
        /// Get IDs of views containing a device with the specified ID.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        [HttpGet]
        [Route("views/containing-device/{deviceId}")]
        [Produces(typeof(IEnumerable<int>))]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<int>))]
        [Versions(new[] { "v1.0" })]
        public IActionResult GetViewsIds([FromRoute] string deviceId)
        {
            // Rejects null, empty and whitespace-only device ids, so a route segment made only of
            // spaces is refused too.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("deviceId is not provided");
            }

            // Returns the service's view ids with 200. There is no not-found branch, so a device
            // that belongs to no view gets whatever the service returns for it.
            return Ok(viewService.GetViewsIds(deviceId));
        }

        #endregion
    }
}
