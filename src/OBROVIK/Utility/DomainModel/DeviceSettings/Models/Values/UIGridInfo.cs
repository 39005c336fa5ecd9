using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	/// <summary>
	/// Represents clients ui grid additional value container, designed to hold
	/// complex additional values, required for ui.
	/// </summary>
	public class UIGridInfo : Dictionary<string, object>, IUISettingEntity
	{
	}
}
