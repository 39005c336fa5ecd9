using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Wakes a sleeping device before a controller works with it, through the SNMP device
	/// controller of its model.
	/// </summary>
	public class WakeupOperator
	{
		private readonly string _modelName;

		private readonly AdaptorParams _adaptorParams;

		public WakeupOperator(string modelName, AdaptorParams adaptorParams)
		{
			_modelName = modelName;
			_adaptorParams = adaptorParams;
		}

		/// <summary>
		/// Throws DeviceControllerCannotWakeUpException when the device does not answer.
		/// </summary>
		public void Wakeup()
		{
			SnmpDeviceController.GetController(_modelName, _adaptorParams).WakeUp();
		}
	}
}
