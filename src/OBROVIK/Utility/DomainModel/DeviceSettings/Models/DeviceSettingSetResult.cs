/*
 * Pairs a caller-typed setting identifier and the value sent with a caller-typed result. The
 * parameterless constructor leaves all three at their defaults.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models
{
	public class DeviceSettingSetResult<PropertyIdentifierType, ResultType>
	{
		public PropertyIdentifierType Id { get; set; }

		public string Value { get; set; }

		public ResultType Result { get; set; }

		public DeviceSettingSetResult() { }

		public DeviceSettingSetResult(PropertyIdentifierType id, string value, ResultType result)
		{
			Id = id;
			Value = value;
			Result = result;
		}
	}
}
