/*
 * Serializable event payload that adds one flag, serialized as resetDb, to the base event.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    [DataContract(Name = "gwResetEventModel")]
    public class GWResetEventModel : ApplicationEventModel
    {
        [DataMember(Name = "resetDb")]
        public bool ResetDb { get; set; }
    }
}
