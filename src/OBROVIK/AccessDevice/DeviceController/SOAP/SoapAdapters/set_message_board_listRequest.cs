using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the request of the MessageBoard configuration
	/// </summary>
	public sealed class set_message_board_listRequest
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
