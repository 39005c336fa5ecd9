/*
 * Sends value with the caller's parameters as a keyless Snmp SET and reports only success or
 * failure. The response data is discarded, and success returns an empty RequestResult.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class TCPWriteDataOp : OperatorImpl
	{
        public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		public override int init(string modelName, int propID)
		{
			this.modelName = modelName;
			return 0;
		}

		public override RequestResult SetProperty(object idparam, object value)
		{
			if (!IsValid())
			{
				return null;
			}
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.setType(AdaptorMessage.SET);
			adaptorMessage.setParameter((Hashtable)idparam);
			adaptorMessage.Value = value;
			// The returned ContextData is not kept; only context.getError() decides the result.
			context.sendMessage(adaptor, target, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
			return new RequestResult();
		}
	}
}
