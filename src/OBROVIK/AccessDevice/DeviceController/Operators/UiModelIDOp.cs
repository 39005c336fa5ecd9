/*
 * Returns the UI model ID that UiModelHandler holds for modelName; idparam is ignored and no
 * device is contacted.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class UiModelIDOp : OperatorImpl
	{
		public override int init(string modelName, int propID)
		{
			this.modelName = modelName;
			return 0;
		}

		public override RequestResult GetProperty(object idparam)
		{
			int modelID = UiModelHandler.getUiModelHandler().getModelID(modelName);
			return new RequestResult(modelID);
		}
	}
}
