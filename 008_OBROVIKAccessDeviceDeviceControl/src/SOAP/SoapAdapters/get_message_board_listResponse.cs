using OBROVIK.AccessDevice.DeviceController.SOAP.DeviceSettings;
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
