/*
 * Data contract describing a trigger: a tracked property, an event type, a string value, settings
 * and extra parameters. ToString builds a one-line summary of some of these for text output.
 */
using System.Text;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
	[DataContract( Name = "triggerDefinition" )]
	public class TriggerDefinition
	{
		[DataMember( Name = "propertyName" )]
		public TrackedProperty PropertyName { get; set; }

		[DataMember( Name = "triggerEvent" )]
		public TriggerEventType TriggerEvent { get; set; }

		[DataMember( Name = "triggerValue" )]
		public string TriggerValue { get; set; }

		[DataMember( Name = "triggerSetting" )]
		public TriggerSettings TriggerSetting { get; set; }

		[DataMember( Name = "triggerParams" )]
		public TriggerSettingsParams TriggerParams { get; set; }

		/// <summary>
		/// Writes only PropertyName, TriggerEvent and TriggerSetting, leaving out TriggerValue and
		/// TriggerParams. A null member formats as empty text, so the output looks like "
		/// PropertyName: X, TriggerEvent: Y, TriggerSetting: Z" with a leading space.
		/// </summary>
		public override string ToString()
		{
			var stringBuilder = new StringBuilder();

			stringBuilder.AppendFormat( " PropertyName: {0},", PropertyName );
			stringBuilder.AppendFormat( " TriggerEvent: {0},", TriggerEvent );
			stringBuilder.AppendFormat(" TriggerSetting: {0}" , TriggerSetting);

			return stringBuilder.ToString();

		}
	}
}
