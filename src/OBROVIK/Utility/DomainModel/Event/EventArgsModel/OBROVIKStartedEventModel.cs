/*
 * Started-event model that adds only its own data contract name to the base model.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
	[DataContract(Name = "obrovikStartedEventModel")]
	public class OBROVIKStartedEventModel : ApplicationEventModel
	{
	}
}
