/*
 * Result of one polling job: its category plus the property changes found. The Create overloads
 * and WithJobType chain on one instance. AsJson serializes it with Json.NET, which honors the data
 * member names jobType and jobResult.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Polling
{
    [DataContract(Name = "pollingJobResult")]
    public class PollingJobResult
    {
        [DataMember(Name = "jobType")]
        public Enum.PollingCategory JobType { get; set; }

        [DataMember(Name = "jobResult")]
        public IEnumerable<PropertyChangedInfo> JobResult { get; set; }

        public static PollingJobResult Create()
        {
            return new PollingJobResult();
        }

        public static PollingJobResult Create(Enum.PollingCategory jobType)
        {
            return Create().WithJobType(jobType);
        }

        public PollingJobResult WithJobType(Enum.PollingCategory jobType)
        {
            JobType = jobType;

            return this;
        }

        public string AsJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
