/*
 * Client for the task manager service. Each method that sends a request first asks the registry
 * client from the base class for the TaskManager service. It builds a URL from that endpoint, a
 * route template and often the task id through TaskRoutes.TaskRouteHelper, then sends it through
 * PostHelper. Scheduling, editing, resubmitting and triggered execution read the response body as
 * text and convert it to an int, while the query methods get typed results. The result helpers
 * chain a details query with JSON parsing of OperationDetailedJSONResult and pick the
 * AdditionalParams entry named after the requested operation. The only state shared across calls
 * is the lazily resolved logger.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Net.Http;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.Communication.Helpers;


namespace OBROVIK.Utility.Communication.Clients
{
    public class TaskManagerClient : BaseManagerClient, ITaskManagerClient
    {
        /// <summary>
        /// The logger is wrapped in Lazy, so the container is asked for it only on the first access
        /// through Logger, not when the client is built.
        /// </summary>
        private readonly Lazy<ILogger<TaskManagerClient>> _logger = IoC.Instance().GetLazy<ILogger<TaskManagerClient>>();

        private ILogger<TaskManagerClient> Logger { get { return _logger.Value; } }
        #region Constructor

        public TaskManagerClient(IRegistryClient registryClient) : base(registryClient)
        {

        }
        #endregion

        /// <summary>
        /// The response body must be plain integer text. Convert.ToInt32 turns "42" into 42, a null
        /// string into 0, and throws FormatException for anything else.
        /// </summary>
        public async Task<int> ScheduleTask(ScheduleTaskRequest request)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/schedule", null);

            return Convert.ToInt32(await (await PostHelper.PostRequest(url, request).ConfigureAwait(false)).Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// A non-empty translatedTaskString is sent as a single key-value parameter. Null and empty
        /// string are treated the same and send a post without parameters. In both cases the raw
        /// response body is returned unchanged as the name.
        /// </summary>
        public async Task<string> GenerateTaskName(string translatedTaskString = null)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/generate-task-name", null);

            if (!string.IsNullOrEmpty(translatedTaskString))
            {
                var keyValues = new Dictionary<string, string>
                {
                    ["translatedTaskString"] = translatedTaskString
                };
                return await (await PostHelper.PostRequestParams(url, keyValues).ConfigureAwait(false)).Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            
            return await (await PostHelper.PostRequest(url).ConfigureAwait(false)).Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// The task id goes to the route helper as a string next to a template holding the {taskId}
        /// placeholder. The same pattern is used by every per-task route below.
        /// </summary>
        public async Task<TaskStatusResult> CheckTaskProgress(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/progress", taskId.ToString());

            return await PostHelper.GetRequest<TaskStatusResult>(url).ConfigureAwait(false);
        }

        /// <summary>
        /// This overload sends no query parameters. Use the overload with queryParams or
        /// GetTaskDetailsWithResult when the JSON result is needed.
        /// </summary>
        public async Task<TaskDetailsResult> GetTaskDetails(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/details", taskId.ToString());

            return await PostHelper.GetRequest<TaskDetailsResult>(url).ConfigureAwait(false);
        }

        /// <summary>
        /// Используйте для получения детальной информации о задаче с возможностью возвращать результат в JSON формате.
        /// </summary>
        /// <param name="taskId">Идентификатор задачи</param>
        /// <param name="queryParams">
        /// Дополнительные параметры запроса.
        /// Используйте "includeResult" = "true" для включения JSON результата в ответ.
        /// </param>
        public async Task<TaskDetailsResult> GetTaskDetails(int taskId, Dictionary<string, string> queryParams)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/details", taskId.ToString());

            return await PostHelper.GetRequestParams<TaskDetailsResult>(url, queryParams).ConfigureAwait(false);
        }

        /// <summary>
        /// This is the same request as the queryParams overload with includeResult preset. The
        /// value comes from bool.ToString(), so the text sent is "True" with a capital letter.
        /// </summary>
        public async Task<TaskDetailsResult> GetTaskDetailsWithResult(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/details", taskId.ToString());

            var options = new Dictionary<string, string>
            {
                { "includeResult", true.ToString() }
            };

            return await PostHelper.GetRequestParams<TaskDetailsResult>(url, options).ConfigureAwait(false);
        }

        /// <summary>
        /// The route is under operations rather than tasks. The body is deserialized as a sequence,
        /// of which GetResultForTempOperation uses only the first item.
        /// </summary>
        public async Task<IEnumerable<TempOperationResult>> GetTempOpDetails(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "operations/{taskId}/tempop-result", taskId.ToString());

            return await PostHelper.GetRequest<IEnumerable<TempOperationResult>>(url).ConfigureAwait(false);
        }


        /// <summary>
        /// With a targets list, the list is posted as the body; with null, the post has no body.
        /// Both overloads return the response text converted to an int.
        /// </summary>
        public async Task<int> ExecuteTriggeredTask(int taskId, List<OperationTarget> targets = null)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/execute-triggered-task", taskId.ToString());

            if (targets != null)
                return Convert.ToInt32(await PostHelper.PostRequest(url, targets).Result.Content.ReadAsStringAsync().ConfigureAwait(false));

            return Convert.ToInt32(await PostHelper.PostRequest(url).Result.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// The overload is chosen by the compile-time type of the list. A call that omits the list
        /// or passes a bare null matches both overloads equally, so callers must pass a typed list
        /// or a cast null.
        /// </summary>
        public async Task<int> ExecuteTriggeredTask(int taskId, List<AccountCounterOperationTarget> targets = null)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/execute-triggered-task/account-counter", taskId.ToString());

            if (targets != null)
                return Convert.ToInt32(await PostHelper.PostRequest(url, targets).Result.Content.ReadAsStringAsync().ConfigureAwait(false));

            return Convert.ToInt32(await PostHelper.PostRequest(url).Result.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// Editing uses PUT with the same request type that ScheduleTask posts. The int comes back
        /// as response text, as in scheduling.
        /// </summary>
        public async Task<int> EditTaskParameters(int taskId, ScheduleTaskRequest request)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/edit", taskId.ToString());

            return Convert.ToInt32(await (await PostHelper.PutRequest(url, request).ConfigureAwait(false)).Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// Resubmitting takes the same request shape as editing but is sent as a POST to the
        /// resubmit route.
        /// </summary>
        public async Task<int> ResubmitTask(int taskId, ScheduleTaskRequest request)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/resubmit", taskId.ToString());

            return Convert.ToInt32(await (await PostHelper.PostRequest(url, request).ConfigureAwait(false)).Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// The id does not go into the route; it is wrapped in a one-element TaskIdsRequest, the
        /// body shape shared with the toggle and delete calls. The response is awaited but not
        /// read.
        /// </summary>
        public async Task CancelTask(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/cancel", null);

            var request = new TaskIdsRequest { TaskIds = new[] { taskId } };

            await PostHelper.PostRequest(url, request);
        }

        /// <summary>
        /// Отключить или включить выполнение повторяющихся задач
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="toggle"></param>
        public async Task EnableOrDisableTasks(int taskId, bool toggle)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{toggle}/ToggleTasks", toggle.ToString());

            var request = new TaskIdsRequest { TaskIds = new[] { taskId } };

            await PostHelper.PostRequest(url, request).ConfigureAwait(false);
        }

        /// <summary>
        /// Отключить или включить выполнение повторяющихся задач
        /// </summary>
        /// <param name="taskIds"></param>
        /// <param name="toggle"></param>
        public async Task EnableOrDisableTasks(IEnumerable<int> taskIds, bool toggle)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{toggle}/ToggleTasks", toggle.ToString());

            var request = new TaskIdsRequest { TaskIds = taskIds.ToArray() };

            await PostHelper.PostRequest(url, request).ConfigureAwait(false);
        }

        /// <summary>
        /// The body is sent with the DELETE request, not as a route or query value.
        /// </summary>
        public async Task DeleteTask(int taskId)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/delete", null);

            var request = new TaskIdsRequest { TaskIds = new[] { taskId } };

            await PostHelper.DeleteRequest(url, request).ConfigureAwait(false);
        }

        /// <summary>
        /// This is the batch form of DeleteTask, using the same route and body shape with all given
        /// ids.
        /// </summary>
        public async Task DeleteTasks(IEnumerable<int> taskIds)
        {
            var service = await _registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var url = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/delete", null);

            var request = new TaskIdsRequest { TaskIds = taskIds.ToArray() };

            await PostHelper.DeleteRequest(url, request).ConfigureAwait(false);
        }

        /// <summary>
        /// A null or empty sequence from GetTempOpDetails is logged and yields null. Otherwise only
        /// the first item's jsonResult is parsed, by GetResultFromJsonResult, which returns the
        /// entry still as a JSON string.
        /// </summary>
        public async Task<string> GetResultForTempOperation(int taskId, SubOperationType operation)
        {
            var taskResult = await GetTempOpDetails(taskId).ConfigureAwait(false);

            if (taskResult is null)
            {
                Logger.LogError("GetJsonResultForNotPersTask taskResult is null");
                return null;
            }

            var opDetails = taskResult.FirstOrDefault();

            if (opDetails is null)
            {
                Logger.LogError("GetJsonResultForNotPersTask opDetails is null or empty");
                return null;
            }

            var taskJson = opDetails.jsonResult;

            return GetResultFromJsonResult(taskJson, operation);
        }

        /// <summary>
        /// Every missing step returns default(T): no details, no device operation, no operation
        /// detail, empty ResultJson, no parsed object or no key. For a reference type that is null
        /// and for int it is 0, so callers cannot tell a missing result from a real zero.
        /// </summary>
        public async Task<T> GetResultForOperation<T>(int taskId, SubOperationType operation)
        {
            var taskResult = await GetTaskDetailsWithResult(taskId).ConfigureAwait(false);

            if (taskResult is null)
            {
                return default(T);
            }

            var opDetails = taskResult.DeviceOperations.FirstOrDefault();

            if (opDetails is null || !taskResult.DeviceOperations.Any())
            {
                return default(T);
            }

            // Only the first operation detail of the first device operation is examined. Any later
            // ones are ignored.
            var taskDetails = opDetails.OperationDetails.FirstOrDefault();

            if (taskDetails is null || string.IsNullOrEmpty(taskDetails.ResultJson))
            {
                Logger.LogError("GetResultForOperation taskJson is null or empty");
                return default(T);
            }

            // Malformed ResultJson makes JsonConvert throw rather than return null. The null check
            // below covers only JSON that parses to null.
            var opResult = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(taskDetails.ResultJson);


            if (opResult is null)
            {
                Logger.LogError("GetResultForOperation result is null or empty");
                return default(T);
            }

            // The key is the enum member name from ToString, so renaming a SubOperationType member
            // changes which entry is found.
            if (!opResult.AdditionalParams.ContainsKey(operation.ToString()))
            {
                Logger.LogError("GetResultForOperation opDetails is null or empty");
                return default(T);
            }

            var opDetailsString = opResult.AdditionalParams[operation.ToString()];

            // The entry is itself JSON text, so the result is parsed twice. For example,
            // ResultJson {"AdditionalParams":{"X":"5"}} with operation X and T int gives 5.
            return JsonConvert.DeserializeObject<T>(opDetailsString);
        }

        /// <summary>
        /// This does the same lookup as GetResultForOperation but returns the entry as raw text
        /// without deserializing it. A missing parse result or key yields null after logging.
        /// </summary>
        public string GetResultFromJsonResult(string jsonResult, SubOperationType operation)
        {
            var result = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(jsonResult);

            if (result is null)
            {
                Logger.LogError("GetResultForOperation result is null or empty");
                return null;
            }

            if (!result.AdditionalParams.ContainsKey(operation.ToString()))
            {
                Logger.LogError("GetResultForOperation opDetails is null or empty");
                return null;
            }


            return result.AdditionalParams[operation.ToString()];
        }
    }
}
