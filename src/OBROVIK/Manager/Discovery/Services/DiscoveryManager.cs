/*
 * Starts device discovery and manages its schedules and results. Discovery runs either now, by
 * gathering targets into a discovery task through the task scheduler, or later, as Quartz
 * DiscoveryJob entries in the clustered scheduler that carry the DiscoveryDetails in their job
 * data. Stored jobs can be listed, read back, deleted, or run at once through the same
 * InitiateDiscovery path. Progress is read from the TaskManager service over HTTP, and device
 * counts come from the device store. When a task ends, those counts become a system notification.
 * The scheduler, the data access objects and the notification store are resolved from the IoC
 * container on each call, not injected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Manager.Discovery.Handlers;
using OBROVIK.Manager.Discovery.Helpers;
using OBROVIK.Manager.Discovery.Scheduler;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Newtonsoft.Json;
using JobDataMap = Quartz.Util.DirtyFlagMap<string, object>;
using SystemTask = System.Threading.Tasks.Task;

namespace OBROVIK.Manager.Discovery.Services
{
    public class DiscoveryManager : IDiscoveryManager
    {
        /// <summary>
        /// Loopback address used as the only target when the request produces no addresses, so a
        /// scheduled discovery task always has at least one target.
        /// </summary>
        private const string fakeDiscoveryIpAddress = "127.0.0.1";

        private ILogger<DiscoveryManager> logger;
        private ILocalNetworkAddressesProvider localNetworkAddressesProvider;
        private IDiscoveryTaskScheduler discoveryTaskScheduler;
        /// <summary>
        /// Shared by all instances; used only to encrypt user names and community strings before
        /// they are written to the debug log.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;
        private readonly IRegistryClient svcRegistry;

        public DiscoveryManager(
            ILogger<DiscoveryManager> log, IRegistryClient svcRegistry)
        {
            this.logger = log;
            this.svcRegistry = svcRegistry;
        }

        /// <summary>
        /// Created on first read when nothing was assigned. The internal setter lets another
        /// provider be set before use, while only this class can read it.
        /// </summary>
        internal ILocalNetworkAddressesProvider NetworkAddressesProvider
        {
            private get
            {
                if (this.localNetworkAddressesProvider == null)
                {
                    this.localNetworkAddressesProvider = new LocalNetworkAddressesProvider();
                }

                return this.localNetworkAddressesProvider;
            }
            set => this.localNetworkAddressesProvider = value;
        }

        /// <summary>
        /// Same lazy pattern as NetworkAddressesProvider: a DiscoveryTaskScheduler is built on
        /// first read unless one was assigned first.
        /// </summary>
        internal IDiscoveryTaskScheduler DiscoveryTaskScheduler
        {
            private get
            {
                if (this.discoveryTaskScheduler == null)
                {
                    this.discoveryTaskScheduler = new DiscoveryTaskScheduler();
                }

                return this.discoveryTaskScheduler;
            }
            set => this.discoveryTaskScheduler = value;
        }

        /// <summary>
        /// Returns 0 when the request carries an AutomaticDiscovery schedule, because only a Quartz
        /// job is created. Otherwise it runs discovery now and returns the new task id from
        /// InitiateDiscovery.
        /// </summary>
        public async Task<int> ScheduleDiscovery(DiscoveryDetails discoveryDetails, string createdBy)
        {
            // scheduling
            if (discoveryDetails.AutomaticDiscovery != null)
            {
                // The job reads these keys back by name. GetDiscoveryScheduledTasks and
                // GetDiscoveryJob expect "DiscoveryDetails" to hold a DiscoveryDetails object.
                var jobArguments = new JobArguments
                {
                    Arguments = new Dictionary<string, object>
                    {
                        { "DiscoveryDetails", discoveryDetails },
                        { "CreatedBy", createdBy }
                    }
                };

                // The time must match "H:m", for example "9:5" or "21:30", which parses as today's
                // date at that hour and minute. Any other form makes ParseExact throw a
                // FormatException before anything is scheduled.
                var jobSchedule = new JobSchedule
                {
                    Type = discoveryDetails.AutomaticDiscovery.Schedule.Mode.RecurrenceModeToScheduleType(),
                    JobStartTime = DateTime.ParseExact(discoveryDetails.AutomaticDiscovery.Schedule.Time, "H:m", null)
                };

                // Only Weekly and Monthly need a day. Weekly gets exactly one weekday, and Monthly
                // copies MonthDay. Other modes leave both unset.
                if (discoveryDetails.AutomaticDiscovery.Schedule.Mode == RecurrenceMode.Weekly)
                {
                    jobSchedule.DayOfWeeks = new[] { discoveryDetails.AutomaticDiscovery.Schedule.Weekday.WeekdayToDayOfWeek() };
                }
                else if (discoveryDetails.AutomaticDiscovery.Schedule.Mode == RecurrenceMode.Monthly)
                {
                    jobSchedule.DayOfMonth = discoveryDetails.AutomaticDiscovery.Schedule.MonthDay;
                }

                var jobId = IoC.Instance().Get<IClusteredScheduler>().ScheduleJob<DiscoveryJob>(jobArguments, jobSchedule);
                this.logger.LogDebug($"ScheduleDiscovery: Scheduled Quartz Job ID: {jobId}");

                return 0;
            }

            // in case of immediate invocation
            return await this.InitiateDiscovery(discoveryDetails, createdBy);
        }

        /// <summary>
        /// Returns the last id in the order the data access gives them, or -1 when the list is null
        /// or empty. Callers should treat -1 as "no discovery running".
        /// </summary>
        public int GetActiveDiscoveryTaskId()
        {
            var taskIds = IoC.Instance().Get<ITaskDataAccess>().GetActiveDiscoveryTaskIds();
            if (taskIds != null && taskIds.Count() > 0)
            {
                StringBuilder taskIdsStr = new StringBuilder();
                taskIdsStr.Append($"Found {taskIds.Count()} active discovery task IDs: ");
                foreach (int taskId in taskIds)
                {
                    taskIdsStr.Append($"{taskId}, ");
                }

                this.logger.LogDebug($"GetActiveDiscoveryTaskId(): {taskIdsStr.ToString()}");
            }
            else
            {
                this.logger.LogDebug("GetActiveDiscoveryTaskId(): Active discovery tasks not found");
            }

            // The sequence is counted again here and read again by Last, so it is enumerated
            // several times.
            if (taskIds == null || taskIds.Count() <= 0)
            {
                return -1;
            }

            return taskIds.Last();
        }

        public async Task<int> GetScheduledDiscoveryTasksCount()
        {
            return await IoC.Instance().Get<IClusteredScheduler>().GetScheduledJobsCount<DiscoveryJob>();
        }

        /// <summary>
        /// Builds the target list from four optional sources, in order: local network, explicit
        /// addresses, IP ranges, imported addresses. It then schedules one immediate discovery task
        /// for the whole list and returns that task's id. Any source left null is skipped.
        /// </summary>
        public async Task<int> InitiateDiscovery(DiscoveryDetails discoveryDetails, string createdBy)
        {
            var discoveryTargets = new List<OperationTarget>();
            this.logger.LogDebug("InitiateDiscovery(): Started");

            // Local Network
            if (discoveryDetails.ByLocalNetwork != null)
            {
                // These targets are appended as they come, so no duplicate check is made. Only the
                // later sources are de-duplicated against what is already in the list.
                var ipRangeTargets = await this.NetworkAddressesProvider.GetLocalNetworkTargetsForDiscovering(discoveryDetails);
                this.logger.LogDebug($"InitiateDiscovery(): Local Network targets: {ipRangeTargets.Count}");

                discoveryTargets.AddRange(ipRangeTargets);
            }

            // By IP addresses/Host names
            if (discoveryDetails.ByAddresses != null)
            {
                this.logger.LogDebug($"InitiateDiscovery(): By Ip Address or host name targets: {discoveryDetails.ByAddresses.Addresses.Count()}");

                this.MergeTargets(discoveryTargets, discoveryDetails.ByAddresses.Addresses);
            }

            // By Ranges
            if (discoveryDetails.ByRangesAddresses != null)
            {
                // Each StartIp/EndIp pair is expanded by IpHelper.GetIPRange into separate address
                // strings. All the ranges are merged together, so an address covered by two ranges
                // is added once.
                var ranges = new List<string>();
                foreach (var discoveryRangeArg in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    this.logger.LogDebug($"InitiateDiscovery(): By Ranges Start Ip: [{discoveryRangeArg.StartIp}] - End Ip [{discoveryRangeArg.EndIp}]");

                    ranges.AddRange(IpHelper.GetIPRange(discoveryRangeArg.StartIp, discoveryRangeArg.EndIp));
                }

                this.MergeTargets(discoveryTargets, ranges);
            }

            // By import Addresses
            if (discoveryDetails.ByImportingAddresses != null)
            {
                this.logger.LogDebug($"InitiateDiscovery(): By Importing Addresses targets: {discoveryDetails.ByImportingAddresses.Addresses.Count()}");

                this.MergeTargets(discoveryTargets, discoveryDetails.ByImportingAddresses.Addresses);
            }

            this.logger.LogDebug($"InitiateDiscovery(): Discovery targets: {discoveryTargets.Count}");

            // Reached when every source was null or gave no addresses.
            if (discoveryTargets.Count == 0)
            {
                discoveryTargets.Add(
                    new OperationTarget
                    {
                        Target = fakeDiscoveryIpAddress,
                        TargetType = TargetType.IpAdress
                    });
            }

            // Schedule discovery task
            int taskId = await this.DiscoveryTaskScheduler.ScheduleImmediateDiscoveryTask(
                                                                        discoveryDetails,
                                                                        discoveryTargets,
                                                                        createdBy);
            this.logger.LogDebug($"InitiateDiscovery(): Scheduled Immediate Discovery Task: {taskId}");

            // Logged only after the task has been scheduled. DeviceConnectionParams must be
            // non-null here, or this call throws after the task already exists.
            this.WriteConnectionParamsLog(discoveryDetails.DeviceConnectionParams);

            return taskId;
        }

        /// <summary>
        /// Writes one debug line per setting between dash separators. User names and community
        /// strings are written only in encrypted form, and the other values are written as they
        /// are.
        /// </summary>
        private void WriteConnectionParamsLog(DeviceConnectionParams connectionParams)
        {
            // log
            this.logger.LogDebug(new string('-', 10) + " Connection params for device discovering " + new string('-', 10));

            this.logger.LogDebug($" TCP port: [{connectionParams.TcpPort}]");
            this.logger.LogDebug($" IsUseSSL: [{connectionParams.IsUseSSL}]");
            this.logger.LogDebug($" AuthenticationType: [{connectionParams.AuthenticationType}]");
            this.logger.LogDebug($" UserName: [{DiscoveryManager.Encryptor.Encrypt(connectionParams.LoginUserName)}]");
            this.logger.LogDebug($" SNMP Timeout: [{connectionParams.SnmpTimeout}]");
            this.logger.LogDebug($" SNMP Retries: [{connectionParams.SnmpRetries}]");
            this.logger.LogDebug($" SNMP protocol versions v1/v2 enabled: [{connectionParams.IsUseSnmpv1v2}]");
            this.logger.LogDebug($" SNMP protocol version v3 enabled: [{connectionParams.IsUseSnmpv3}]");
            this.logger.LogDebug($" ReadCommunity: [{DiscoveryManager.Encryptor.Encrypt(connectionParams.ReadCommunity)}]");
            this.logger.LogDebug($" WriteCommunity: [{DiscoveryManager.Encryptor.Encrypt(connectionParams.WriteCommunity)}]");
            this.logger.LogDebug($" SnmpV3UserName: [{DiscoveryManager.Encryptor.Encrypt(connectionParams.SnmpV3UserName)}]");
            this.logger.LogDebug($" SnmpV3Authentycation: [{connectionParams.SnmpV3Authentycation}]");
            this.logger.LogDebug($" SnmpV3AuthentycationMethod: [{connectionParams.SnmpV3AuthentycationMethod}]");
            this.logger.LogDebug($" SnmpV3IsEncryption: [{connectionParams.SnmpV3IsEncryption}]");
            this.logger.LogDebug($" SnmpV3EncryptionType: [{connectionParams.SnmpV3EncryptionType}]");
            this.logger.LogDebug(new string('-', 61));
        }

        private void MergeTargets(List<OperationTarget> discoveryTargets, IEnumerable<string> addresses)
        {
            foreach (var address in addresses)
            {
                if (!discoveryTargets.Any(op => op.Target.Equals(address)))
                {
                    discoveryTargets.Add(
                        new OperationTarget
                        {
                            Target = address,
                            TargetType = TargetType.IpAdress
                        });
                }
            }
        }

        /// <summary>
        /// Lists the discovery jobs held by the Memory clustered scheduler. Jobs whose data does
        /// not hold a DiscoveryDetails object are skipped. Schedule is null for jobs added without
        /// AutomaticDiscovery, such as those from AddDiscoveryTask.
        /// </summary>
        public async Task<IEnumerable<DiscoveryBaseInfo>> GetDiscoveryScheduledTasks()
        {
            var result = new List<DiscoveryBaseInfo>();
            var discoveryJobs = await IoC.Instance().Get<IClusteredScheduler>().GetClusteredJobs<DiscoveryJob>(ClusteredSchedulerType.Memory);
            foreach (var job in discoveryJobs)
            {
                var discoveryDetails = job.JobDataMap[ "DiscoveryDetails" ] as DiscoveryDetails;
                if (discoveryDetails != null)
                {
                    result.Add(
                        new DiscoveryBaseInfo
                        {
                            Label = discoveryDetails.Label,
                            JobName = job.Key.Name,
                            Schedule = discoveryDetails?.AutomaticDiscovery?.Schedule
                        });
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the named DiscoveryJob entries from the clustered scheduler.
        /// </summary>
        public void DeleteDiscoveryJobs(IEnumerable<string> jobNames)
        {
            IoC.Instance().Get<IClusteredScheduler>().UnscheduleJobs<DiscoveryJob>(jobNames);
        }

        /// <summary>
        /// Returns null when no job has that name. The direct cast throws if the "DiscoveryDetails"
        /// entry holds another type.
        /// </summary>
        public async Task<DiscoveryDetails> GetDiscoveryJob(string jobName)
        {
            var discoveryJob = await IoC.Instance().Get<IClusteredScheduler>().GetJob<DiscoveryJob>(jobName, nameof(ClusteredSchedulerType.Memory));
            return discoveryJob != null ? (DiscoveryDetails)discoveryJob.JobDataMap[ "DiscoveryDetails" ] : null;
        }

        /// <summary>
        /// Runs a stored job's settings at once as a new immediate task. It returns that task's id,
        /// or 0 when no job has the given name.
        /// </summary>
        public async Task<int> RunDiscoveryTask(string jobName, string createdBy)
        {
            var discoveryDetails = await this.GetDiscoveryJob(jobName);
            if (discoveryDetails != null)
            {
                return await this.InitiateDiscovery(discoveryDetails, createdBy);
            }

            return 0;
        }

        /// <summary>
        /// Starts from a finished result (Succeed, 100%) so that each early return below still
        /// reports the task as done. Device counts come from the device store, and status comes
        /// from the TaskManager progress route.
        /// </summary>
        public async Task<DiscoveryStatus> GetDiscoveryTaskStatus(int taskId)
        {
            var resultDiscoveryStatus = new DiscoveryStatus();
            resultDiscoveryStatus.StatusResult = new TaskStatusResult
            {
                TaskStatus = Status.Succeed,
                PercentageDone = 100,
                TimeNeeded = 0
            };

            var deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            resultDiscoveryStatus.PreviouslyDeleted = deviceDataAccess.GetDeletedDeviceIds().Count();

            // Fallback start time of 15 minutes ago, used until the real start time is known.
            // PreviouslyDiscovered is computed again below once the task details have been read.
            var taskStartTime = DateTime.Now.Subtract(new TimeSpan(0, 15, 0));
            resultDiscoveryStatus.PreviouslyDiscovered = deviceDataAccess.GetPreviouslyDiscoveredDevicesCount(taskStartTime);

            // Get task details from the task service
            var service = await this.svcRegistry.GetService(ServiceName.TaskManager);
            var taskDetails = await PostHelper.GetRequest<TaskDetailsResult>(
                                            TaskRoutes.TaskRouteHelper(
                                                            service.ServiceEndpoint.ToString(),
                                                            "tasks/{taskId}/details",
                                                            taskId.ToString()));
            if (taskDetails == null || taskDetails.TaskDetails == null || string.IsNullOrEmpty(taskDetails.TaskDetails.JsonDefinitions))
            {
                this.logger.LogError($"GetDiscoveryTaskStatus: Failed TaskDetailsResult for task: {taskId}");

                return resultDiscoveryStatus;
            }

            // The task's JsonDefinitions hold the ScheduleTaskRequest it was created with. Its
            // target list is what links the task to devices in the store.
            var scheduledTask = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskDetails.TaskDetails.JsonDefinitions);
            if (scheduledTask == null)
            {
                this.logger.LogError($"GetDiscoveryTaskStatus: Failed ScheduleTaskRequest for task: {taskId}");

                return resultDiscoveryStatus;
            }

            var discoveryTargets = scheduledTask.Targets;
            if (discoveryTargets == null || discoveryTargets.Count <= 0)
            {
                this.logger.LogError($"GetDiscoveryTaskStatus: No targets for task: {taskId}");

                return resultDiscoveryStatus;
            }

            // Only IP-address targets are matched against device discovery dates.
            var targetAddresses = discoveryTargets.Where(t => t.TargetType == TargetType.IpAdress).Select(t => t.Target).ToList();
            var discoveredOn = deviceDataAccess.GetDeviceDiscoveredOnDates(targetAddresses);

            // StartTime is in milliseconds, converted to local time. For example, with a start of
            // 10:00 and discovery dates of 09:30, 10:05 and 10:20, NewlyDiscovered is 2. When
            // StartTime is null, the 15-minute fallback is used again.
            taskStartTime = taskDetails.TaskDetails.StartTime != null ? taskDetails.TaskDetails.StartTime.Value.MilliSecToDateTime().ToLocalTime() : DateTime.Now.Subtract(new TimeSpan(0, 15, 0));
            resultDiscoveryStatus.NewlyDiscovered = discoveredOn.Where(discoveryDate => discoveryDate > taskStartTime).Count();
            resultDiscoveryStatus.PreviouslyDiscovered = deviceDataAccess.GetPreviouslyDiscoveredDevicesCount(taskStartTime);

            string discoveryStatusRoute = TaskRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/{taskId}/progress", taskId.ToString());
            resultDiscoveryStatus.StatusResult = await PostHelper.GetRequest<TaskStatusResult>(discoveryStatusRoute);
            // A Succeed status becomes Succeed_Skipped whenever any target address has a discovery
            // date at all, whether that date is before or after the start.
            if (resultDiscoveryStatus.StatusResult.TaskStatus == Status.Succeed && discoveredOn.Count() > 0)
            {
                resultDiscoveryStatus.StatusResult.TaskStatus = Status.Succeed_Skipped;
            }

            // Any exception raised while building the summary log line is swallowed, so logging
            // never changes the returned status.
            try
            {
                this.logger.LogDebug("GetDiscoveryTaskStatus:" + Environment.NewLine +
                    "  Task Id: " + taskId + Environment.NewLine +
                    "  Start Time: " + taskStartTime.ToString() + Environment.NewLine +
                    "  Discovered on: " + discoveredOn.Count() + Environment.NewLine +
                    "  Newly Discovered: " + resultDiscoveryStatus.NewlyDiscovered + Environment.NewLine +
                    "  Previously Discovered: " + resultDiscoveryStatus.PreviouslyDiscovered + Environment.NewLine +
                    "  Previously Deleted: " + resultDiscoveryStatus.PreviouslyDeleted + Environment.NewLine +
                    "  Task Status: " + resultDiscoveryStatus.StatusResult.TaskStatus);
            }
            catch
            {
            }

            return resultDiscoveryStatus;
        }

        /// <summary>
        /// With AutomaticDiscovery it blocks on ScheduleDiscovery and returns "0". Otherwise it
        /// stores an Immediate DiscoveryJob marked with "AddedJob" and returns the scheduler's job
        /// id.
        /// </summary>
        public string AddDiscoveryTask(DiscoveryDetails discoveryDetails, string createdBy)
        {
            if (discoveryDetails.AutomaticDiscovery != null)
            {
                // scheduling
                return this.ScheduleDiscovery(discoveryDetails, createdBy).Result.ToString();
            }

            var jobArguments = new JobArguments
            {
                Arguments = new Dictionary<string, object>
                {
                    { "DiscoveryDetails", discoveryDetails },
                    { "AddedJob", true },
                    { "CreatedBy", createdBy }
                }
            };

            // Type is Immediate. JobStartTime and DayOfMonth are fixed values that are set whether
            // or not the scheduler reads them for this type.
            var jobSchedule = new JobSchedule
            {
                Type = ScheduleType.Immediate,
                JobStartTime = DateTime.ParseExact("10:00", "H:m", null),
                DayOfMonth = 10
            };

            string result = IoC.Instance().Get<IClusteredScheduler>().ScheduleJob<DiscoveryJob>(jobArguments, jobSchedule);
            this.logger.LogDebug($"AddDiscoveryTask: Scheduled job: {result}");

            return result;
        }

        /// <summary>
        /// Blocks on GetDiscoveryTaskStatus. The task must have both StartTime and FinishTime,
        /// because reading .Value on a null one throws before any notification is stored.
        /// </summary>
        public void CreateDiscoveryTaskFinishedNotification(int taskId)
        {
            var notificationDataAccess = IoC.Instance().Get<INotificationDataAccess>();

            var task = IoC.Instance().Get<ITaskDataAccess>().GetTaskByTaskId(taskId);

            var resultDiscoveryStatus = GetDiscoveryTaskStatus(taskId).Result;
            var elapsedTime = task.FinishTime.Value.MilliSecToDateTime() - task.StartTime.Value.MilliSecToDateTime();

            // Each escaped {{n}} becomes a literal {n} placeholder, matched by position to the
            // MessageArgs resource keys below. The total line is Newly plus Previously Discovered,
            // for example 3 + 5 gives 8. Elapsed time uses hh:mm:ss.ff, so 65.25 seconds prints as
            // "00:01:05.25"; the hh field omits whole days.
            var systemNotification = new SystemNotification
            {
                EventType = NotificationSystemType.TaskFinished,
                Importance = NotificationImportance.Low,
                Title = "str_lbl_Device-Discovery",
                Message = $"{{0}} {resultDiscoveryStatus.NewlyDiscovered}\n" +
                $"{{1}} {resultDiscoveryStatus.PreviouslyDiscovered}\n" +
                $"{{2}} {resultDiscoveryStatus.PreviouslyDeleted}\n" +
                $"{{3}} {resultDiscoveryStatus.NewlyDiscovered + resultDiscoveryStatus.PreviouslyDiscovered}\n" +
                $"{{4}} {elapsedTime.ToString(@"hh\:mm\:ss\.ff")}",
                MessageArgs = new[]
                {
                    new MessageArg { Value = "str_lbl_newly-discovered-devices", IsResourceKey = true },
                    new MessageArg { Value = "str_lbl_previously-discovered-devices", IsResourceKey = true },
                    new MessageArg { Value = "str_lbl_previously-deleted-devices", IsResourceKey = true },
                    new MessageArg { Value = "str_lbl_total-discovered-devices", IsResourceKey = true },
                    new MessageArg { Value = "str_lbl_elapsedTime", IsResourceKey = true }
                }
            };

            notificationDataAccess.AddNotification(systemNotification);
        }

        /// <summary>
        /// Passes the flag through to DefaultConfigurationHandler and returns its settings
        /// unchanged.
        /// </summary>
        public DiscoveryDetails GetDefaultDiscoverySettings(bool isPasswordsRequired = false)
        {
            return DefaultConfigurationHandler.GetDefaultDiscoverySettings(isPasswordsRequired);
        }
    }
}
