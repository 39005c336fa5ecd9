using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract;

namespace OBROVIK.Service.DeviceSettingsCore.ResultConverters
{
    /// <summary>
    /// Maps results of reading settings, adding two read-only error codes to the shared map.
    /// </summary>
    public class GetDeviceSettingsResultConverter : DeviceSettingResultConverter
    {
        public GetDeviceSettingsResultConverter()
        {
            // The keys are the enum names produced by ToString, so they match ErrorString only
            // when the device reports the error under that name.
            Map.Add(OperatorResponce.OPER_ERR_INIT.ToString(), OperationStatusInfo.NoConnection);
			Map.Add(OperatorResponce.OPER_ERR_NO_AUTH.ToString(), OperationStatusInfo.Unauthorized);
        }

        public OperationStatusInfo Convert(RequestResult result)
        {
            // An error whose text is not in the map, or that has no text (a code OperatorResponce
            // does not name), is reported as a single response error, as the shared map does for
            // an unknown reason.
            if (result.isError())
            {
                if (result.ErrorString != null && Map.ContainsKey(result.ErrorString))
                {
                    return Map[result.ErrorString];
                }
                return OperationStatusInfo.SingleResponseError;
            }
            return OperationStatusInfo.Ok;
        }
    }
}
