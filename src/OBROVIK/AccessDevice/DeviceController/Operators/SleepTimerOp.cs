namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The sleep timer (DeviceValue 5030, minutes) over SNMP, the integer the sleep timer rule sets. No file shows
	/// the device's object, so the name kmSleepTimer is of our own (def/dev/snmp-oid.xml, in the stand-in's subtree).
	/// </summary>
	public class SleepTimerOp : TemplateIntOp
	{
		public SleepTimerOp() : base(5030, "kmSleepTimer", 0) { }
	}
}
