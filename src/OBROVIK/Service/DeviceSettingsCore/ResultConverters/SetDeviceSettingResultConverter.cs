/*
 * Converts the responses to a batch of setting writes into a status per property id, using the
 * reason map of its base class. Each response is converted and logged when its status is not Ok.
 * The first response for an id is kept, and later ones for the same id are ignored. One Convert
 * overload also turns an unexplained failure into NotSupported when the device does not list the
 * property as supported.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Service.DeviceSettingsCore.ResultConverters
{
    public class SetDeviceSettingResultConverter : DeviceSettingResultConverter, ISetDeviceSettingsResultConverter
    {
        private readonly Lazy<ILogger<ISetDeviceSettingsResultConverter>> lazyLogger = IoC.Instance().GetLazy<ILogger<ISetDeviceSettingsResultConverter>>();	

		private ILogger<ISetDeviceSettingsResultConverter> logger{ get { return lazyLogger.Value; } }

        /// <summary>
        /// A SingleResponseError for an id missing from SupportedProperties becomes NotSupported,
        /// while a listed id keeps SingleResponseError. A response without a property id makes
        /// Key.Value throw InvalidOperationException.
        /// </summary>
        public Dictionary<int, OperationStatusInfo> Convert(DeviceSettingsDeviceInfo deviceSettingsInformation, List<int> deviceSettingsKeys, List<object> responseResults)
        {
            var result = new Dictionary<int, OperationStatusInfo>();
            foreach (var response in responseResults)
            {
                var convertedResult = ConvertSettingResult(response);

                bool isNefSettings = convertedResult.Value == OperationStatusInfo.SingleResponseError;
                if (isNefSettings && !deviceSettingsInformation.SupportedProperties.ContainsKey(convertedResult.Key.Value))
                {
                    convertedResult = new KeyValuePair<int?, OperationStatusInfo>(convertedResult.Key, OperationStatusInfo.NotSupported);
                }

                // Keeps the first status for a duplicated id; Dictionary.Add would otherwise
                // throw.
                if (result.ContainsKey(convertedResult.Key.Value)) continue;
                result.Add(convertedResult.Key.Value, convertedResult.Value);
            }
            return result;
        }

        /// <summary>
        /// Works like the overload above but without the SupportedProperties check, so statuses
        /// come straight from the reason map.
        /// </summary>
        public Dictionary<int, OperationStatusInfo> Convert(List<int> deviceSettingsKeys, List<object> responseResults)
        {
            var result = new Dictionary<int, OperationStatusInfo>();
            foreach (var response in responseResults)
            {
                var convertedResult = ConvertSettingResult(response);

                if (result.ContainsKey(convertedResult.Key.Value)) continue;
                result.Add(convertedResult.Key.Value, convertedResult.Value);
            }
            return result;
        }

        /// <summary>
        /// Returns true and logs a warning when the id already has a status; the cast throws if the
        /// key is null.
        /// </summary>
        private bool IsExistedSettings(Dictionary<int, OperationStatusInfo> result, KeyValuePair<int?, OperationStatusInfo> convertedResult)
        {
            //Если мы уже получили ответ на попытку записи на устройство настройки.
            if (result.ContainsKey((int)convertedResult.Key))
            {
                logger.LogWarning("SetDeviceSettings(). Set setting on device duplication id. Property id - {0}, Error - {1}"
                                , convertedResult.Key, convertedResult.Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Logs a warning for every status other than Ok, once per response; a response that is not
        /// a ResultEventArgs throws from the base Convert.
        /// </summary>
        private KeyValuePair<int?, OperationStatusInfo> ConvertSettingResult(object response)
        {
            var convertedResult = Convert(response);

            if (convertedResult.Value != OperationStatusInfo.Ok)
            {
                logger.LogWarning("SetDeviceSettings(). Set setting on device was failed. Property id - {0}, Error - {1}"
                                , convertedResult.Key, convertedResult.Value);
            }
            return convertedResult;

        }
    }
}
