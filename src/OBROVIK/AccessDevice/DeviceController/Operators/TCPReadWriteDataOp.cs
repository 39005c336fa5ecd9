/*
 * Sends value together with the caller's parameters in one message with no key. Returns the
 * response's string, or an ErrorResult when the context reports an error.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class TCPReadWriteDataOp : OperatorImpl
	{
		public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		/// <summary>
		/// Stores modelName only; propID is not kept.
		/// </summary>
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
			// The message type is the literal 3, not one of the named AdaptorMessage constants.
			adaptorMessage.setType(3);
			adaptorMessage.setParameter((Hashtable)idparam);
			adaptorMessage.Value = value;
			ContextData cx = context.sendMessage(adaptor, target, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
			return new RequestResult(cx.getString());
		}
	}
}
