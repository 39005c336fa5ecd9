namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The print speed (DeviceValue 5005, pages per minute) over SNMP, which general info shows and the gateway
	/// registration sends when the device row has none. No file shows the device's object, so the name kmPrintSpeed
	/// is of our own (def/dev/snmp-oid.xml, in the stand-in's subtree).
	/// </summary>
	public class PrintSpeedOp : TemplateIntOp
	{
		public PrintSpeedOp() : base(5005, "kmPrintSpeed", 0) { }
	}
}
