/*
 * Event payload with no members, so it serializes as an empty obrovikStartedEventModel contract.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Trigger
{
    [DataContract( Name = "obrovikStartedEventModel" )]
    public class OBROVIKStartedEventModel
    {

    }
}
