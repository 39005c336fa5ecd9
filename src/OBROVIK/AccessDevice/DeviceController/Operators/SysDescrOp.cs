/*
 * Fetches the device's "sysDescr" value with a single Snmp GET and returns its first string. Any
 * error the context records after the send is wrapped in an ErrorResult instead.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SysDescrOp : OperatorImpl
	{
		private string key;

		public SysDescrOp()
		{
			base.propID = 5042;
			key = "sysDescr";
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
			// context.getError() is checked before contextData is touched, so on failure the
			// response data is never read.
			ErrorObject error = context.getError();
			RequestResult result;
			if (error.Error)
			{
				result = new ErrorResult(error);
			}
			else
			{
				result = new RequestResult(contextData.getStringAt(0));
			}
			return result;
		}
	}
}
