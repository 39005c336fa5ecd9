/*
 * Fetches "sysUpTime" from the device with one Snmp GET and returns the first value as an integer
 * through setValue. On a context error, the ErrorObject is stored in an empty ErrorResult instead.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SysUpTimeOp : OperatorImpl
	{
		private string key;

		public SysUpTimeOp()
		{
			base.propID = 5017;
			key = "sysUpTime";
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
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = key;
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter((Hashtable)idparam);
			ContextData contextData = context.sendMessage(adaptor, target, adaptorMessage);
			ErrorObject error = context.getError();
			RequestResult result;
			if (error.Error)
			{
				result = new ErrorResult();
				result.setValue(error);
			}
			else
			{
				result = new RequestResult();
				// Only the first integer of the response is used.
				result.setValue(contextData.getIntegerAt(0));
			}
			return result;
		}
	}
}
