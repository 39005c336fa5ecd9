/*
 * Returns the system firmware version string as property 5014, choosing the Snmp key by logicType.
 * Logic type 1 reads keyK with two indexes and logic type 2 reads keyR with none. Every other
 * logic type gets OP_NOT_SUPPORTED and nothing is sent.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SystemFirmwareOp : OperatorImpl
	{
		private const string keyK = "kcprtFirmwareVersion";

		private const string keyR = "ricohSysVers";

		private const int hrDeviceIndex = 1;

		private const int kcprtCpuIndex = 1;

		public SystemFirmwareOp()
		{
			base.propID = 5014;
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
			switch (logicType)
			{
			case 1:
				adaptorMessage.Key = "kcprtFirmwareVersion";
				adaptorMessage.setType(AdaptorMessage.GET);
				// These two literal 1s have the same values as hrDeviceIndex and kcprtCpuIndex,
				// and are added in that order.
				adaptorMessage.addIndex(1);
				adaptorMessage.addIndex(1);
				adaptorMessage.setParameter((Hashtable)idparam);
				break;
			case 2:
				adaptorMessage.Key = "ricohSysVers";
				adaptorMessage.setType(AdaptorMessage.GET);
				adaptorMessage.setParameter((Hashtable)idparam);
				break;
			default:
				return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
			}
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
				// Only the first string of the response is returned.
				result.setValue(contextData.getStringAt(0));
			}
			return result;
		}
	}
}
