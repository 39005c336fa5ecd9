using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The engine firmware version (DeviceValue 5015) that discovery stores beside the system firmware
	/// and the main service checks against the supported firmware: kcprtFirmwareVersion of the engine's
	/// CPU (index 2), where SystemFirmwareOp reads the controller's (index 1).
	/// </summary>
	public class EngineFirmwareOp : OperatorImpl
	{
		public EngineFirmwareOp()
		{
			base.propID = 5015;
		}

		public override string[] GetAdaptorType()
		{
			return new string[1] { "Snmp" };
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			if (logicType != 1)
			{
				return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
			}
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = "kcprtFirmwareVersion";
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.addIndex(1);
			adaptorMessage.addIndex(2);
			adaptorMessage.setParameter((Hashtable)idparam);
			ContextData contextData = context.sendMessage(adaptor, target, adaptorMessage);
			ErrorObject error = context.getError();
			RequestResult result = error.Error ? new ErrorResult() : new RequestResult();
			result.setValue(error.Error ? error : contextData.getStringAt(0));
			return result;
		}
	}
}
