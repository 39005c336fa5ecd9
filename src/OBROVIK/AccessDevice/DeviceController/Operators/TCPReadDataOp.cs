/*
 * Sends a GET with no key, whose content comes entirely from the caller's parameter Hashtable.
 * Returns the response as a single string, or the context's error.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class TCPReadDataOp : OperatorImpl
	{
		public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		/// <summary>
		/// Keeps only modelName; the propID argument is ignored and 0 is returned.
		/// </summary>
		public override int init(string modelName, int propID)
		{
			this.modelName = modelName;
			return 0;
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter((Hashtable)idparam);
			ContextData contextData = context.sendMessage(adaptor, target, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
		    return new RequestResult(contextData.getString());
		}
    }
}
