/*
 * Answers per-model questions about device properties. The constructor resolves the model through
 * ModelHandler and loads its logic table once; property lookups then read that table using the
 * id's string form. Supported-parameter queries go to UiModelHandler together with the stored
 * model name, and GetFunctionType reuses GetSupportedParameterType with a fixed id.
 */
using System.Collections;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo
{
    internal class DeviceControllerAdapter : IDeviceControllerAdapter
    {
        private const string NA = "na";
        private const string RW = "rw";
        private const int DeviceFunctionTypeSPID = 7175;

        private readonly Hashtable _deviceLogicTable;
        private readonly UiModelHandler _uiModelHandler;

        public DeviceControllerAdapter(string deviceModel)
        {
            // Empty and whitespace-only names are rejected here too, before any handler is
            // touched.
            if (string.IsNullOrWhiteSpace(deviceModel))
            {
                throw new System.ArgumentNullException(nameof(deviceModel));
            }

            DeviceModel = deviceModel;
            var handler = ModelHandler.getModelHandler();
            var model = handler.getModel(deviceModel);
            _deviceLogicTable = handler.loadLogicTable(model);
            _uiModelHandler = UiModelHandler.getUiModelHandler();
        }

        public string DeviceModel { get; private set; }

        public DeviceControllerPropertyInfo GetProperty(int propertyId)
        {
            // Table keys are strings, so the id is converted first; a missing key, or an entry of
            // another type, yields null through the indexer and the as-cast.
            var logicItem = _deviceLogicTable[propertyId.ToString()]
                as ModelHandler.Logic;
            if (logicItem == null || (logicItem.Access == NA && logicItem.WsdlAccess == NA))
            {
                return null;
            }

            // The property is writable when either access is "rw". For example, Access "na" with
            // WsdlAccess "rw" passes the check above and gives isReadOnly false.
            var isReadOnly = logicItem.Access != RW && logicItem.WsdlAccess != RW;
            return new DeviceControllerPropertyInfo(isReadOnly, logicItem.Type);
        }

        public byte GetSupportedParameterType(int supportedParameterId)
        {
            var parameterType = _uiModelHandler.getSupportedType(
                supportedParameterId,
                DeviceModel);
            byte result;
            // Null, empty or non-byte text maps to 0; for example, "300" is outside the byte
            // range, fails TryParse and returns 0.
            if (!string.IsNullOrEmpty(parameterType) && byte.TryParse(parameterType, out result))
            {
                return result;
            }
            return 0;
        }

        public string[] GetSupportedParameters(int supportedParameterId)
        {
            var parameterType = _uiModelHandler.getSupportedType(
                supportedParameterId,
                DeviceModel);
            // Without a type there is nothing to look up, so null is returned rather than an empty
            // array.
            if (string.IsNullOrEmpty(parameterType))
            {
                return null;
            }

            var arrayList =
                _uiModelHandler.getSupportedParameter(supportedParameterId, parameterType);
            return arrayList?.Cast<string>().ToArray();
        }

        public DeviceFunctionType GetFunctionType()
        {
            var deviceFunctionType =
                GetSupportedParameterType(DeviceFunctionTypeSPID);
            // When the type is missing or unparsable, this casts 0 to the enum.
            return (DeviceFunctionType) deviceFunctionType;
        }
    }
}
