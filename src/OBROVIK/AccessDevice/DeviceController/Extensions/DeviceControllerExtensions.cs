/*
 * Extension methods that read device properties through an IDeviceController and turn each raw
 * RequestResult into a string, nullable int or bool, vector, or feature flag. Most readers come in
 * three forms: one fetches a property by id from the device, one reads a RequestResult already in
 * hand, and one looks the id up in a dictionary filled by GetProperties. GetProperties reads a
 * whole set of ids, either one after another or in parallel. Each read goes through a private
 * wrapper that turns exceptions into error results, so one failing property does not stop the
 * batch. Most readers return null or false for missing or failed results instead of throwing.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services;
using OBROVIK.Utility.DomainModel.Device.Enums;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace OBROVIK.AccessDevice.DeviceController.Extensions
{
    public static class DeviceControllerExtensions
    {
        public static string GetStringProperty(this IDeviceController controller, int propID)
        {
            // A value that is not a RequestResult becomes null here, which the overload below
            // treats as "no value".
            var value = controller.GetProperty(propID) as RequestResult;
            return controller.GetStringProperty(value);
        }

        public static string GetStringProperty(this IDeviceController controller, RequestResult result)
        {
            // An empty string is treated like a missing one, so callers only ever see null or a
            // non-empty string.
            if (result != null && !result.isError() && (result.StringValue != null && result.StringValue.Length > 0))
            {
                return result.StringValue;
            }
            return null;
        }

        public static string GetStringProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> result, int propId)
        {
            // A missing key returns null without querying the device, so the dictionary must
            // already hold every id the caller needs.
            if (!result.ContainsKey(propId))
            {
                return null;
            }

            return controller.GetStringProperty(result[propId]);
        }


        public static int? GetIntegerProperty(this IDeviceController controller, int propId)
        {
            var value = controller.GetProperty(propId) as RequestResult;
            return controller.GetIntegerProperty(value);
        }

        public static int? GetIntegerProperty(this IDeviceController controller, RequestResult result)
        {
            if (result == null)
            {
                return null;
            }
            // An error result gives null instead of whatever IntegerValue holds.
            return (!result.isError()) ?
                result.IntegerValue : (int?)null;
        }

        public static int? GetIntegerProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> result, int propId)
        {
            if (!result.ContainsKey(propId))
            {
                return default;
            }

            return controller.GetIntegerProperty(result[propId]);
        }

        public static bool GetIntegerFromVector(this IDeviceController controller, int propertyId, int index, out int result)
        {
            result = 0;
            var value = controller.GetProperty(propertyId) as RequestResult;
            // The result must be successful and the vector must have more than index elements;
            // otherwise the method returns false and result stays 0.
            var isOk = value != null && value.IsSuccess() && value.VectorValue != null && value.VectorValue.Count > index;
            if (isOk)
            {
                // The element's text form is parsed, so "42" gives 42 and true, while "4.2" gives
                // false with result 0.
                isOk = int.TryParse(value.VectorValue[index].ToString(), out result);
            }
            return isOk;
        }

        public static ArrayList GetVectorValue(this IDeviceController controller, int propId, ILogger logger)
        {
            var result = controller.GetProperty(propId) as RequestResult;
            return controller.GetVectorValue(result, propId, logger);
        }

        public static ArrayList GetVectorValue(this IDeviceController controller, RequestResult result, int propId, ILogger logger)
        {
            if (result == null)
            {
                // Both failure paths log the property id and return null, so callers cannot tell a
                // null result from an error result by the return value alone.
                logger.LogWarning("GetVectorResult value is null key=<{0}>", propId);
                return null;
            }

            if (result.isError())
            {
                logger.LogWarning("GetVectorValue error key=<{0}>, error string=<{1}>", propId, result.ErrorString);
                return null;
            }

            return result.VectorValue;
        }

        public static ArrayList GetVectorValue(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> result, int propId, ILogger logger)
        {
            if (!result.ContainsKey(propId))
            {
                return null;
            }

            return controller.GetVectorValue(result[propId], propId, logger);
        }

        public static bool? GetBoolProperty(this IDeviceController controller, int propId, string trueValue = "yes")
        {
            var value = controller.GetStringProperty(propId);
            return GetBoolProperty(value, trueValue);
        }

        public static bool?  GetBoolProperty(this IDeviceController controller, RequestResult result, string trueValue = "yes")
        {
            var value = controller.GetStringProperty(result);
            return GetBoolProperty(value, trueValue);
        }

        public static bool? GetBoolProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> result, int propId, string trueValue = "yes")
        {
            if (!result.ContainsKey(propId))
            {
                return null;
            }

            return controller.GetBoolProperty(result[propId], trueValue);
        }

        private static bool? GetBoolProperty(string value, string trueValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            // The comparison ignores case: with the default "yes", "YES" gives true, and any other
            // non-empty text such as "no" gives false.
            return (string.Equals(value.ToLower(), trueValue.ToLower())) ? true : false;
        }

        public static ConcurrentDictionary<int, RequestResult> GetProperties(this IDeviceController controller, HashSet<int> propertyIds, ILogger logger, int? threadCount = null, bool? pollingJobOperation = null)
        {
            var result = new ConcurrentDictionary<int, RequestResult>();
            // A null flag counts as false, which selects the parallel path.
            var polling = pollingJobOperation.HasValue ? pollingJobOperation.Value : false;
            var address = controller.IpAddress;
            logger.LogDebug("GetProperties: "+address+" Polling: " + polling + " Properties: " + propertyIds.Count);
            var sw = Stopwatch.StartNew();
            if (polling)
            {
                // The polling path reads the ids one at a time on the calling thread.
                foreach (var id in propertyIds)
                {
                    var value = GetProperty(controller, id, logger);
                    // The private wrapper catches exceptions and returns an error result instead,
                    // so every id gets an entry (null if the device value is not a RequestResult).
                    result.TryAdd(id, value);
                }
            }
            else
            {
                var parallelOptions = new ParallelOptions
                {
                    MaxDegreeOfParallelism = threadCount.HasValue ? threadCount.Value : propertyIds.Count
                };

                Parallel.ForEach(propertyIds, parallelOptions, id =>
                {
                    var value = GetProperty(controller, id, logger);
                    // A ConcurrentDictionary is needed because several parallel bodies add to it
                    // at the same time. Ids come from a HashSet, so TryAdd never meets a duplicate
                    // key.
                    result.TryAdd(id, value);
                });
            }
            sw.Stop();

            logger.LogDebug("GetProperties: "+address+" Polling: " + polling + " Properties: " + propertyIds.Count + " in " + sw.ElapsedMilliseconds + " ms");
            return result;
        }

        /// <summary>
        /// Any status except NotConnected counts as connected.
        /// </summary>
        public static bool IsDeviceConnected(this IDeviceController controller, ILogger logger)
        {
            if (controller.GetDeviceStatus() == DeviceStatus.NotConnected)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when the status is Printing and false for every other status.
        /// </summary>
        public static bool IsDevicePrinting(this IDeviceController controller, ILogger logger)
        {
            if (controller.GetDeviceStatus() == DeviceStatus.Printing)
            {
                return true;
            }

            return false;
        }

        public static DeviceGeneration GetDeviceGeneration(this IDeviceController controller, string modelName, ILogger logger)
        {
            // Stays at the enum's default value when the controller is null, the property is
            // missing or failed, or parsing throws.
            var generation = default(DeviceGeneration);
            try
            {
                if (controller != null)
                {
                    var result = controller.GetProperty(2105152) as RequestResult;
                    if (result != null && !result.isError() && (result.VectorValue != null))
                    {
                        // Only the first vector element is used. An empty vector throws here, and
                        // the catch below swallows it, so the default is returned.
                        var value = result.VectorValue[0].ToString();
                        // Enum.Parse accepts either a member name or a numeric string.
                        generation = (DeviceGeneration)Enum.Parse(typeof(DeviceGeneration), value);
                    }
                }
            }
            catch (Exception)
            {
            }
            return generation;
        }

        public static bool IsScanExtensionActivated(this IDeviceController controller)
        {
            return IsScanExtensionActivated(controller.GetProperty(31012) as RequestResult);
        }

        public static bool IsScanExtensionActivated(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> hash)
        {
            // Unlike IsSecuredProtocolEnabled, a missing key yields false without falling back to
            // the device.
            if (!hash.TryGetValue(31012, out var requestResult))
            {
                return false;
            }

            return IsScanExtensionActivated(requestResult);
        }

        public static bool IsPdfSearchable(this IDeviceController controller)
        {
            return IsPdfSearchable(controller.GetProperty(20109) as RequestResult);
        }

        public static bool IsHddSsdSupported(this IDeviceController controller)
        {
            var result = controller.GetBoolProperty(5011);
            // Null (missing, failed or empty property) counts as false; only a value matching
            // "yes" in any case gives true.
            return (result.HasValue && result.Value);
        }

        public static bool IsFaxSupported(this IDeviceController controller)
        {
            var result = controller.GetBoolProperty(5095);
            return (result.HasValue && result.Value);
        }

        public static bool IsOptionalHddInstalled(this IDeviceController controller)
        {
            var result = controller.GetBoolProperty(6331);
            return (result.HasValue && result.Value);
        }

        public static bool IsPdfSearchable(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> hash)
        {
            if (!hash.TryGetValue(20109, out var requestResult))
            {
                return false;
            }

            return IsPdfSearchable(requestResult);
        }

        public static bool IsRamDiskAvailable(this IDeviceController controller)
        {
            var result = controller.GetProperty(5085) as RequestResult;
            if (result == null)
            {
                return false;
            }

            object value = result.getValue();
            // The property can come back as an int or a string. An int counts as available only
            // when it equals 0.
            if (value is int ramDisk)
            {
                return ramDisk == 0;
            }
            else if (value is string ramDiskState)
            {
                // A string counts as available when it equals "On" in any case; any other value
                // type gives false.
                return string.Compare(ramDiskState, "On", true) == 0;
            }
            return false;
        }

        public static bool IsSdCardAvailable(this IDeviceController controller)
        {
            // A null integer makes the lifted comparison false, so a missing or failed property
            // reads as no SD card.
            return (controller.GetIntegerProperty(5182) > 0);
        }

        public static bool IsHardDiskAvailable(this IDeviceController controller)
        {
            string result = controller.GetStringProperty(5011);
            // The match is exact and case-sensitive, so "yes" gives false here, while
            // IsHddSsdSupported reads the same property 5011 case-insensitively.
            return (result != null && result.Equals("Yes"));
        }

        public static bool IsSecuredProtocolEnabled(this IDeviceController controller, System.Collections.Generic.IDictionary<int, RequestResult> hashResult = null)
        {
            try
            {
                // Each value comes from hashResult when it holds the id, and otherwise from the
                // device.
                var value = TryGetPropertyFromHashOrFromDevice(controller, 10234, hashResult);
                var isSsl = !value.isError() && (value.getValue() != null) && (String.Compare("ON", value.getValue().ToString(), StringComparison.OrdinalIgnoreCase) == 0);
                // Property 10200 is only read when 10234 is "ON", so both must be "ON" (in any
                // case) for true.
                if (isSsl)
                {
                    value = TryGetPropertyFromHashOrFromDevice(controller, 10200, hashResult);
                    isSsl = !value.isError() && (value.getValue() != null) && (String.Compare("ON", value.getValue().ToString(), StringComparison.OrdinalIgnoreCase) == 0);
                }
                return isSsl;
            }
            catch (DeviceControllerAuthenticationException)
            {
                // Authentication failures are rethrown as they are.
                throw;
            }
            catch (DeviceControllerException e)
            {
                // Only a DeviceControllerException with the exact message "sslError" is turned
                // into false; any other such exception propagates.
                if (e.Message == "sslError")
                {
                    return false;
                }
                throw e;
            }
        }

        private static bool IsScanExtensionActivated(RequestResult result)
        {
            // The value must be an array of ORIGINAL_ORIENTATION_TYPE; any other type or null
            // gives false.
            var value = (result != null ? result.getValue() : null) as OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ORIGINAL_ORIENTATION_TYPE[];
            if (value == null)
            {
                return false;
            }

            return value.Contains(OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ORIGINAL_ORIENTATION_TYPE.AUTO);
        }

        private static bool IsPdfSearchable(RequestResult result)
        {
            // Any non-null value counts as searchable; the value's content is not checked.
            return ((result != null ? result.getValue() : null) != null);
        }

        /// <summary>
        /// Keeps a batch read going by turning each exception into a RequestResult that carries an
        /// error. Timeout and authentication failures get their own operator codes. Every other
        /// failure gets code 33685513, and a DeviceControllerException also keeps its message in
        /// ErrorString.
        /// </summary>
        private static RequestResult GetProperty(IDeviceController controller, int id, ILogger logger)
        {
            try
            {
                return controller.GetProperty(id) as RequestResult;
            }
            catch (DeviceControllerTimeoutException)
            {                
                logger.LogError("GetProperties: " + controller.IpAddress + " (UI) Property: " + id + " - Timeout");
                return new ErrorResult(Operator_Fields.OP_TIMEOUT);
            }
            catch (DeviceControllerAuthenticationException)
            {
                logger.LogError("GetProperties: " + controller.IpAddress + " (UI) Cannot get property" + id + " Authentication ");
                return new ErrorResult(Operator_Fields.OP_AUTHENTICATION_ERROR);
            }
            catch (DeviceControllerException e)
            {
                logger.LogError("GetProperties: " + controller.IpAddress + " (UI) Cannot get property" + id + " DeviceControllerException");
                // A plain RequestResult is built so ErrorString can hold the exception message
                // alongside the error code.
                var errorResult = new RequestResult
                {
                    ErrorString = e.Message
                };
                errorResult.setError(33685513);
                return errorResult;
            }
            catch (Exception e)
            {
                logger.LogError(DeviceController.ExceptionInfo("GetProperties: " + controller.IpAddress + " (UI) Cannot get property " + id, e).ToString());
                return new ErrorResult(33685513);
            }
        }

        private static RequestResult TryGetPropertyFromHashOrFromDevice(IDeviceController controller, int propertyId, System.Collections.Generic.IDictionary<int, RequestResult> hashResult)
        {
            RequestResult result;
            if (hashResult == null || !hashResult.TryGetValue(propertyId, out result))
            {
                // The direct cast throws if the device returns something other than a
                // RequestResult, unlike the "as" casts elsewhere that yield null.
                result = (RequestResult)controller.GetProperty(propertyId);
            }
            return result;
        }
    }
}
