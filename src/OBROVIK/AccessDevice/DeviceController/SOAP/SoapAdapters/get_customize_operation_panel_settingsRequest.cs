using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the request of the customized operation panel configuration
	/// </summary>
	/// <remarks>
	///Will be removed in future versions, don't use this class
	///</remarks>
	public sealed class get_customize_operation_panel_settingsRequest
	{
		/// <summary>
		/// List of request information entries
		/// </summary>
		public object Information { get; set; }

		/// <summary>
		/// Type for the request of the customized operation panel configuration
		/// </summary>
		public PANEL_SETTING_ADAPTER_ENTRY_TYPE type { get; set; }
	}
}
