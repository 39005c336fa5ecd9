/*
 * Request to download logs from the listed cluster instances. The number of recent entries to
 * include is optional.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering;

[DataContract]
public class DownloadInstanceLogsRequest
{
    // lastN in descending order (from last operation)
    [DataMember(Name = "lastN")]
    public int? LastN { get; set; }

    [DataMember(Name = "instanceIds")]
    public IEnumerable<string> Instances { get; set; }
}
