/*
 * Keeps an in-memory cache of device information, keyed by serial number and shared by all callers
 * through static members. The two AddOrUpdateCache overloads each write a different part of an
 * entry and carry over the part the other wrote. One sets the DRS-group flag and keeps the
 * registration URL, and the other sets the URL and keeps the flag. Callers read, remove or clear
 * entries, or dump the whole cache as JSON.
 */
namespace CALBETIA.Service.Main.Services
{
    using CALBETIA.Service.Main.Models;
    using CALBETIA.Service.Main.Models.Enums;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.Ioc;
    using System.Collections.Concurrent;
    using System;
    using OBROVIK.Utility.DomainModel.Device;

    internal sealed class CacheHelper
    {
        #region "Static Members"

        /// <summary>
        /// Only the JSON dump and Clear take this lock, so a dump never runs while Clear empties
        /// the dictionary; single-entry calls rely on the dictionary's own thread safety.
        /// </summary>
        private static object ObjectLocker = new object();

        /// <summary>
        /// Resolved from the IoC container when the class is first used, so the container must be
        /// set up by then.
        /// </summary>
        private static readonly ILogger<CacheHelper> Logger = IoC.Instance().Get<ILogger<CacheHelper>>();
        private static readonly ConcurrentDictionary<string, DeviceInfoCache> DeviceInfoCacheDictionary = new ConcurrentDictionary<string, DeviceInfoCache>();

        public static string GetCachedDataString()
        {
            string result = null;
            try
            {
                lock (ObjectLocker)
                {
                    result = JsonHelpers.Serialize(DeviceInfoCacheDictionary);
                }
            }
            catch (Exception ex)
            {
                // A failed serialization is logged, and the method returns null instead of
                // throwing.
                Logger.LogError($"GetCachedDataString() failed. Exception: {ex}");
            }
            Logger.LogDebug($"GetCachedDataString() returned {result}");
            return result;
        }

        public static void Clear()
        {
            Logger.LogDebug($"Clear() started");
            lock (ObjectLocker)
            {
                DeviceInfoCacheDictionary.Clear();
            }
        }

        public static bool ClearDeviceInfoValues(string serialNumber)
        {
            bool result = false;
            try
            {
                DeviceInfoCache returnVal;
                // Returns false when no entry has this serial; a null serial throws inside the
                // try, is logged, and also gives false.
                result = DeviceInfoCacheDictionary.TryRemove(serialNumber, out returnVal);
            }
            catch (Exception ex)
            {
                Logger.LogError($"ClearDeviceInfoValues({serialNumber}) failed. Exception: {ex}");
            }
            Logger.LogDebug($"ClearDeviceInfoValues({serialNumber}) returned {result}");
            return result;
        }

        public static bool TryGetDeviceInfoCache(string serialNumber, out DeviceInfoCache deviceInfoCache)
        {
            bool result = false;
            result = DeviceInfoCacheDictionary.TryGetValue(serialNumber, out deviceInfoCache);
            Logger.LogDebug($"TryGetDeviceInfoCache({serialNumber}, out {JsonHelpers.Serialize(deviceInfoCache)}) returned {result}");
            return result;
        }

        public static void AddOrUpdateCache(DeviceInformationDetails model, bool isInAmazonDrsGroup)
        {
            DeviceInfoCache deviceInfoCache;
            // When an entry exists, this yields that same object, so the update below changes it
            // in place; a new object is built only for an unseen serial.
            if (!DeviceInfoCacheDictionary.TryGetValue(model.SerialNumber, out deviceInfoCache))
            {
                deviceInfoCache = new DeviceInfoCache
                {
                    DeviceId = model.DeviceId,
                    SerialNumber = model.SerialNumber,
                    IsInAmazonDrsGroup = isInAmazonDrsGroup
                };
            }

            // For example, an entry for serial A that holds a URL and is updated with the flag
            // true keeps its URL and now has the flag true.
            DeviceInfoCacheDictionary.AddOrUpdate(model.SerialNumber, deviceInfoCache, (string key, DeviceInfoCache x) =>
            {
                deviceInfoCache.RegistrationUrl = x.RegistrationUrl;
                deviceInfoCache.IsInAmazonDrsGroup = isInAmazonDrsGroup;
                return deviceInfoCache;
            });
        }

        public static void AddOrUpdateCache(DeviceInformationDetails model, string registrationUrl, OperationDetails operationDetails)
        {
            DeviceInfoCache deviceInfoCache;
            // operationDetails is stored only when the entry is created here; an existing entry
            // keeps the operation details it already had.
            if (!DeviceInfoCacheDictionary.TryGetValue(model.SerialNumber, out deviceInfoCache))
            {
                deviceInfoCache = new DeviceInfoCache
                {
                    DeviceId = model.DeviceId,
                    SerialNumber = model.SerialNumber,
                    RegistrationUrl = registrationUrl,
                    OperationDetails = operationDetails
                };
            }

            DeviceInfoCacheDictionary.AddOrUpdate(model.SerialNumber, deviceInfoCache, (string key, DeviceInfoCache x) =>
            {
                // Keeps the DRS-group flag set by the other overload and replaces only the
                // registration URL.
                deviceInfoCache.IsInAmazonDrsGroup = x.IsInAmazonDrsGroup;
                deviceInfoCache.RegistrationUrl = registrationUrl;
                return deviceInfoCache;
            });
        }
        #endregion "Static Members"
    }
}
