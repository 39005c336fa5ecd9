namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Section of the panel setting adapters' requests; KmwsDeviceController sets the member named
	/// as the property map's section.
	/// </summary>
	public enum PANEL_SETTING_ADAPTER_ENTRY_TYPE
	{
		ALL,
	}
}
