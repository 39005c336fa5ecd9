namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// A service that works differently when several settings are set at once (multi-set mode);
	/// KmwsDeviceController tells it the mode before each call.
	/// </summary>
	public interface IMultisetAdjustable
	{
		/// <summary>
		/// Indicates that multi-set mode is used
		/// </summary>
		bool IsMultiset { get; set; }
	}
}
