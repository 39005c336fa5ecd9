/*
 * Event arguments that hold one string, serialized as "value". The Required attribute flags a
 * missing value during data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event
{
	[DataContract(Name = "applicationEventDetails")]
	public class ApplicationEventArgs
	{
		#region Properties

		[DataMember(Name = "value")]
		[Required]
		public string Value { get; set; }

		#endregion Properties
	}
}
