/*
 * Maps a device controller result to a pair of property id and OperationStatusInfo. A success flag
 * gives Ok. Otherwise the reason text is looked up in Map, first as an exact key and then as a
 * substring, and an unknown or missing reason is reported as SingleResponseError. Map holds the
 * error texts shared by reads and writes, and subclasses add their own entries in their
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract
{
    public class DeviceSettingResultConverter
    {
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so a subclass entry must not reuse a text
        /// already added here.
        /// </summary>
        protected readonly Dictionary<string, OperationStatusInfo> Map = new Dictionary<string, OperationStatusInfo>();

        public DeviceSettingResultConverter()
        {
            //Добавляем ошибки, общие для чтения и записи настроек.
            Map.Clear();
            Map.Add("timeoutError", OperationStatusInfo.NoConnection);
            Map.Add("UNEXPECTED_RESPONSE", OperationStatusInfo.SingleResponseError);
            Map.Add("NO_RESPONSE", OperationStatusInfo.NoResponse);
            Map.Add("No response", OperationStatusInfo.NoResponse);
            Map.Add("Connection error", OperationStatusInfo.Communication);
            Map.Add("Communication error", OperationStatusInfo.CommunicationError);
            Map.Add("Invalid parameter", OperationStatusInfo.InvalidParameter);
            Map.Add("Not supported", OperationStatusInfo.NotSupported);
            Map.Add("READ_ONLY", OperationStatusInfo.ReadOnly);
            Map.Add("Skipped by constrain", OperationStatusInfo.SkippedByConstrain);
            Map.Add("Cannot get operator name.", OperationStatusInfo.NotSupported);
            Map.Add("Authentication failed", OperationStatusInfo.Unauthorized);
            Map.Add("Cannot create operator", OperationStatusInfo.NotSupported);
            Map.Add("CAPABILITY_ERROR", OperationStatusInfo.CapabilityError);
            Map.Add("sslError", OperationStatusInfo.SslError);
        }

        /// <summary>
        /// Anything that is not a ResultEventArgs, null included, raises InvalidDataException
        /// instead of producing a status.
        /// </summary>
        public KeyValuePair<int?, OperationStatusInfo> Convert(object result)
        {
            var item = result as ResultEventArgs;
            if (item != null) return Convert(item);
            throw new InvalidDataException("DeviceController response result is null");
        }
        public KeyValuePair<int?, OperationStatusInfo> Convert(ResultEventArgs result)
        {
            return Convert(result.ProperyID, result.Result, result.Reason);
        }

        /// <summary>
        /// Matching is case-sensitive. When no exact key matches, the first key contained in the
        /// message wins, in the dictionary's enumeration order; for example, "Authentication
        /// failed: bad password" yields Unauthorized. A message containing several keys gets
        /// whichever key the enumeration reaches first.
        /// </summary>
        private KeyValuePair<int?, OperationStatusInfo> Convert(int? propertyId, bool result, string errorMessage)
        {
            if (result) return new KeyValuePair<int?, OperationStatusInfo>(propertyId, OperationStatusInfo.Ok);
            if (errorMessage == null) return new KeyValuePair<int?, OperationStatusInfo>(propertyId, OperationStatusInfo.SingleResponseError);
            if (Map.ContainsKey(errorMessage)) return new KeyValuePair<int?, OperationStatusInfo>(propertyId, Map[errorMessage]);

            foreach (var statusInfo in Map)
            {
                if (errorMessage.Contains(statusInfo.Key))
                {
                    return new KeyValuePair<int?, OperationStatusInfo>(propertyId, statusInfo.Value);
                }
            }
            return new KeyValuePair<int?, OperationStatusInfo>(propertyId, OperationStatusInfo.SingleResponseError);

        }
    }
}
