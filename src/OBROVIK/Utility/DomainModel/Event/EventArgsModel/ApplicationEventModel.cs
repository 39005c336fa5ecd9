/*
 * Base serializable event model that carries only the event type, which derived event models
 * inherit.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
	[DataContract(Name = "applicationEventModel")]
	public class ApplicationEventModel
	{
		#region Properties

		[DataMember(Name = "eventType")]
		public ApplicationEventType EventType { get; set; }

		#endregion Properties
	}
}
