using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the response of the MessageBoard configuration
	/// </summary>
	public sealed class get_message_board_listResponse
	{
		/// <summary>
		/// Result value of the MessageBoard configuration
		/// </summary>
		public RESULT_CODE_TYPE result { get; set; }

		/// <summary>
		/// Message list
		/// </summary>
		public MessageBoard[] Information { get; set; }
	}
}
