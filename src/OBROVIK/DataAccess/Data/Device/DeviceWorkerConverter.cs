/*
 * Maps data reader rows into device domain objects: adaptor parameters, device info, and two kinds
 * of activation records. The single-row methods call Read themselves and return null when no row
 * is available. GetAdaptorParamsWithoutRead instead expects the caller to have positioned the
 * reader already. The list methods read until the reader is exhausted, giving an empty list when
 * there are no rows. Activation keys are decrypted through one shared static encryptor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.OptionalFunctions;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.HyPASApplications;

namespace OBROVIK.DataAccess.Data.Device
{
    public class DeviceWorkerConverter
    {
        /// <summary>
        /// One shared instance handles every decryption in this class.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        internal static DeviceAdaptorParams GetAdaptorParams(IDataReader dataReader)
        {
            // An empty result set yields null rather than an empty object.
            if (!dataReader.Read())
            {
                return null;
            }

            return GetAdaptorParamsWithoutRead(dataReader);
        }

        /// <summary>
        /// Reads the current row without advancing the reader. Columns read with GetString or
        /// GetBoolean must not hold database nulls, while the GetStringNullable columns may.
        /// </summary>
        internal static DeviceAdaptorParams GetAdaptorParamsWithoutRead(IDataReader dataReader)
        {
            var deviceAdaptorParams = new DeviceAdaptorParams(DeviceConverter.GetDeviceConnectionParamsFrom(dataReader))
            {
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                BrandName = dataReader.GetStringNullable("brand_name"),
                IpAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address")),
                ModelName = dataReader.GetString(dataReader.GetOrdinal("model_name")),
                SerialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number")),
                IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent")),
                DomainName = dataReader.GetStringNullable("domain_name"),
                MacAddress = dataReader.GetStringNullable("mac_address"),
                HostName = dataReader.GetStringNullable("host_name")
            };

            // Only a non-empty firmware string sets SystemFirmwareVersion; otherwise the property
            // keeps its default.
            var systemFirmware = dataReader.GetStringNullable("system_firmware");
            if (!string.IsNullOrEmpty(systemFirmware))
            {
                // Keeps the text after the first dot, so "A.1.2" becomes "1.2". With no dot,
                // IndexOf returns -1 and the start index is 0, so the whole string is kept.
                deviceAdaptorParams.SystemFirmwareVersion = systemFirmware.Substring(systemFirmware.IndexOf('.') + 1);
            }

            return deviceAdaptorParams;
        }

        /// <summary>
        /// Reads only the first row. All three columns are read as nullable strings.
        /// </summary>
        internal static DeviceInfo GetDeviceInfo(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            return new DeviceInfo
            {
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                ModelName = dataReader.GetStringNullable("model_name"),
                FaxSystemFirmware = dataReader.GetStringNullable("fax_system_firmware")
            };
        }

        /// <summary>
        /// Builds one activation entry per row, decrypting each stored activation key.
        /// </summary>
        internal static IEnumerable<ActivateApplicationInfo> GetHyPASActivationCache(IDataReader dataReader)
        {
            var apps = new List<ActivateApplicationInfo>();

            while (dataReader.Read())
            {
                var appInfo = new ActivateApplicationInfo
                {
                    DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                    ApplicationId = dataReader.GetString(dataReader.GetOrdinal("application_id")),
                    LicenseKey = Encryptor.Decrypt(dataReader.GetString(dataReader.GetOrdinal("activation_key"))),
                    LicenseType = (dataReader.GetBoolean(dataReader.GetOrdinal("is_official_license_type"))) ? HyPASLicenseType.Official : HyPASLicenseType.Trial
                };

                apps.Add(appInfo);
            }

            return apps;
        }

        /// <summary>
        /// Same row loop as the application cache, but the type column is converted to
        /// OptionalFunctionType and the decrypted key fills KeyOrProductId.
        /// </summary>
        internal static IEnumerable<ActivationInfo> GetOptionFunctionActivationInfo(IDataReader dataReader)
        {
            var apps = new List<ActivationInfo>();

            while (dataReader.Read())
            {
                var appInfo = new ActivationInfo
                {
                    DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                    Type = dataReader.GetEnum<OptionalFunctionType>("type"),
                    KeyOrProductId = Encryptor.Decrypt(dataReader.GetString(dataReader.GetOrdinal("activation_key")))
                };

                apps.Add(appInfo);
            }

            return apps;
        }
    }
}
