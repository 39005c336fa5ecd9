/*
 * Write request: the values map, extra string values keyed by id, an optional automatic-restart
 * flag, the source device id, whether the values came from a source file, and the reserved task id
 * that IHasReservedTask requires.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	[DataContract(Name = "setDeviceSettingsInformation")]
	public class SetDeviceSettingsInformation : IHasReservedTask
	{
		[DataMember(Name = "values")]
		public DeviceSettingsValues Values { get; set; }

		[DataMember(Name = "additionalSettings")]
		public Dictionary<int, string> AdditionalSettings { get; set; }

		[DataMember(Name = "isRestartAutomatic")]
		public bool? IsRestartAutomatic { get; set; }

		[DataMember(Name = "sourceDeviceId")]
		public string SourceDeviceId { get; set; }

		[DataMember(Name = "isFromSourceFile")]
		public bool IsFromSourceFile { get; set; }

		/// <summary>
		/// With no Name given, this member serializes as "ReservedTaskId", unlike the camelCase
		/// keys above.
		/// </summary>
		[DataMember]
		public string ReservedTaskId { get; set; }
	}
}
