/*
 * Describes one cluster instance: its id, address and ports as strings, attach time, last report
 * time, status and protocol.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Clustering.Enum;

namespace OBROVIK.Utility.DomainModel.Clustering;

[DataContract]
public class InstanceInfo
{
    [DataMember(Name = "instanceId")]
    public string InstanceId { get; set; }

    [DataMember(Name = "ipAddress")]
    public string IpAddress { get; set; }

    [DataMember(Name = "masterPort")]
    public string MasterPort { get; set; }

    [DataMember(Name = "replicaPort")]
    public string ReplicaPort { get; set; }

    [DataMember(Name = "attachTime")]
    public DateTime AttachTime { get; set; }

    /// <summary>
    /// This time is kept apart from AttachTime and can be compared with the current time to judge
    /// how recently the instance reported.
    /// </summary>
    [DataMember(Name = "lastReportTime")]
    public DateTime LastReportTime { get; set; }
        
    [DataMember(Name = "status")]
    public InstanceStatus Status { get; set; }
        
    [DataMember(Name = "protocol")]
    public string Protocol { get; set; }
}
