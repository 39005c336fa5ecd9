/*
 * Gives lookups by id for property info and for supported parameter types and values, plus the
 * device model and function type. IMsteValuesConverter.Deserialize can optionally take one.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract
{
    public interface IDeviceControllerAdapter
    {
        string DeviceModel { get; }

        DeviceControllerPropertyInfo GetProperty(int propertyId);

        byte GetSupportedParameterType(int supportedParameterId);

        string[] GetSupportedParameters(int supportedParameterId);

        DeviceFunctionType GetFunctionType();
    }
}
