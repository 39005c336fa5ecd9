/*
 * Data contract for an application event that pairs an event type with its arguments. Both
 * properties carry Required, so data-annotation validation rejects either one when it is null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event
{
	[DataContract(Name = "applicationEvent")]
	public class ApplicationEvent
	{
		#region Properties

		[DataMember(Name = "eventType")]
		[Required]
		public ApplicationEventType EventType { get; set; }

		[Required]
		[DataMember(Name = "eventArgs")]
		public ApplicationEventArgs EventArgs { get; set; }

		#endregion Properties
	}
}
