using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Main.Bootstrapper.Types
{
    /// <summary>
    /// One process of the profile: its id (e.g. "proc_main", "proc_replica"), the HTTP and HTTPS
    /// ports it listens on and the services it hosts.
    /// </summary>
    [DataContract]
    public class HostProcess
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public int port { get; set; }

        [DataMember]
        public int portHttps { get; set; }

        [DataMember]
        public IEnumerable<Service> services { get; set; }
    }
}
