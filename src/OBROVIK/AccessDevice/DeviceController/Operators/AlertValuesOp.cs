using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Reads the device's alert table (Printer-MIB prtAlertTable, RFC 3805) as the alert values
	/// (DeviceValue.AlertValues, 5803): one object[] per alert row, {code, severity level,
	/// description, group, group index}, with the row indexes in Index. The columns are read in
	/// order and the first error stops the request.
	/// </summary>
	public class AlertValuesOp : OperatorImpl
	{
		private readonly string[] _keyArray = new string[5]
		{
			"prtAlertCode",
			"prtAlertSeverityLevel",
			"prtAlertDescription",
			"prtAlertGroup",
			"prtAlertGroupIndex"
		};

		public AlertValuesOp()
		{
			base.propID = 5803;
		}

		public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			ContextData[] columns = new ContextData[_keyArray.Length];
			for (int i = 0; i < _keyArray.Length; i++)
			{
				AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
				adaptorMessage.Key = _keyArray[i];
				adaptorMessage.setType(AdaptorMessage.GET);
				adaptorMessage.setParameter((Hashtable)idparam);
				columns[i] = context.sendMessage(adaptor, target, adaptorMessage);
				ErrorObject error = context.getError();
				if (error.Error)
				{
					return new ErrorResult(error);
				}
			}
			ArrayList alerts = ArrayList.Synchronized(new ArrayList(columns[0].Count));
			for (int i = 0; i < columns[0].Count; i++)
			{
				alerts.Add(new object[5]
				{
					columns[0].getIntegerAt(i),
					columns[1].getIntegerAt(i),
					columns[2].getStringAt(i),
					columns[3].getIntegerAt(i),
					columns[4].getIntegerAt(i)
				});
			}
			RequestResult result = new RequestResult(alerts);
			result.Index = columns[0].SubList;
			return result;
		}
	}
}
