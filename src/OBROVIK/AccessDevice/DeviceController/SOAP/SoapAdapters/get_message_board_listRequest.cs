namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the request of the MessageBoard configuration
	/// </summary>
	public sealed class get_message_board_listRequest
	{
		/// <summary>
		/// List of request information entries
		/// </summary>
		public object Information { get; set; }
	}
}
