/*
 * Describes a service as scope, type and class strings; @ lets the keyword class name a property.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Main.Bootstrapper.Types
{
    [DataContract]
    public class Service
    {
        [DataMember]
        public string scope { get; set; }

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string @class { get; set; }
    }
}
