/*
 * Serializable pairing of a replicate device id with the task-scheduling request that applies to
 * it. The contract names set the JSON keys.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;

[DataContract(Name = "taskDefinitionConfigurationInfo")]
public class TaskDefinitionConfigurationInfo
{
    [DataMember(Name = "replicateDeviceId")]
    public string ReplicateDeviceId { get; set; }

    [DataMember(Name = "taskDefinition")]
    public ScheduleTaskRequest TaskDefinition { get; set; }
}
