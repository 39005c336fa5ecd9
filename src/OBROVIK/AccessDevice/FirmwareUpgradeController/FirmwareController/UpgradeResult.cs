/*
 * Carries an operation status and message, plus a device version that neither constructor sets, so
 * only the property setter fills it.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
	public class UpgradeResult
	{
		public UpgradeResult()
		{
		}

		public UpgradeResult(OperationStatusInfo result, string message)
		{
			Result = result;		
			Message = message;
		}

		public OperationStatusInfo Result { get; set; }

		public string Message { get; set; }

		public string DeviceVersion { get; set; }

		public override string ToString()
		{
			// The text holds the status and message only; DeviceVersion is left out.
			return Result + " Message: "+ Message;
		}
	}
}
