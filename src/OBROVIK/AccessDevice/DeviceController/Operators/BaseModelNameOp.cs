namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The base model (series) name that discovery reads (DeviceValue 5004, RemoteProcedureIds.PropAoSeriesName)
	/// over SNMP; discovery picks the model's controller by it and the main service asks the DRS app for the
	/// firmware package of it. No file shows the device's object, so the name kmSeriesName is of our own
	/// (def/dev/snmp-oid.xml, in the stand-in's subtree).
	/// </summary>
	public class BaseModelNameOp : TemplateStringOp
	{
		public BaseModelNameOp() : base(5004, "kmSeriesName", 0) { }
	}
}
