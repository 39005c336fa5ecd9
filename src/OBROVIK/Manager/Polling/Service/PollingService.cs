/*
 * Keeps device polling schedules matched to device activity and reports how much polling the host
 * can carry. Handlers for startup, discovery, gateway registration, maintenance and finished tasks
 * update activity ratings in the data store. AdjustPollingInterval then groups devices by rating
 * into three priority bands, splits them into chunks of at most 2500 and hands per-chunk intervals
 * to RefreshPollingTasks, which cancels the stored jobs and schedules and saves new ones under a
 * static lock. GetPollingSettings pairs the stored intervals with an estimated request rate and a
 * capacity figure. That figure comes from a cached system load measurement or, failing that, from
 * finished-task history.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Manager;
using OBROVIK.Manager.Polling.Service.Abstract;
using OBROVIK.Manager.Polling.Scheduler;
using OBROVIK.Manager.Polling.Scheduler.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Polling.Models;
using OBROVIK.DataAccess.Data.Polling.Models.Util;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.RuleManager;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using PollingJob = OBROVIK.DataAccess.Data.Polling.Models.PollingJob;

namespace OBROVIK.Manager.Polling.Service {

    /// <summary>
    /// Apart from injected dependencies, the only instance state is the cached system load. Both
    /// lock objects are static, so rescheduling and load measurement are serialized across every
    /// instance of the class in the process.
    /// </summary>
    public class PollingService : IPollingService
    {
        #region Fields

        private ILogger<IPollingService> _logger;
        private IPollingDataAccess _pollingDataAccess;
        private IRegistryClient _registryClient;
        private IPollingScheduler _pollingScheduler;
        private IRuleManagerClient _ruleClient;
        private ITaskManagerClient _taskClient;
        private IDeviceDataAccess _deviceDataAccess;

        /// <summary>
        /// Upper cap on a device activity rating; HandlePropertyTasks clamps the new rating to this
        /// value before saving it.
        /// </summary>
        private static int MAX_ACTIVITY = 100;
        /// <summary>
        /// Starting rating for devices first inserted into the activity table, and the rating used
        /// for an unknown device in HandleTaskFinished.
        /// </summary>
        private static int NEW_ACTIVITY = 50;

        /// <summary>
        /// Serializes RefreshPollingTasks, so one cancel-schedule-save pass finishes before another
        /// begins.
        /// </summary>
        static object _locker = new object();
        /// <summary>
        /// Guards systemLoadCalculated, systemLoad and systemLoadMeasured, which GetPollingSettings
        /// reads and writes together.
        /// </summary>
        static object _loadLocker = new object();
        /// <summary>
        /// Starts at construction time, so a call in the first minute takes the reuse branch and,
        /// with systemLoadMeasured still false, uses the history-based fallback instead of
        /// measuring.
        /// </summary>
        private DateTime systemLoadCalculated = DateTime.Now;
        /// <summary>
        /// Load percentage from GetSystemLoad, divided by 100 before use, so 40 becomes 0.4. The
        /// initial 1 is never read while systemLoadMeasured is false.
        /// </summary>
        private double systemLoad = 1;
        /// <summary>
        /// True only while systemLoad holds the result of a successful measurement.
        /// </summary>
        private bool systemLoadMeasured = false;

        #endregion

        #region Constructors

        public PollingService(
                ILogger<IPollingService> logger,
                IPollingDataAccess pollingDataAccess,
                IRegistryClient registryClient,
                IPollingScheduler pollingScheduler,
                ITaskManagerClient taskManagerClient,
                IRuleManagerClient ruleManagerClient,
                IDeviceDataAccess deviceDataAccess
            )
        {
            _logger = logger;
            _pollingDataAccess = pollingDataAccess;
            _registryClient = registryClient;
            _pollingScheduler = pollingScheduler;
            _ruleClient = ruleManagerClient;
            _taskClient = taskManagerClient;
            _deviceDataAccess = deviceDataAccess;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the stored category intervals, the estimated current requests per hour, half the
        /// capacity and the capacity itself. Capacity comes from the measured system load or, when
        /// measurement fails or has not succeeded yet, from GetMaximumRequestsPerHour.
        /// </summary>
        public PollingSettingsResult GetPollingSettings()
        {
            _logger.LogDebug("GetPollingSettingsService(): Getting polling settings");

            var categoryIntervals = _pollingDataAccess.GetPollingSettings();
            // Called outside the try, so the InvalidOperationException it throws for a
            // zero-interval job reaches the caller rather than the fallback.
            var requestsPerHour = this.EstimateRequestsPerHour();
            int maximumRequestsPerHour = 0;
            
            try{
                lock (_loadLocker)
                {
                    // Minutes is the minutes component of the elapsed TimeSpan; an elapsed 40
                    // seconds gives 0 and the cached value is reused.
                    if (DateTime.Now.Subtract(this.systemLoadCalculated).Minutes < 1)
                    {
                        _logger.LogDebug("GetPollingSettingsService(): System load calculated in the last minute, reusing old load");
                        // Scales current demand up by the load share: 600 requests per hour at 40%
                        // load gives 600 / 0.4 = 1500 as capacity. Without a successful
                        // measurement the history-based estimate is used instead.
                        maximumRequestsPerHour = this.systemLoadMeasured ? (int)(requestsPerHour / (this.systemLoad / 100)) : this.GetMaximumRequestsPerHour();
                    }
                    else
                    {
                        // The timestamp is set before measuring, so a measurement that throws
                        // still starts a new reuse window, during which the fallback is used.
                        this.systemLoadCalculated = DateTime.Now;
                        // Cleared before measuring so that, if GetSystemLoad throws, an earlier
                        // successful value is not treated as current.
                        this.systemLoadMeasured = false;
                        // Can block for around 25 seconds or more while it waits for script
                        // output, holding _loadLocker, so concurrent callers wait too. Any failure
                        // throws and lands in the catch below.
                        this.systemLoad = this.GetSystemLoad();
                        this.systemLoadMeasured = true;
                        maximumRequestsPerHour = (int)(requestsPerHour / (this.systemLoad / 100));
                    }
                }        
            }
            catch (Exception)
            {
                // Any exception from the locked block, including file or parse errors, takes this
                // path and uses the finished-task history estimate.
                _logger.LogDebug("GetPollingSettingsService(): Not a windows environment, using old systemload formula");
                //not windows environment
                maximumRequestsPerHour = this.GetMaximumRequestsPerHour();
            }

            // The third value is half the capacity by integer division: 1501 gives 750.
            return new PollingSettingsResult(categoryIntervals, requestsPerHour, maximumRequestsPerHour / 2, maximumRequestsPerHour);
        }

        /// <summary>
        /// A null result from the store becomes an empty dictionary, so callers always get a
        /// settings object.
        /// </summary>
        public PollingSettingsResult GetPollingIntervalForDevice(string deviceId)
        {
            _logger.LogDebug("GetPollingIntervalForDeviceService(): Getting polling intervals for deviceId " + LogProtector.Hash(deviceId));
            return new PollingSettingsResult(_pollingDataAccess.GetPollingSettings(deviceId) ?? new Dictionary<PollingCategory, int>());
        }

        public bool ModifyPollingSettings(ModifyPollingSettingsRequest request)
        {
            _logger.LogDebug($"ModifyPollingSettingsService(): Handling request with category changes to {request.GetPollingCategories()}");

            //Save settings changes to DB
            _pollingDataAccess.ModifyPollingSettings(request);
            // The store is written first. When the request carries fewer than four categories, the
            // full set read back therefore already includes the change; with four or more, the
            // request itself is taken as the complete set.
            Dictionary<PollingCategory, int> updatedSettings;

            //Determine if this result contains 4 categories, else fetch updated settings from the DB
            if (request.GetPollingCategories().Count() >= 4) updatedSettings = request.ToDictionary();
            else updatedSettings = _pollingDataAccess.GetPollingSettings();

            //schedule tasks based on new settings
            AdjustPollingInterval(updatedSettings);
            // Returns true whenever nothing throws; store or scheduler exceptions propagate.
            return true;
         }

        /// <summary>
        /// Submits an immediate task to the task manager and blocks on .Result to return the new
        /// task id; CreatedBy is cleared before sending.
        /// </summary>
        public int SchedulePollingTask(ScheduleTaskRequest request)
        {
            _logger.LogDebug("SchedulePollingTaskService(): Request name " + request.TaskName);
            //We must wait for the call to finish first
            request.CreatedBy = null;
            int taskId = _taskClient.ScheduleTask(request).Result;
            return taskId;
        }

        public void SchedulePollingTask(
            PollingCategory pollingCategory, 
            IEnumerable<string> targets, PollingPriority priority)
        {
            _logger.LogDebug($"SchedulePollingTask(): Scheduling polling category {pollingCategory.ToString()} for {targets.Count()} targets");

            // USB status targets are passed through as given and later typed as plain targets. For
            // other categories the ids are resolved through the device store, so only ids it
            // returns are scheduled.
            IEnumerable<string> deviceIds = pollingCategory == PollingCategory.UsbStatus ? targets : _deviceDataAccess.GetDeviceBaseInfoLight(targets.ToArray()).Select(device => device.DeviceId);

            var scheduleRequest = CreateScheduleTaskRequest(pollingCategory, deviceIds, priority);

            // Calls the overload above, so this method also blocks until the task manager answers.
            int statusTaskId = SchedulePollingTask(scheduleRequest);

            _logger.LogDebug($"SchedulePollingTask(): Polling category succesfully scheduled with id {statusTaskId}");
        }

        /// <summary>
        /// Only a NoSQL maintenance level halves every stored activity rating and reschedules; any
        /// other level returns with nothing changed. The event argument JSON must deserialize to a
        /// MaintenanceEventModel.
        /// </summary>
        public void DecrementActivityRating(ApplicationEvent appEvent = null)
        {
            MaintenanceEventModel eventModel = JsonConvert.DeserializeObject<MaintenanceEventModel>(appEvent.EventArgs.Value);
            var maintenanceType = eventModel.Level;
            if(maintenanceType != Utility.DomainModel.Maintenance.MaintenanceLevel.NoSQL)
            {
                return;
            }
            _logger.LogDebug("DecrementActivityRating(): Maintenance service level " + maintenanceType.ToString() + " prompted activity rating decay");

            // Unlike the discovery handlers, this reschedules without the 200-device check, so it
            // runs whatever the device count.
            _pollingDataAccess.HalveDeviceActivityRatings();
            Dictionary<PollingCategory, int> updatedSettings;
            updatedSettings = _pollingDataAccess.GetPollingSettings();
            AdjustPollingInterval(updatedSettings);
        }

        /// <summary>
        /// On startup outside the Gateway feature set, queues one immediate DeviceAlerts job
        /// covering every device id in the store. With no devices, or in Gateway mode, it only
        /// logs.
        /// </summary>
        public void HandleOBROVIKStarted(ApplicationEvent appEvent)
        {
            var ids = new List<string>();
            if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet != FeatureSet.Gateway)
            {
                ids = _pollingDataAccess.GetAllDeviceIds().ToList();
                if (ids.Count() > 0)
                {
                    // Passed to ScheduleImmediatePollingJob rather than SchedulePollingJob, with
                    // interval 0 and a start time of now.
                    PollingInterval intervalTime = new PollingInterval()
                    {
                        Category = PollingCategory.DeviceAlerts,
                        DeviceIds = ids,
                        IntervalTime = 0,
                        ScheduleTime = DateTime.UtcNow
                    };
                    var jobId = _pollingScheduler.ScheduleImmediatePollingJob(intervalTime);
                    _logger.LogDebug("HandleOBROVIKStarted(): Onetime Device Alerts Polling Job inserted with job Id " + jobId);
                }
                else _logger.LogDebug("HandleOBROVIKStarted(): No devices to poll for Device Alerts Status polling");
            }
            else _logger.LogDebug("HandleOBROVIKStarted():One device alerts polling not applicable to Gateway Feature set on OBROVIK startup");
        }

        /// <summary>
        /// Adds newly discovered devices to the activity table at NEW_ACTIVITY. It then reschedules
        /// when 200 or fewer devices have polling activity, even if every discovered id was already
        /// known.
        /// </summary>
        public void HandleNewDevicesDiscovered(ApplicationEvent appEvent)
        {
            DevicesDiscoveredEventModel devicesDiscoveredEventArgs = JsonConvert.DeserializeObject<DevicesDiscoveredEventModel>(appEvent.EventArgs.Value);

            var currentDevices = _pollingDataAccess.GetAllDevicesActivityRatings();

            // Except yields each id not already in the table once, so duplicates and stored ids
            // are skipped; an event [A, A, B] with B stored inserts only A.
            foreach (var newDeviceId in devicesDiscoveredEventArgs.DeviceIds.Distinct().Except(currentDevices.Select(x => x.deviceId)))
            {
                this._logger.LogDebug("HandleNewDevicesDiscovered(): Inserting new device " + LogProtector.Hash(newDeviceId) + " into activity table");
                _pollingDataAccess.InsertNewDevice(newDeviceId, NEW_ACTIVITY);
            }

            Dictionary<PollingCategory, int> updatedSettings;
            updatedSettings = _pollingDataAccess.GetPollingSettings();
            AdjustPollingIntervalIfThereAreNotManyDevices(updatedSettings);
        }

        /// <summary>
        /// Gateway variant of discovery: same insertion, but rescheduling is only considered when
        /// at least one id was new.
        /// </summary>
        public void HandleNewGWDevicesDiscovered(ApplicationEvent appEvent)
        {
            GWDevicesDiscoveredEventModel gwDevicesDiscoveredEventModel = JsonConvert.DeserializeObject<GWDevicesDiscoveredEventModel>(appEvent.EventArgs.Value);

            var currentDevices = _pollingDataAccess.GetAllDevicesActivityRatings();

            // Deferred query: the foreach and the Count() below each evaluate it against
            // currentDevices.
            var newDeviceIds = gwDevicesDiscoveredEventModel.AutoDeviceRegistrationDeviceIds.Distinct().Except(currentDevices.Select(x => x.deviceId));

            foreach (var newDeviceId in newDeviceIds)
            {
                this._logger.LogDebug("HandleNewDevicesDiscovered(): Inserting new device " + LogProtector.Hash(newDeviceId) + " into activity table");
                _pollingDataAccess.InsertNewDevice(newDeviceId, NEW_ACTIVITY);
            }

            if (newDeviceIds.Count() > 0)
            {
                Dictionary<PollingCategory, int> updatedSettings;
                updatedSettings = _pollingDataAccess.GetPollingSettings();
                AdjustPollingIntervalIfThereAreNotManyDevices(updatedSettings);
            }
        }

        /// <summary>
        /// Handles a manual gateway registration. Ids registered as DA are dropped from polling
        /// activity and ids registered as legacy are added at NEW_ACTIVITY; rescheduling is
        /// considered only when a legacy id was new.
        /// </summary>
        public void HandleGWManualRegisterd(ApplicationEvent appEvent)
        {
            GWManualRegisterdEventModel result = JsonConvert.DeserializeObject<GWManualRegisterdEventModel>(appEvent.EventArgs.Value);

            if (result == null)
            {
                this._logger.LogError("HandleGWManualRegisterd(): Event arguments are null");
                return;
            }

            // The DA list may be null or empty; either skips removal.
            if (result.DeviceIdsRegisteredAsDa != null && result.DeviceIdsRegisteredAsDa.Count > 0)
            {
                this._logger.LogDebug("HandleGWManualRegisterd(): Removing devices from polling history activity: " + string.Join(", ", result.DeviceIdsRegisteredAsDa));
                this._pollingDataAccess.RemoveDevicesFromPollingActivity(result.DeviceIdsRegisteredAsDa);
            }

            // Read after the removal, so removed ids count as absent when legacy ids are compared.
            var currentDevices = _pollingDataAccess.GetAllDevicesActivityRatings();

            var newDeviceIds = result.DeviceIdsRegisteredAsLegacy.Distinct().Except(currentDevices.Select(x => x.deviceId));

            foreach (var newDeviceId in newDeviceIds)
            {
                this._logger.LogDebug("HandleNewDevicesDiscovered(): Inserting new device " + LogProtector.Hash(newDeviceId) + " into activity table");
                _pollingDataAccess.InsertNewDevice(newDeviceId, NEW_ACTIVITY);
            }

            if (newDeviceIds.Count() > 0)
            {
                Dictionary<PollingCategory, int> updatedSettings;
                updatedSettings = _pollingDataAccess.GetPollingSettings();
                AdjustPollingIntervalIfThereAreNotManyDevices(updatedSettings);
            }
        }

        /// <summary>
        /// Only logs; deleting devices does not change activity ratings or schedules here.
        /// </summary>
        public void HandleDevicesDeleted(ApplicationEvent appEvent)
        {
            this._logger.LogDebug($"HandleDevicesDeleted()");
        }

        /// <summary>
        /// For polling, discovery and agent tasks, fetches per-target results, updates activity
        /// ratings and per-device polling counters, and reports the touched devices in a
        /// gw_polling_completed event. USB scan tasks only bump counters for the devices behind
        /// each proxy. Any other task type returns false with nothing done.
        /// </summary>
        public async Task<bool> HandleTaskFinished(ApplicationEvent appEvent)
        {
            TempTaskFinishedEventModel result = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(appEvent.EventArgs.Value);

            if (result.OperationTypes.Contains(OperationType.PollDeviceAlerts) ||
                result.OperationTypes.Contains(OperationType.PollDeviceCounters) ||
                result.OperationTypes.Contains(OperationType.PollDeviceInformation) ||
                result.OperationTypes.Contains(OperationType.PollTonerLevel) ||
                result.OperationTypes.Contains(OperationType.PollUsbDeviceInfo) ||
                result.OperationTypes.Contains(OperationType.DiscoverAutodetect) ||
                result.OperationTypes.Contains(OperationType.DiscoverGW) ||
                result.OperationTypes.Contains(OperationType.Discover) ||
                result.OperationTypes.Contains(OperationType.DiscoverUsb) ||
                result.OperationTypes.Contains(OperationType.DiscoverSNMP) ||
                result.OperationTypes.Contains(OperationType.AgentInfo)
                )
            {
                // Awaited asynchronously; each entry carries a target and a JSON result string.
                var tempOpResults = await this._taskClient.GetTempOpDetails(result.TaskId);

                var currentDevices = _pollingDataAccess.GetAllDevicesActivityRatings();

                var increaseTheseDeviceIds = new List<string>();

                GWPollingCompletedEventModel gwPollingCompletedEventModel = new GWPollingCompletedEventModel(result.TaskId, result.OperationTypes);

                foreach (var tempOpResult in tempOpResults)
                {
                    string deviceId = tempOpResult.target;
                    
                    //The JSON deserialization of TaskManager's JSON result(ScheduleTaskResult.cs) and JobResults of Maanager.Polling(pollingJobResult.cs) should have been in the
                    //same namespaces, also the class name should be same and member name and types should be the same, this would have avoided type casting.
                    PollingJobResult pollingJob = new PollingJobResult();
                    try
                    {
                        // Two-level decode. The outer JSON is an OperationDetailedJSONResult; its
                        // AdditionalParams entry named after SubOperationType.PollingJobResult
                        // holds a JSON string, which is then decoded as PollingJobResult. A
                        // missing key or bad JSON throws and leaves pollingJob null.
                        pollingJob = JsonConvert.DeserializeObject<PollingJobResult>
                                                                        (JsonConvert.DeserializeObject<OperationDetailedJSONResult>(tempOpResult.jsonResult)
                                                                        .AdditionalParams[SubOperationType.PollingJobResult.ToString()]);
                    }                    
                    catch(Exception ex)
                    {
                        _logger.LogDebug(ex, $"Exception cauthg while deserialization of the : {tempOpResult.jsonResult}");
                        // A null job makes HandlePropertyTasks log an error and return false, but
                        // the counters below can still be incremented from the task's operation
                        // types.
                        pollingJob = null;
                    }

                    // Known devices use their stored rating and damping factor. A device not in
                    // the table is inserted at NEW_ACTIVITY, evaluated with a damping factor of 1,
                    // and not counted in increaseTheseDeviceIds.
                    var device = currentDevices.FirstOrDefault(d => d.deviceId == deviceId);

                    if (device is object)
                    {
                        if (await this.HandlePropertyTasks(pollingJob, deviceId, device.activity_rating, device.damping_factor))
                        {
                            increaseTheseDeviceIds.Add(deviceId);
                        }
                    }
                    else
                    {
                        this._pollingDataAccess.InsertNewDevice(deviceId, NEW_ACTIVITY);
                        await this.HandlePropertyTasks(pollingJob, deviceId, NEW_ACTIVITY, 1);
                    }

                    // && binds tighter than ||, so this reads (parsed job is DeviceStatus) or
                    // (task included PollDeviceCounters), and the second part can fire when
                    // pollingJob is null. The two checks below follow the same pattern, so one
                    // device can increment several counters.
                    if (pollingJob is object && pollingJob.JobType == PollingCategory.DeviceStatus ||
                        result.OperationTypes.Contains(OperationType.PollDeviceCounters))
                    {
                        _logger.LogDebug("PollingService HandleTaskFinished - incrementing gw_counter_polling_count for deviceId:{0}", LogProtector.Hash(deviceId));
                        _pollingDataAccess.IncrementPollingCounters(deviceId);
                        gwPollingCompletedEventModel.AddDevice(PollingCategory.DeviceStatus, deviceId);
                    }

                    if (pollingJob is object && pollingJob.JobType == PollingCategory.ConsumableStatus ||
                    result.OperationTypes.Contains(OperationType.PollTonerLevel))
                    {
                        _logger.LogDebug("PollingService HandleTaskFinished - incrementing gw_consumable_polling_count for deviceId:{0}", LogProtector.Hash(deviceId));
                        _pollingDataAccess.IncrementPollingConsumables(deviceId);
                        gwPollingCompletedEventModel.AddDevice(PollingCategory.ConsumableStatus, deviceId);
                    }

                    if (pollingJob is object && pollingJob.JobType == PollingCategory.DeviceAlerts ||
                    result.OperationTypes.Contains(OperationType.PollDeviceAlerts))
                    {
                        _logger.LogDebug("PollingService HandleTaskFinished - incrementing gw_alert_polling_count for deviceId:{0}", LogProtector.Hash(deviceId));
                        _pollingDataAccess.IncrementPollingAlerts(deviceId);
                        gwPollingCompletedEventModel.AddDevice(PollingCategory.DeviceAlerts, deviceId);
                    }
                }

                // The returned task is not awaited, so the post to the rule manager runs on its
                // own and its outcome does not change the true result.
                this.RaiseGWPollingCompletedEvent(gwPollingCompletedEventModel);
                this._logger.LogDebug($"HandleTaskFinished(): {increaseTheseDeviceIds.Count} devices have had AR increase");
                return true;
            }
            else if (result.OperationTypes.Contains(OperationType.UsbScan))
            {
                // Each target here is a proxy device. The USB devices registered behind it get all
                // three polling counters incremented, while the event lists only the proxy id
                // under UsbStatus.
                var tempOpResults = await this._taskClient.GetTempOpDetails(result.TaskId);

                GWPollingCompletedEventModel gwPollingCompletedEventModel = new GWPollingCompletedEventModel(result.TaskId, result.OperationTypes);
                foreach (var tempOpResult in tempOpResults)
                {
                    string proxyDeviceId = tempOpResult.target;
                    //update all polling counter for just-registered devices
                    var deviceIds = _deviceDataAccess.GetRegisteredUsbDeviceIds(proxyDeviceId);
                    foreach (var deviceId in deviceIds)
                    {
                        _pollingDataAccess.IncrementPollingCounters(deviceId);
                        _pollingDataAccess.IncrementPollingConsumables(deviceId);
                        _pollingDataAccess.IncrementPollingAlerts(deviceId);
                    }

                    // GW will always pass in proxy
                    gwPollingCompletedEventModel.AddDevice(PollingCategory.UsbStatus, proxyDeviceId);
                }

                this.RaiseGWPollingCompletedEvent(gwPollingCompletedEventModel);
                this._logger.LogDebug($"HandleTaskFinished(): usb polling was raised for {gwPollingCompletedEventModel.DeviceIds.Count} devices");
                return true;
            }
            // Task types outside both groups are ignored.
            return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps the event model as JSON in a gw_polling_completed ApplicationEvent and posts it to
        /// the rule manager's events/report route. The endpoint lookup blocks on .Result before the
        /// post starts.
        /// </summary>
        private async Task<HttpResponseMessage> RaiseGWPollingCompletedEvent(GWPollingCompletedEventModel eventModel)
        {
            var appEvent = new ApplicationEvent()
            {
                EventType = ApplicationEventType.gw_polling_completed,
                EventArgs = new ApplicationEventArgs()
                {
                    Value = JsonConvert.SerializeObject(eventModel)
                }
            };

            return await OBROVIK.Utility.Communication.Helpers.PostHelper.PostRequest(
                OBROVIK.Utility.Communication.Routes.RuleRoutes.TaskRouteHelper(
                                     OBROVIK.Utility.Ioc.IoC.Instance().Get<OBROVIK.Utility.Communication.Clients.Abstract.IRuleManagerClient>().GetServiceEndpoint().Result.ToString(),
                                     "events/report"), appEvent);
        }

        /// <summary>
        /// Raises a device's activity rating from the properties a polling job found changed. Each
        /// change adds its CalculateAdditionalActivity value divided by the square root of the
        /// damping factor, and the total is capped at MAX_ACTIVITY. When the job reported any
        /// properties, the rating and an incremented damping factor are saved and the properties
        /// are reported to the rule manager. Example: rating 40, damping 4 and one changed weighted
        /// alert property add 30 / 2 = 15, giving 55 and damping 5.
        /// </summary>
        private async Task<bool> HandlePropertyTasks(PollingJobResult result, string deviceId, int activityRating, int dampingFactor)
        {
            double changedActivity = 0;
            if (result == null || result.JobResult == null)
            {
                _logger.LogDebug($"HandlePropertyTasks(): polling job on device {LogProtector.Hash(deviceId)} had error");
            }
            else
            {
                double newActivity = (double)activityRating;
                double oldActivity = newActivity;
                PropertyEvent propertyEvent = new PropertyEvent();

                foreach (var property in result.JobResult)
                {
                    changedActivity = this.CalculateAdditionalActivity(deviceId, property, result.JobType);
                    // Damping grows by one per saved result, so repeated changes count for less:
                    // damping 1 keeps the full value, damping 9 keeps a third.
                    changedActivity = changedActivity / Math.Sqrt(dampingFactor);
                    newActivity += changedActivity;
                }

                // Only the upper bound is clamped.
                if (newActivity > MAX_ACTIVITY)
                    newActivity = MAX_ACTIVITY;

                // An empty result list skips the save, the damping increment and the rule report.
                if (result.JobResult.Count() > 0)
                {
                    propertyEvent.EventArgs = result.JobResult;

                    dampingFactor++;
                    // Truncated difference for the log only; 55.7 minus 40 logs 15.
                    var diff = (int)(newActivity - oldActivity);
                    _logger.LogDebug($"HandlePropertyTasks(): Device {LogProtector.Hash(deviceId)} added {diff} AR");
                    //update activity
                    _pollingDataAccess.UpdateDeviceActivityRatings(deviceId, (int)newActivity, dampingFactor);

                    await _ruleClient.ReportPropertyChanged(deviceId, propertyEvent);
                }
            }
            // changedActivity holds the value from the last property in the loop, not the sum, so
            // this is true only when that last property changed. With no properties or an error
            // result it is false.
            return changedActivity > 0;
        }

        /// <summary>
        /// Returns 0 for an unchanged property. Otherwise DeviceAlerts jobs add 30 for a property
        /// listed in DevicePropertyWeights and 15 for others, SupplyStatus jobs add 1, and every
        /// other category adds the listed weight or 1.
        /// </summary>
        private int CalculateAdditionalActivity(string deviceId, PropertyChangedInfo property, PollingCategory jobType)
        {
            int newActivity = 0;
            if (!property.NewValue.Equals(property.OldValue))
            {
                var propertyName = property.Property.ToString();
                switch (jobType)
                {
                    case PollingCategory.DeviceAlerts:
                        if (DevicePropertyWeights.Weights.ContainsKey(property.Property.ToString()))
                            newActivity += 30;
                        else newActivity += 15;
                        break;

                    case PollingCategory.SupplyStatus: //if device polled by supply status, add 1 activity
                        newActivity++;
                        break;

                    default:
                        if (DevicePropertyWeights.Weights.ContainsKey(property.Property.ToString()))
                            newActivity += DevicePropertyWeights.Weights[property.Property.ToString()];
                        else newActivity++;
                        break;
                }

            }
            return newActivity;
        }

        /// <summary>
        /// Highest rating first; AdjustPollingInterval reverses it.
        /// </summary>
        private IEnumerable<DeviceActivityHistory> GetDevicesSortedByActivity()
        {
            var devices = _pollingDataAccess.GetAllDevicesActivityRatings().OrderByDescending(x => x.activity_rating);

            return devices;
        }

        /// <summary>
        /// Rescheduling is skipped when more than 200 devices have polling activity, so in that
        /// case discovery and registration events leave the existing jobs in place.
        /// </summary>
        private void AdjustPollingIntervalIfThereAreNotManyDevices(Dictionary<PollingCategory, int> highPriorityDictionary)
        {            
            if (_deviceDataAccess.GetDeviceCountWithPollingActivity() <= 200)
            {
                AdjustPollingInterval(highPriorityDictionary);
            }
            else
            {
                this._logger.LogDebug("Skip \"AdjustPollingInterval\" because there are too many devices");
            }   
        }

        /// <summary>
        /// Rebuilds every polling job from the current ratings. Non-USB devices are split into
        /// three rating bands, the band above the high threshold getting priority 1. Each band is
        /// scheduled once per settings category except UsbStatus and cut into chunks of at most
        /// 2500, each chunk getting an interval and first run time from PollingTimeUtility. In
        /// Gateway mode one low-priority USB job is added, and the whole list replaces the stored
        /// jobs.
        /// </summary>
        private void AdjustPollingInterval(Dictionary<PollingCategory, int> highPriorityDictionary)
        {
            this._logger.LogDebug($"AdjustPollingInterval(): Adjusting polling intervals at UTC {DateTime.UtcNow}");
            List<PollingInterval> newTasks = new List<PollingInterval>();

            //Variable default recalculated if there is less devices per bucket
            Dictionary<int, int> ActivityBucketDistribution = PollingConstants.PollingActivityDistributionByValue;

            PollingTimeUtility pollingTimeUtility = new PollingTimeUtility();

            var usbDeviceIds = _pollingDataAccess.GetAllUsbDeviceIds();
            // usbDeviceIds is keyed by device id, so those devices stay out of the rating bands
            // and are scheduled only through the USB job. Reverse makes the order ascending, and
            // the query is deferred, so each count and bucket lookup reruns the filter, sort and
            // reverse.
            var devices = GetDevicesSortedByActivity().Where(d => !usbDeviceIds.ContainsKey(d.deviceId)).Reverse();
            var devicesCount = devices.Count();
            int CategoryOffset = 0;

            //Indicates how many buckets we need
            int dynamicBuckets;
            // The category offset is only applied above 1000 devices; at or below that every
            // category starts with offset 0.
            if (devicesCount > 1000)
                CategoryOffset = pollingTimeUtility.GetCategoryOffset(highPriorityDictionary.Values.ToList());
            _logger.LogDebug($"AdjustPollingInterval(): Category offset = {CategoryOffset}");
            // The share of devices per band picks the threshold map. With no devices both shares
            // are 0/0 = NaN, no comparison holds and 3 is returned.
            dynamicBuckets = CheckBucketDistributionRecount(devices, ActivityBucketDistribution[1], ActivityBucketDistribution[0]);

            _logger.LogDebug($"AdjustPollingInterval(): Using {dynamicBuckets} buckets for {devicesCount} devices");

            // For 3 the default map stays; 1 and 2 switch to maps weighted toward the high or
            // high-medium bands.
            switch (dynamicBuckets)
            {
                case 1:
                    ActivityBucketDistribution = PollingConstants.PollingActivityDistributionByValueHighMajority;
                    _logger.LogDebug($"AdjustPollingInterval(): Changing bucket distribution to High majority");
                    break;

                case 2:
                    ActivityBucketDistribution = PollingConstants.PollingActivityDistributionByValueHighMediumMajority;
                    _logger.LogDebug($"AdjustPollingInterval(): Changing bucket distribution to High-Med majority");
                    break;
            }

            int priorityIndex = 1;
            // Running maximum of interval divided by priority per category, fed into each later
            // schedule calculation. Example: a priority-1 chunk at 60 gives 60, then a priority-2
            // chunk at 180 gives 90, so 90 is passed from then on.
            Dictionary<PollingCategory, int> categoryMinimumIntervals = new Dictionary<PollingCategory, int>
            {
                { PollingCategory.DeviceStatus, 0 },
                { PollingCategory.DeviceAlerts, 0 },
                { PollingCategory.SupplyStatus, 0 },
                { PollingCategory.ConsumableStatus, 0},
            };

            IFeatureStateProvider featureStateProvider = IoC.Instance().Get<IFeatureStateProvider>();
            // Every settings category other than UsbStatus must be present in this map, since the
            // indexer in the loop throws for a missing key.
            if (featureStateProvider.GetFeatureState().FeatureSet != FeatureSet.Gateway)
            {
                categoryMinimumIntervals.Add(PollingCategory.SyncStatus, 0);
            }
            else {
                categoryMinimumIntervals.Add(PollingCategory.UsbStatus, 0);
            }

            // Runs exactly three times. j goes 2, 1, 0 while dynamicBuckets, at most 3, falls with
            // it, so both conditions are false once j reaches -1; dynamicBuckets only picks the
            // threshold map, not the number of passes.
            for (int j = 2; j > -1 || dynamicBuckets > 0; j--, dynamicBuckets--)
            {
                //Fill database with a set of polling jobs
                int categoryModifier = 0;

                // categoryModifier counts categories within one pass, so the n-th category is
                // shifted by CategoryOffset × n; it restarts at 0 for each priority.
                foreach (var highPriority in highPriorityDictionary)
                {
                    if (highPriority.Key != PollingCategory.UsbStatus)
                    {
                        _logger.LogDebug($"AdjustPollingInterval(): Determining {highPriority.ToString()} polling for priorityIndex {priorityIndex}");

                        // Upper bound inclusive, lower bound exclusive; the same band is
                        // recomputed for each category in this pass.
                        IEnumerable<string> bucket = GetBucketMembers(devices, ActivityBucketDistribution[j], ActivityBucketDistribution[j - 1]);

                        _logger.LogDebug($"AdjustPollingInterval(): Found {bucket.Count()} bucketMembers between {ActivityBucketDistribution[j]} and {ActivityBucketDistribution[j - 1]} AR.");

                        // A band of 6000 devices gives chunks of 2500, 2500 and 1000; an empty
                        // band gives no chunks and so no jobs.
                        IEnumerable<IEnumerable<string>> subBuckets = SplitBucket(bucket);

                        _logger.LogDebug($"AdjustPollingInterval(): Split {bucket.Count()} into {subBuckets.Count()} subbuckets.");

                        int subBucketModifier = 0;
                        // Offset step between chunks of this band: chunk k is shifted by k times
                        // this value, so a step of 10 gives 0, 10, 20.
                        int patchedPollingSubBucketConstant = pollingTimeUtility.GetSubBucketOffset(bucket.Count(), 1440, 2500);

                        _logger.LogDebug($"AdjustPollingInterval(): Base subbucket offset for this category is {patchedPollingSubBucketConstant}");

                        foreach (var sub in subBuckets)
                        {
                            // Key is the interval and Value the first run time, both used in the
                            // job below.
                            var tempInterval = pollingTimeUtility.CalculateBucketScheduleTimeConstant(sub.Count(), CategoryOffset * categoryModifier, patchedPollingSubBucketConstant * subBucketModifier, highPriority.Value, highPriority.Key, priorityIndex, categoryMinimumIntervals[highPriority.Key]);

                            _logger.LogDebug($"AdjustPollingInterval(): Category {highPriority}:Priority {priorityIndex}:Subbucket {subBucketModifier} is scheduled with interval {tempInterval}");

                            _logger.LogDebug($"AdjustPollingInterval(): Offsets applied: CategoryOffset {CategoryOffset * categoryModifier}: SubbucketOffset {patchedPollingSubBucketConstant * subBucketModifier}: Initial schedule time {tempInterval.Value.ToString()} ");
                            categoryMinimumIntervals[highPriority.Key] = Math.Max(categoryMinimumIntervals[highPriority.Key], tempInterval.Key / priorityIndex);

                            _logger.LogDebug($"AdjustPollingInterval(): The minimum interval for this category is {categoryMinimumIntervals[highPriority.Key]}");
                            // Priority is the pass number cast to PollingPriority: 1 for the first
                            // pass, 3 for the last.
                            newTasks.Add(new PollingInterval
                            {
                                Category = highPriority.Key,
                                IntervalTime = tempInterval.Key,
                                ScheduleTime = tempInterval.Value,
                                DeviceIds = sub,
                                Priority = (PollingPriority)priorityIndex
                            });
                            subBucketModifier++;
                        }
                        categoryModifier++;
                    }
                }
                priorityIndex++;
            }

            // Only in Gateway mode, and only when the settings include UsbStatus and USB devices
            // exist. It adds one low-priority job over the distinct values of usbDeviceIds, first
            // run one interval from now: an interval of 30 starts 30 minutes ahead.
            if (featureStateProvider.GetFeatureState().FeatureSet == FeatureSet.Gateway)
            {
                if (highPriorityDictionary.ContainsKey(PollingCategory.UsbStatus))
                {
                    if (usbDeviceIds.Count() > 0)
                    {
                        newTasks.Add(new PollingInterval
                        {
                            Category = PollingCategory.UsbStatus,
                            IntervalTime = highPriorityDictionary[PollingCategory.UsbStatus],
                            ScheduleTime = System.DateTime.UtcNow.AddMinutes(highPriorityDictionary[PollingCategory.UsbStatus]),
                            DeviceIds = usbDeviceIds.Values.Distinct().ToList(),
                            Priority = PollingPriority.Low
                        });
                    }
                }
            }

            //Canel existing polling jobs based on set
            RefreshPollingTasks(newTasks);
        }

        /// <summary>
        /// Returns 1 when the high band (above the high threshold up to 100) holds at least
        /// PollingConstants.Majority percent of devices. Otherwise it returns 2 when the band
        /// between the two thresholds alone does, else 3. Example: 130 of 200 devices in the high
        /// band gives 65, compared against Majority.
        /// </summary>
        private int CheckBucketDistributionRecount(IEnumerable<DeviceActivityHistory> devices, int highActivityRatingThreshold, int mediumActivityRatingThreshold)
        {
            var highActivitySize = ((double)GetBucketMembers(devices, 100, highActivityRatingThreshold).Count() / (double)devices.Count()) * 100;
            if (highActivitySize >= PollingConstants.Majority)
            {
                _logger.LogDebug($"CheckBucketDistributionRecount(): {highActivitySize}% of devices are in high activity, only one bucket is needed");
                return 1;
            }

            var mediumActivitySize = ((double)GetBucketMembers(devices, highActivityRatingThreshold, mediumActivityRatingThreshold).Count() / (double)devices.Count()) * 100;
            if (mediumActivitySize >= PollingConstants.Majority)
            {
                _logger.LogDebug($"CheckBucketDistributionRecount(): {mediumActivitySize}% of devices are in high or medium activity, only 2 buckets are needed");
                return 2;
            }
            _logger.LogDebug($"CheckBucketDistributionRecount(): 3 buckets are needed");
            return 3;
        }

        /// <summary>
        /// Bounds 100 and 70 take ratings 71 through 100; a rating of exactly 70 falls into the
        /// next band down.
        /// </summary>
        private IEnumerable<string> GetBucketMembers(IEnumerable<DeviceActivityHistory> bucket, int upperBound, int lowerBound)
        {
            return bucket.Where(x => x.activity_rating <= upperBound && x.activity_rating > lowerBound).Select(y => y.deviceId);
        }

        /// <summary>
        /// Groups ids by position using index / splitSize, so indexes 0 to 2499 form the first
        /// chunk. The result is materialized as lists, so later counts do not rerun the grouping.
        /// </summary>
        private IEnumerable<IEnumerable<string>> SplitBucket(IEnumerable<string> bucket, int splitSize = 2500)
        {
            _logger.LogDebug($"SplitBucket(): Splitting bucket of size {bucket.Count()} to max sizes of {splitSize}");

            return bucket.Select((x, i) => new { Index = i, Value = x})
            .GroupBy(x => x.Index / splitSize)
            .Select(x => x.Select(v => v.Value).ToList())
            .ToList();
        }

        /// <summary>
        /// Calculates the average requests per hour based on my best guess of how long a task will take and how many devices and requests this task will deal with
        /// </summary>
        /// <returns></returns>
        private double EstimateRequestsPerHour()
        {
            // Sums over stored jobs: job size × (60 / IntervalTime) × category weight. Example:
            // 100 devices, interval 30 and weight 2 give 100 × 2 × 2 = 400. A null or empty job
            // list gives 0.
            var jobs = _pollingDataAccess.GetPollingJobs();
            if (jobs == null)
            {
                _logger.LogDebug("EstimateRequestsPerHour(): No polling jobs found");
                return 0;
            }
            // Checked before the sum, so a zero interval throws instead of producing an infinite
            // rate.
            if (jobs.Any(x => x.JobDetails.IntervalTime == 0))
            {
                _logger.LogWarning("EstimateRequestsPerHour(): A polling job with interval = 0 was found");
                throw new InvalidOperationException("One or more polling jobs have interval = 0");
            }

            _logger.LogDebug($"EstimateRequestsPerHour(): Estimating RPH on {jobs.Count()} polling jobs");

            return jobs
                .Sum(x => x.JobSize * (60.0 / x.JobDetails.IntervalTime) * PollingConstants.CategoryWeight[x.JobDetails.Category]);
        }

        /// <summary>
        /// Gets the current system load as the higher of the cpu and the memory usage percentage
        /// </summary>
        /// <returns></returns>
        private double GetSystemLoad()
        {
            // Runs a PowerShell script that writes usage figures to two text files and waits for
            // them. It returns the larger of summed CPU percentage and memory use as a percentage
            // of total memory. Every failure throws, which GetPollingSettings treats as a reason
            // to use the history-based estimate.
            _logger.LogDebug("GetSystemLoad(): Getting system load");

            //execute powershell script and read from txt what we need
            String dir = Directory.GetCurrentDirectory();
            // Quoted paths for the PowerShell command line; the unquoted Path.Combine versions are
            // used for file checks in this process.
            var scriptPath = "'" + dir + "\\lib\\scripts\\readmemandcpu.ps1'";
            var usedResourcesPath = "'" + dir + "\\lib\\scripts\\usedResources.txt'";
            var totalMemPath = "'" + dir + "\\lib\\scripts\\totalMem.txt'";
            var usedResourcesFile = Path.Combine(dir, "lib\\scripts\\usedResources.txt");
            var totalMemFile = Path.Combine(dir, "lib\\scripts\\totalMem.txt");

            // Each whitespace character becomes a backtick plus space, PowerShell's escape, so a
            // directory with spaces stays one argument.
            scriptPath = Regex.Replace(scriptPath, @"\s", "` ");
            usedResourcesPath = Regex.Replace(usedResourcesPath, @"\s", "` ");
            totalMemPath = Regex.Replace(totalMemPath, @"\s", "` ");

            //If txts already exist, delete them
            if (File.Exists(usedResourcesFile) || File.Exists(totalMemFile))
            {
                // Stale output is removed first so the wait loop only sees files written by this
                // run.
                File.Delete(usedResourcesFile);
                File.Delete(totalMemFile);
            }

            //Call powershell script
            string powershellPath = @"C:\Windows\System32\WindowsPowerShell\v1.0\powershell.exe";
            // A missing PowerShell executable throws, sending the caller to the fallback.
            if (!File.Exists(powershellPath))
            {
                throw new Exception();
            }
            string arguments = @"/c powershell -executionpolicy unrestricted " + scriptPath + " " + usedResourcesPath + " " + totalMemPath;
            try
            {
                // Started without waiting for exit; completion is detected by polling for the
                // output files.
                Process.Start(new ProcessStartInfo(powershellPath)
                {
                    Arguments = arguments
                });
            }
            catch (Exception ex)
            {
                // The start error goes to the console only, then surfaces as a plain exception.
                Console.WriteLine(ex.Message);
                throw new Exception();
            }


            //wait for the file to e avaialble, with a max count of 5 to avoid locking the manager
            int counter;
            // At most five checks with 5-second sleeps, about 25 seconds, all while _loadLocker is
            // held.
            for (counter = 5; counter > 0; counter--)
            {
                if (File.Exists(usedResourcesFile) && File.Exists(totalMemFile)) break;
                System.Threading.Thread.Sleep(5 * 1000);
            }

            // Only the usage file is required here; a missing total-memory file surfaces later as
            // an exception from OpenText.
            if (!File.Exists(usedResourcesFile)) throw new Exception();
            //Read from txt

            StreamReader sr = File.OpenText(usedResourcesFile);
            string line;
            List<ProcessUsage> processUsages = new List<ProcessUsage>();
            try
            {
                while ((line = sr.ReadLine()) != null)
                {
                    // Splits on runs of whitespace and drops empty entries, then reads fields 1
                    // and 2 as text after '='. Example: the line "p a=12.5 b=300" gives CPU 12.5
                    // and memory 300. A line with fewer than three fields throws.
                    String[] lineArray = Regex.Split(line, @"\s+").Where(s => s != string.Empty).ToArray();
                    ProcessUsage processUsage = new ProcessUsage();
                    // Double.Parse uses the current culture, so the decimal separator in the file
                    // must match it.
                    processUsage.cpuUsage = Double.Parse(lineArray[1].Substring(lineArray[1].IndexOf("=") + 1));
                    processUsage.memoryUsage = Double.Parse(lineArray[2].Substring(lineArray[2].IndexOf("=") + 1));
                    processUsages.Add(processUsage);
                }
            }
            finally
            {
                sr.Dispose();
            }

            double percentMemoryUsage;
            double sumMemory = 0;
            double sumCpu = 0;
            foreach (var process in processUsages)
            {
                sumCpu = sumCpu + process.cpuUsage;
                sumMemory = sumMemory + process.memoryUsage;
            }

            sr = File.OpenText(totalMemFile);
            double totalMemory = 0;

            while ((line = sr.ReadLine()) != null)
            {
                // Each line overwrites the previous one, so the last line is the total used.
                totalMemory = Double.Parse(line);
            }
            sr.Dispose();
            // totalMemory is multiplied by 1024 before dividing: usage 2,097,152 over a total of
            // 4096 gives 100 × 2,097,152 / 4,194,304 = 50.
            percentMemoryUsage = 100 * sumMemory / (totalMemory * 1024);

            // Equal values return the memory figure.
            if (sumCpu > percentMemoryUsage)
            {
                _logger.LogDebug("GetSystemLoad(): higher cpu load");
                return sumCpu;
            }

            _logger.LogDebug("GetSystemLoad(): higher mem load");
            return percentMemoryUsage;
        }

        /// <summary>
        /// Calculates the theoreticaly optimal amount of requests per hour the system can handle based on all polling jobs
        /// </summary>
        /// <param name="categoryIntervals">how long are we asking devices to take for each category</param>
        /// <returns></returns>
        private int GetOptimalRequestsPerHour(Dictionary<PollingCategory, int> categoryIntervals)
        {
            // For each category and priority with enough history, compares the average run time of
            // the largest chunks with the tightest observed spacing and keeps the largest ratio.
            // The category interval is then stretched or shrunk by how far that ratio sits from
            // PollingConstants.OptimalLoadPercentage, and weighted request counts are summed over
            // the sampled tasks.
            var pollingPriorities = Enum.GetValues(typeof(PollingPriority)).Cast<PollingPriority>();

            //total is the sum for each category of [number of targets]*(1/seconds per request) per second 
            int total = 0;
            foreach (var category in categoryIntervals)
            {
                //keep track of each category minimum (bestcase) time in seconds
                KeyValuePair<PollingPriority, double> minTime = new KeyValuePair<PollingPriority, double>(PollingPriority.Low, 0);
                //store finished tasks with optimal interval between them
                List<PollingTask> finishedPollingTasks = new List<PollingTask>();
                //store all tasks use to calculate average time
                List<PollingTask> usedPollingTasks = new List<PollingTask>();
                foreach (var priority in pollingPriorities)
                {
                    // The history window is interval × priority × HistoricalEntryCount, at least
                    // 60, and a priority with fewer finished tasks than HistoricalEntryCount is
                    // skipped. The average duration covers tasks whose target count equals the
                    // largest count, capped at 2500, and is divided by 60.
                    int trueBucketSize;
                    //decide a time frame to analyze by choosing n number of scans 
                    int entryTimeFrame = Math.Max(ConvertInterval(category.Value, priority) * PollingConstants.HistoricalEntryCount, 60);

                    //get the finished tasks from that time frame
                    finishedPollingTasks = _pollingDataAccess.GetFinishedPollingTasks(category.Key, priority, entryTimeFrame).ToList();

                    //if you dont have enough samples to average, skip this priority
                    if (finishedPollingTasks.Count() < PollingConstants.HistoricalEntryCount) continue;
                    //add them to all tasks for average
                    usedPollingTasks.AddRange(finishedPollingTasks);

                    //what is the smallest interval we can get between tasks?
                    int minimumInterval = GetMinimumInterval(finishedPollingTasks, category.Value);

                    //What was the biggest bucket we had in these tasks, which are the most representative time/target
                    trueBucketSize = Math.Min(2500, finishedPollingTasks.Max(x => x.GetTaskDetails().Targets.Count));

                    //get the average time from those tasks, filtered to only tasks with the max bucket size
                    //This could be an outlier, but it represents our worstcase scenario and is also the time we need for the fastest scan
                    double averageTimePerTargetSeconds = finishedPollingTasks.Where(x => x.GetTaskDetails().Targets.Count == trueBucketSize).Average(x => (x.FinishTime - x.StartTime).TotalSeconds) / 60;

                    //we prefer the best case scenario to make sure we have "enough" scanning power for other things
                    minTime = (minTime.Value >= (averageTimePerTargetSeconds / minimumInterval)) ? minTime : new KeyValuePair<PollingPriority, double>(priority, (averageTimePerTargetSeconds / minimumInterval));
                }

                //get what that load percentage load is above optimal as a ratio of the new interval time, for example: we need requests to happen every 100 minutes but most devices are scanning
                //in around 50% the time then we ask devices to request between 50 and 100 minutes if the machine can support them
                int newCategoryInterval = (int)((1 + (minTime.Value - PollingConstants.OptimalLoadPercentage)) * categoryIntervals[category.Key]);

                //foreach task use, add the new request per total applying the category weight
                foreach (var sample in usedPollingTasks)
                {
                    ScheduleTaskRequest scheduleTask = sample.GetTaskDetails();
                    // newCategoryInterval / 60 is integer division, so an interval below 60 adds 0
                    // and 110 counts as 1. Example interval: ratio 0.6, an optimal value of 0.5
                    // and interval 100 give (1 + 0.1) × 100 = 110. Samples accumulate across all
                    // priorities of the category.
                    total += scheduleTask.Targets.Count() * ((newCategoryInterval / 60) * (int)sample.Priority) * PollingConstants.CategoryWeight[sample.Category];
                }//over each task
            }//over each category
            // Only categories where at least one priority had enough history add to the total.
            return total;
        }

        /// <summary>
        /// Calculates the "minimum" requests per second the machine can handle on an unloaded environment based on past performance
        /// </summary>
        /// <returns></returns>
        private int GetMaximumRequestsPerHour()
        {
            // Capacity from history. For each stored job with at least HistoricalEntryCount
            // finished tasks of its category and priority, the average run time in minutes of the
            // largest chunks (capped at 2500 targets) gives runs per hour. That is multiplied by
            // chunk size and category weight. Jobs with too little history add nothing, and a null
            // or empty job list gives 0.
            var pollingPriorities = Enum.GetValues(typeof(PollingPriority)).Cast<PollingPriority>();

            //total is the sum for each category of [number of targets]*(1/seconds per request) per second 
            int total = 0;

            var jobs = _pollingDataAccess.GetPollingJobs();
            if (jobs == null)
            {
                _logger.LogDebug("GetMaximumRequestsPerHour(): No polling jobs found");
                return 0;
            }
            _logger.LogDebug($"GetMaximumRequestsPerHour(): Calculating maximum requests based on {jobs.Count()} polling jobs");
            //In case not all categories are being used, just calculate the polling job categories and priorities we have at this moment on the system
            foreach (var job in jobs)
            {
                //Check what the total size of our polling jobs are
                int trueBucketSize;

                //Get finished polling jobs
                var finishedPollingTasks = _pollingDataAccess.GetFinishedPollingTasks(job.JobDetails.Category, job.JobDetails.Priority, PollingConstants.HistoricalEntryCount);
                _logger.LogDebug($"GetMaximumRequestsPerHour(): Found {finishedPollingTasks.Count()} for {job.JobDetails.Category}{job.JobDetails.Priority}");
                
                //in case we dont have enough entries yet
                if (finishedPollingTasks.Count() < PollingConstants.HistoricalEntryCount)
                {
                    _logger.LogDebug($"GetMaximumRequestsPerHour(): Not enough historical entries found, skipping this calculation");
                    continue;
                }

                //what is the smallest interval we can get between tasks?
                int minimumInterval = GetMinimumInterval(finishedPollingTasks, job.JobDetails.IntervalTime);
                // minimumInterval and rawCounter feed only the log lines; the total uses the
                // averaged run time of the largest chunks.
                _logger.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} has a minimum interval of {minimumInterval} minutes");
                //that was the tru till we had more than 2500 devices being polled, so make sure we cap it to actual template
                trueBucketSize = Math.Min(2500, finishedPollingTasks.Max(x => x.GetTaskDetails().Targets.Count));
                _logger.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} has trueBucketSize of {trueBucketSize}");
                //Get sample from tasks where the number of targets matches our best guess for trueBucketSize(2500)
                var sampleSet = finishedPollingTasks.Where(x => x.GetTaskDetails().Targets.Count == trueBucketSize);

                _logger.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} filtered {finishedPollingTasks.Count() - sampleSet.Count()} jobs based on trueBucketSize");
                //Get the average time from the tasks that matched that size
                var averageTimePerTargetSeconds = sampleSet.Average(x => (x.FinishTime - x.StartTime).TotalSeconds) / 60;

                var rawCounter = finishedPollingTasks.Average(x => (x.FinishTime - x.StartTime).TotalSeconds) / 60;

                //Log this results as percentage (reference)
                _logger.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} average completion time of trueBuckets set is {averageTimePerTargetSeconds} mins");
                _logger.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} average completion time of unfiltered set is {rawCounter} mins");
                _logger.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} is at {(rawCounter / job.JobDetails.IntervalTime) * 100}% load");

                // The int cast applies to 60 / average only: an average of 7 minutes gives 8, then
                // 8 × 2500 × weight.
                total += (int)(60 / averageTimePerTargetSeconds) * trueBucketSize * PollingConstants.CategoryWeight[job.JobDetails.Category];
            }

            return total;
        }

        /// <summary>
        /// Scales an interval by the numeric priority value: 30 at a priority whose value is 2
        /// gives 60.
        /// </summary>
        private int ConvertInterval(int intervalDuration, PollingPriority priority)
        {
            return intervalDuration * (int)priority;
        }

        /// <summary>
        /// Checks the smallest interval between two finished jobs, otherwise we would be throttling our system
        /// </summary>
        /// <param name="finishedPollingTasks">task list</param>
        /// <param name="interval">our intended interval</param>
        /// <returns></returns>

        private int GetMinimumInterval(IEnumerable<PollingTask> finishedPollingTasks, int interval)
        {
            // Sorts by start time, then compares consecutive start gaps in whole minutes, keeping
            // the smallest positive one and never going above the intended interval.
            finishedPollingTasks = finishedPollingTasks.OrderBy(x => x.StartTime);
            int counter = finishedPollingTasks.Count();
            PollingTask[] finishedPollingTasksArray = finishedPollingTasks.ToArray();

            int minInterval = interval;
            int left = 0;
            // i runs from 1 to count - 2 with left = i - 1, so the gap into the last task is not
            // compared, and fewer than three tasks return the interval unchanged. Example: starts
            // at 0, 10, 25 and 40 with interval 60 check gaps 10 and 15 and return 10.
            for (int i = 1; i < counter - 1; i++)
            {
                double currentDiff = new TimeSpan(finishedPollingTasksArray[i].StartTime.Ticks).Subtract(new TimeSpan(finishedPollingTasksArray[left].StartTime.Ticks)).TotalMinutes;
                // Gaps are truncated to whole minutes. A gap of exactly zero is ignored, while a
                // positive gap under a minute becomes 0.
                if (currentDiff > 0) minInterval = Math.Min((int)currentDiff, minInterval);
                left++;
            }
            return minInterval;
        }

        /// <summary>
        /// Under _locker, cancels the old jobs returned by the store, schedules each new interval,
        /// then saves all new jobs with their scheduler ids and device counts. The store is written
        /// only after every job has been scheduled, so an exception mid-loop leaves jobs already
        /// scheduled in this call without saved records.
        /// </summary>
        private bool RefreshPollingTasks(IEnumerable<PollingInterval> newPollingTasks)
        {
            lock (_locker)
            {
                List<PollingJob> newPollingJobs = new List<PollingJob>();

                IEnumerable<string> oldJobIds;

                IFeatureStateProvider featureStateProvider = IoC.Instance().Get<IFeatureStateProvider>();
                if (featureStateProvider.GetFeatureState().FeatureSet == FeatureSet.Gateway){
                    oldJobIds = _pollingDataAccess.GetOldJobIds(1);
                }
                else
                {
                    oldJobIds = _pollingDataAccess.GetOldJobIds(4);
                }
                // A null result skips cancellation; new jobs are still scheduled and saved.
                if (oldJobIds != null)
                {
                    _logger.LogDebug("RefreshPollingTasks(): Unscheduling polling jobs with ids " + String.Join(",", oldJobIds));
                    _pollingScheduler.CancelPollingJobs(oldJobIds.ToArray<string>());
                }

                foreach (var newPolling in newPollingTasks)
                {
                    _logger.LogDebug($"RefreshPollingTasks(): Scheduling polling of type {newPolling.Category} at time {newPolling.ScheduleTime} with interval {newPolling.IntervalTime}");
                    string scheduledJobId = _pollingScheduler.SchedulePollingJob(newPolling);
                    // JobSize is the chunk's device count, which EstimateRequestsPerHour later
                    // multiplies by runs per hour.
                    newPollingJobs.Add(new PollingJob
                    {
                        JobId = scheduledJobId,
                        JobDetails = newPolling,
                        JobSize = newPolling.DeviceIds.Count()
                    });
                }

                _pollingDataAccess.InsertNewPollingJobs(newPollingJobs);

                this._logger.LogDebug("SchedulePollingTaskService. Saved polling jobs with ids " + String.Join(",", newPollingJobs.Select(x => x.JobId)));
                // Always true when nothing throws.
                return true;

            }
        }

        /// <summary>
        /// Builds a non-persistent, immediate polling task with one target per id, typed Target for
        /// USB status and Device otherwise. Its single operation is chosen from the category
        /// through PollingSchedulerConstants.categoryToOperation. The name joins category, priority
        /// and the current UTC time.
        /// </summary>
        private ScheduleTaskRequest CreateScheduleTaskRequest(
            PollingCategory pollingCategory, IEnumerable<string> deviceIds, PollingPriority priority)
        {
            var operationTargets = new List<OperationTarget>();
            foreach (string deviceId in deviceIds)
            {
                operationTargets.Add(new OperationTarget
                {
                    Target = deviceId,
                    TargetType = pollingCategory == PollingCategory.UsbStatus ? TargetType.Target : TargetType.Device
                });
            }

            return new ScheduleTaskRequest
            {
                TaskName = pollingCategory.ToString() + priority.ToString() + DateTime.UtcNow.ToString(),
                Persistent = false,
                Operations = new List<Operation>()
                {
                    new Operation
                    {
                        Type = Manager.Polling.Scheduler.PollingSchedulerConstants.categoryToOperation[pollingCategory],

                    }
                },
                Targets = operationTargets,
                Schedule = TaskTrigger.Immediate,
                TaskType = TaskType.Polling
            };
        }

        #endregion Private Methods
    }
}
