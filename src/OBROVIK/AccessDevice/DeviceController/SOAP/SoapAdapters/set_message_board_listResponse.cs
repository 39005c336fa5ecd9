using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the response of the MessageBoard configuration
	/// </summary>
	public sealed class set_message_board_listResponse
	{
		/// <summary>
		/// Result value of the MessageBoard configuration
		/// </summary>
		public RESULT_CODE_TYPE result { get; set; }

		/// <summary>
		/// List of response information entries
		/// </summary>
		public object Information { get; set; }
	}
}
