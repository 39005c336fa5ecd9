/*
 * Serializable event payload that groups device ids into one set per polling category, alongside
 * the task id and operation types given at construction; the constructor creates the empty map,
 * and AddDevice fills it one device at a time.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    [DataContract(Name = "gwPollingCompletedEventModel")]
    [KnownType(typeof(HashSet<string>))]
    [KnownType(typeof(Dictionary<PollingCategory, HashSet<string>>))]
    public class GWPollingCompletedEventModel : TempTaskFinishedEventModel
    {
        [DataMember(Name = "deviceIds")]
        public Dictionary<PollingCategory, HashSet<string>> DeviceIds { get; set; }

        public GWPollingCompletedEventModel(int taskId, IEnumerable<OperationType> operationTypes) {
            this.DeviceIds = new Dictionary<PollingCategory, HashSet<string>>();
            this.TaskId = taskId;
            this.OperationTypes = operationTypes;
        }

        public void AddDevice(PollingCategory pollingCategory, string deviceId) {
            // Each category's set is created on its first device, so a category key exists only
            // when it has at least one id; calling AddDevice(c, "a") twice leaves one entry.
            if (!this.DeviceIds.ContainsKey(pollingCategory))
            {
                this.DeviceIds[pollingCategory] = new HashSet<string>();
            }
            this.DeviceIds[pollingCategory].Add(deviceId);
        }
    }
}
