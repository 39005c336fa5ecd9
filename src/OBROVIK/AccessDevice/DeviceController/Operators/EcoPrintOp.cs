using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The eco print mode (DeviceValue 5022) over SNMP: on (3) or off (4), read and written as "On" and
	/// "Off", the values the eco print rule sets.
	/// </summary>
	public class EcoPrintOp : TemplateIntOp
	{
		public EcoPrintOp() : base(5022, "kmEcoPrint", 0)
		{
			setValuesTable(new Dictionary<int, string> { { (int)ON3OFF4.ON, "On" }, { (int)ON3OFF4.OFF, "Off" } });
		}
	}
}
