namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The address of the remote maintenance server the device is registered with (property 60025), which the main
	/// service compares with its DORDALIX address, over SNMP. No file shows the device's object, so the name
	/// kmRemoteMaintenanceUrl is of our own (def/dev/snmp-oid.xml, in the stand-in's subtree).
	/// </summary>
	public class RegistrationUrlOp : TemplateStringOp
	{
		public RegistrationUrlOp() : base(60025, "kmRemoteMaintenanceUrl", 0) { }
	}
}
