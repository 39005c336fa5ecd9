/*
 * Carries scheduler settings as string fields and turns the set ones into a NameValueCollection
 * keyed by each field name with underscores replaced by dots.
 */
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace OBROVIK.Main.Bootstrapper.Types
{
    [DataContract]
    public class Quartz
    {
        [DataMember]
        public string quartz_scheduler_instanceName;

        [DataMember]
        public string quartz_scheduler_instanceId;

        [DataMember]
        public string quartz_threadPool_type;

        [DataMember]
        public string quartz_threadPool_threadCount;

        [DataMember]
        public string quartz_jobStore_misfireThreshold;

        [DataMember]
        public string quartz_jobStore_type;

        [DataMember]
        public string quartz_jobStore_useProperties;

        [DataMember]
        public string quartz_jobStore_dataSource;

        [DataMember]
        public string quartz_jobStore_tablePrefix;

        [DataMember]
        public string quartz_jobStore_clustered;

        [DataMember]
        public string quartz_jobStore_driverDelegateType;

        [DataMember]
        public string quartz_dataSource_default_provider;

        [DataMember]
        public string quartz_serializer_type;

        public NameValueCollection ToNameValueCollection()
        {
            var collection = new NameValueCollection();

            // GetFields returns public fields, so only these fields are read, and a setting added
            // as a property would be left out.
            foreach (var f in typeof(Quartz).GetFields())
            {
                // Unset fields are skipped, since ToString on a null value throws.
                var value = f.GetValue(this);
                if (value == null) continue;
                // For example, quartz_threadPool_threadCount set to "10" becomes key
                // quartz.threadPool.threadCount with value "10".
                var c = new NameValueCollection{{f.Name.Replace("_","."), value.ToString() }};
                // On a repeated key, Add appends the value instead of replacing it; the field
                // names here are distinct, so each key appears once.
                collection.Add(c);
            }
            // If every field is null, the collection is empty.
            return collection;
        }
    }
}
