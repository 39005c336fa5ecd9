/*
 * Contract that reads a request result as a string and builds a value for setting.
 */
using OBROVIK.AccessDevice.DeviceController;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract
{
	internal interface IPropertiesConverter
	{
		string GetProperty(RequestResult result);
		object CreateSetValue(object value);
	}
}
