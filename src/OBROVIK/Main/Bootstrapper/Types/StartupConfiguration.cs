/*
 * Holds feature set and branding strings, with serialized keys pinned explicitly to the property
 * names.
 */
using System.Runtime.Serialization;


namespace OBROVIK.Main.Bootstrapper.Types
{
    [DataContract]
    public class StartupConfiguration
    {
        [DataMember(Name = "featureSet")]
        public string featureSet { get; set; }

        [DataMember(Name = "branding")]
        public string branding { get; set; }
    }
}
