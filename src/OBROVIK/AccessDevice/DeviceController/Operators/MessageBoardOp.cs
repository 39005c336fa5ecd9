using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The message board's on/off switch (property 30600) over SNMP: on (3) or off (4), read and written as "On"
	/// and "Off", the values the settings worker gives and reads. No file shows the device's object, so the
	/// name kmMessageBoard is of our own (def/dev/snmp-oid.xml, in the stand-in's subtree).
	/// </summary>
	public class MessageBoardOp : TemplateIntOp
	{
		public MessageBoardOp() : base(30600, "kmMessageBoard", 0)
		{
			setValuesTable(new Dictionary<int, string> { { (int)ON3OFF4.ON, "On" }, { (int)ON3OFF4.OFF, "Off" } });
		}
	}
}
