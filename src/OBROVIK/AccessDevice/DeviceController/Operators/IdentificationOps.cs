namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The identification that discovery reads over SNMP (DeviceValue ids), each the first row of its
	/// object: the model name from hrDeviceDescr, the serial number from prtGeneralSerialNumber and the
	/// brand from the manufacturer name the vendor subtree holds.
	/// </summary>
	public class ModelNameOp : TemplateStringOp
	{
		public ModelNameOp() : base(5003, "hrDeviceDescr", 0) { }
	}

	public class SerialNumberOp : TemplateStringOp
	{
		public SerialNumberOp() : base(DeviceProperty.SERIAL_NUMBER, "prtGeneralSerialNumber", 0) { }
	}

	public class BrandNameOp : TemplateStringOp
	{
		public BrandNameOp() : base(DeviceProperty.MFP_BRAND_NAME, "kmManufacturerName", 0) { }
	}
}
