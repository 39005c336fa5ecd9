using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the response of the customized operation panel configuration
	/// </summary>
	/// <remarks>
	///Will be removed in future versions, don't use this class
	///</remarks>
	public sealed class set_customize_operation_panel_settingsResponse
	{
		/// <summary>
		/// List of response information entries
		/// </summary>
		public object Information { get; set; }
		
		/// <summary>
		/// Result of the customized operation panel configuration
		/// </summary>
		public RESULT_CODE_TYPE result { get; set; }
	}
}
