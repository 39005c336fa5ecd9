/*
 * Turns rows from device database queries, handed over as IDataReader, into device, counter,
 * toner, firmware, certificate, media and view-page models. Some entry methods call Read once and
 * map a single row, returning null or a default object when there is none, while others loop over
 * every row into a list or dictionary. Per-row builders such as OneDeviceFrom combine smaller
 * helpers that all read the current row by column name, so a query must select every column its
 * builder chain reads. The only shared state is the static encryptor used to decrypt stored
 * passwords, and the view-page methods pass each requested column through ConvertForUI for
 * display.
 */
namespace OBROVIK.DataAccess.Data.Device
{
    using OBROVIK.DataAccess.Data.Device.Models;
    using OBROVIK.DataAccess.DbController.Extensions;
    using OBROVIK.Utility.Common.Security;
    using OBROVIK.Utility.Common.Security.Abstract;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface;
    using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface.Enum;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Certificates;
    using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using OBROVIK.Utility.DomainModel.Device.Filtter;
    using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
    using OBROVIK.Utility.DomainModel.DeviceController.Enum;
    using OBROVIK.Utility.DomainModel.DeviceList;
    using OBROVIK.Utility.DomainModel.Gateway;
    using OBROVIK.Utility.DomainModel.HyPASApplications;
    using OBROVIK.Utility.DomainModel.ImportKna;
    using OBROVIK.Utility.DomainModel.TonerReplacementPrediction.Enum;
    using System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Linq;
    using global::System.Text;

    /// <summary>
    ///     Extensions for device
    /// </summary>
    public static class DeviceConverter
    {
        /// <summary>
        /// Static and readonly, so one decryptor instance is fetched when the class is first used
        /// and is then shared by every call on every thread. GetDeviceConnectionParamsFrom is its
        /// only user here, applying it to the command center, login and SNMPv3 password columns, so
        /// every device row mapped through OneDeviceFrom passes through it once per password.
        /// </summary>
        private static readonly IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Convert sql query result to integer
        /// </summary>
        /// <param name="dataReader">sql reader</param>
        /// <returns>integer value</returns>
        internal static int Integer(IDataReader dataReader)
        {
            // The Read result is ignored, so an empty result throws instead of returning 0.
            dataReader.Read();
            // Convert.ToInt32 accepts whatever numeric type the first column has, whatever its
            // name: a bigint 42 and a decimal 42 both come back as 42, and a decimal 42.5 becomes
            // 42 through round-half-to-even. A NULL (DBNull) throws InvalidCastException, and a
            // value beyond the int range throws OverflowException.
            return Convert.ToInt32(dataReader.GetValue(0));
        }

        /// <summary>
        /// Device optional functions
        /// </summary>
        /// <param name="dataReader">sql data</param>
        /// <returns> Device optional functions </returns>
        internal static IEnumerable<OptionalFunction> OptionalFunctionsFrom(IDataReader dataReader)
        {
            // Each row becomes one OptionalFunction via OneOptionalFunctionFrom, which reads the
            // type, status, license_type, remaining_counts and expiration_date columns of the
            // current row. With no rows the caller gets an empty list, never null. Unknown type,
            // status or license codes do not fail here, because the GetOptionalFunction readers
            // replace them with fixed default members.
            var properties = new List<OptionalFunction>();
            while (dataReader.Read())
            {
                // The reader is already positioned by the loop condition, so the builder must not
                // call Read itself. Both activation flags are fixed to false for every row rather
                // than read from a column.
                properties.Add(OneOptionalFunctionFrom(dataReader));
            }

            return properties;
        }

        /// <summary>
        /// Get one optional function from sql reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>optional fucntion</returns>
        internal static OptionalFunction OneOptionalFunctionFrom(IDataReader dataReader) =>
                             new OptionalFunction(
                                 type: GetOptionalFunctionType(dataReader),
                                 status: GetOptionalFunctionStatus(dataReader),
                                 licenseType: GetOptionalFunctionLicenseType(dataReader),
                                 remainingCounts: dataReader.GetIntNullable("remaining_counts"),
                                 expirationDate: dataReader.GetDateTimeNullable("expiration_date"),
                                 isKeyRequiredForActivation: false,
                                 isTrialActivationSupported: false);

        /// <summary>
        ///     list of Devices from Data Set
        /// </summary>
        /// <returns>Device properties</returns>
        internal static List<DeviceProperties> DevicesFrom(IDataReader dataReader)
        {
            // Builds one DeviceProperties per row through OneDeviceFrom, which reads base info,
            // connection settings, firmware, capability, memory, registration and wireless columns
            // from that same row. A query feeding this method must therefore return the union of
            // all those columns, since a column read through GetOrdinal that is absent throws.
            var properties = new List<DeviceProperties>();
            while (dataReader.Read())
            {
                // Unlike DeviceFrom, this list keeps the decrypted passwords in each
                // ConnectionParams, so the blanking done there does not apply to callers of
                // DevicesFrom directly.
                var deviceProperties = OneDeviceFrom(dataReader);

                properties.Add(deviceProperties);
            }

            return properties;
        }

        /// <summary>
        /// Get autenticated mode fron data reader
        /// </summary>
        /// <param name="dataReader">sql data</param>
        /// <returns>autenticated mode</returns>
        internal static AuthenticateMode? GetAuthenticateMode(IDataReader dataReader)
        {
            // Only the first row is inspected and any further rows stay unread. Returning a
            // nullable lets callers tell an absent row (null) from a stored mode value.
            if (dataReader.Read())
            {
                return dataReader.GetEnum<AuthenticateMode>("authenticate_mode");
            }

            return null;
        }

        /// <summary>
        /// Converts to bool
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>bool value</returns>
        internal static bool IsExist(IDataReader dataReader)
        {
            // The loop body returns on its first pass, so this acts as a single if: only the first
            // row is checked and an empty result gives false. A first row whose device_id is an
            // empty string also counts as not existing.
            while (dataReader.Read())
            {
                return !string.IsNullOrEmpty(dataReader.GetString(dataReader.GetOrdinal("device_id")));
            }

            return false;
        }

        /// <summary>
        /// Gets the toners predictions
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device tonerprediction</returns>
        internal static List<DeviceTonerPrediction> GetTonerPredictions(IDataReader dataReader)
        {
            // Collects one prediction per row. id and pages_to_empty are read with GetInt32 and so
            // must be non-null in every row, while toner_level and the two dates go through the
            // nullable readers.
            var prediction = new List<DeviceTonerPrediction>();
            while (dataReader.Read())
            {
                var id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                var tonerColor = dataReader.GetEnum<TonerColor>("toner_color");
                var tonerLevel = dataReader.GetIntNullable("toner_level");
                var dateOfEmpty = dataReader.GetDateTimeNullable("date_of_empty");
                var dateOfLow = dataReader.GetDateTimeNullable("date_of_low");
                var pagesToEmpty = dataReader.GetInt32(dataReader.GetOrdinal("pages_to_empty"));

                var devicePrediction = new DeviceTonerPrediction
                {
                    Id = id,
                    DateOfEmpty = dateOfEmpty,
                    DateOfLow = dateOfLow,
                    PagesToEmpty = pagesToEmpty,
                    TonerColor = tonerColor,
                    TonerLevel = tonerLevel
                };
                prediction.Add(devicePrediction);
            }

            return prediction;
        }

        /// <summary>
        /// from id
        /// </summary>
        /// <returns>device ids</returns>
        internal static List<string> DeviceIdsFrom(IDataReader dataReader)
        {
            // Device ids are returned in query order with duplicates kept; GetDeviceIds produces
            // the same result from the same column.
            var properties = new List<string>();
            while (dataReader.Read())
            {
                var id = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                properties.Add(id);
            }

            return properties;
        }

        /// <summary>
        ///     Device properties from Data Set
        /// </summary>
        /// <returns>Device properties </returns>
        internal static DeviceProperties DeviceFrom(IDataReader dataReader)
        {
            // An empty result gives null because FirstOrDefault returns null. Passwords are
            // blanked so this single-device result never carries decrypted credentials.
            var deviceProperties = DevicesFrom(dataReader).FirstOrDefault();
            // The null-conditional covers two cases: no row at all, and a row whose use_snmpv1_v2
            // and use_snmpv3 are both NULL, for which GetDeviceConnectionParamsFrom left
            // ConnectionParams null.
            if (deviceProperties?.ConnectionParams != null)
            {
                deviceProperties.ConnectionParams.CommandCenterPassword = string.Empty;
                deviceProperties.ConnectionParams.LoginPassword = string.Empty;
                deviceProperties.ConnectionParams.SnmpV3Password = string.Empty;
            }

            return deviceProperties;
        }

        /// <summary>
        ///     Device connection settings from Data set
        /// </summary>
        /// <returns> DeviceConnectionSettings</returns>
        internal static DeviceConnectionParams DeviceConnectionSettingsFrom(IDataReader dataReader)
        {
            // Starts as null so that an empty result returns null. A first row whose two SNMP flag
            // columns are both NULL also returns null, because GetDeviceConnectionParamsFrom
            // returns null for it, so callers cannot tell the two cases apart from the result
            // alone. Only the first row is consumed, and the passwords come back decrypted.
            DeviceConnectionParams deviceConnectionParams = null;

            if (dataReader.Read())
            {
                deviceConnectionParams = GetDeviceConnectionParamsFrom(dataReader);
            }

            return deviceConnectionParams;
        }

        /// <summary>
        /// Gets DeviceTonerStatus from reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Device toner status</returns>
        internal static DeviceTonerStatus DeviceTonerStatus(IDataReader dataReader)
        {
            // A fresh object is returned even when there is no row, so callers never see null; in
            // that case IsColor and TonerPattern keep the defaults of DeviceTonerStatus.
            var tonerStatus = new DeviceTonerStatus();

            if (dataReader.Read())
            {
                tonerStatus.IsColor = dataReader.GetBooleanNullable("color_mono");
                tonerStatus.TonerPattern = dataReader.GetEnum<DeviceTonerPattern>("toner_pattern");
            }

            return tonerStatus;
        }

        /// <summary>
        ///     Many Devices' connection settings from Data set
        /// </summary>
        /// <returns> Dictionary with device id as key and DeviceConnectionSettings as value</returns>
        internal static Dictionary<string, DeviceConnectionParams> RetrieveManyDeviceConnectionSettings(
            IDataReader dataReader)
        {
            // Maps device_id to connection settings for every row. The key is still added when
            // that row's two SNMP flag columns are both NULL, with a null value, so a present key
            // does not by itself mean settings exist.
            var dictionary = new Dictionary<string, DeviceConnectionParams>();

            while (dataReader.Read())
            {
                // The settings are read before device_id, but both come from the same current row,
                // so the order of these two calls has no effect on the result.
                var deviceConnectionParams = GetDeviceConnectionParamsFrom(dataReader);

                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                // Indexer assignment means that a duplicate device_id keeps the last row rather
                // than throwing.
                dictionary[deviceId] = deviceConnectionParams;
            }

            return dictionary;
        }

        /// <summary>
        /// Converts to DeviceBaseInfoLight
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>List</returns>
        internal static List<DeviceBaseInfoLight> DeviceBaseInfoLightFrom(IDataReader dataReader)
        {
            // One DeviceBaseInfoLight per row via GetOneDeviceBaseInfoLight, in query order; the
            // local agent flag is filled only when the query selects is_local_device_agent.
            var baseInfoLights = new List<DeviceBaseInfoLight>();

            while (dataReader.Read())
            {
                var baseInfo = GetOneDeviceBaseInfoLight(dataReader);

                baseInfoLights.Add(baseInfo);
            }

            return baseInfoLights;
        }

        /// <summary>
        ///     Extension method for query result
        /// </summary>
        /// <returns> DeviceBaseInfo </returns>
        internal static DeviceBaseInfo DeviceBaseInfoFrom(IDataReader dataReader)
        {
            // Only the first row is mapped and null means no row. GetDeviceBaseInfoFrom also fills
            // Toners, so the query must include the toner container name and exchange-period
            // columns as well as the base device columns.
            DeviceBaseInfo deviceBaseInfo = null;

            if (dataReader.Read())
            {
                deviceBaseInfo = GetDeviceBaseInfoFrom(dataReader);
            }

            return deviceBaseInfo;
        }

        /// <summary>
        ///     converts dataReader to Tonner
        /// </summary>
        /// <param name="dataReader"> SQL data </param>
        /// <returns> Tonner </returns>
        internal static Toners SelectPredictionToners(IDataReader dataReader)
        {
            // Only the four exchange prediction fields are set; toner names and levels keep the
            // Toners defaults, unlike GetTonersInfoFrom, which also fills the container names.
            var toners = new Toners();

            // The Read result is ignored, so an empty result throws on the first column access.
            dataReader.Read();
            // Each stored prediction date becomes a whole-day count from now through
            // GetTonerPredictionDays, and the four colours are independent: a cyan date that reads
            // as null leaves CyanExchangePredictedDay null while black still gets its day count.
            toners.BlackExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_black");
            toners.CyanExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_cyan");
            toners.YellowExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_yellow");
            toners.MagentaExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_magenta");

            return toners;
        }

        /// <summary>
        /// Get all filter info from database
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>filtered info</returns>
        internal static List<FullDeviceFilterInfo> DeviceFullFilterInfoFrom(IDataReader dataReader)
        {
            // Each row feeds three builders in turn: filter info, adaptor parameters from
            // DeviceWorkerConverter, and capability flags. All three read the row the loop has
            // just positioned, so the query must return the columns of all three together.
            var deviceFilterInfos = new List<FullDeviceFilterInfo>();

            while (dataReader.Read())
            {
                var filterInfo = new FullDeviceFilterInfo();
                filterInfo.FilterInfo = OneFilterInfoFrom(dataReader);
                filterInfo.AdaptorParams = DeviceWorkerConverter.GetAdaptorParamsWithoutRead(dataReader);
                filterInfo.CapabilityParams = GetDeviceCapabilityFrom(dataReader);
                deviceFilterInfos.Add(filterInfo);
            }

            return deviceFilterInfos;
        }

        /// <summary>
        /// Get all filter info from database
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>filtered info</returns>
        internal static List<DeviceFilterInfo> DeviceFilterInfoFrom(IDataReader dataReader)
        {
            // Lighter variant of DeviceFullFilterInfoFrom that maps only the filter info part of
            // each row, in query order.
            var deviceFilterInfos = new List<DeviceFilterInfo>();

            while (dataReader.Read())
            {
                var filterInfo = OneFilterInfoFrom(dataReader);

                deviceFilterInfos.Add(filterInfo);
            }

            return deviceFilterInfos;
        }

        /// <summary>
        /// device statuses from data
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>statuses</returns>
        internal static IDictionary<string, DeviceStatus> DeviceStatusesFrom(IDataReader dataReader)
        {
            // Keys are device ids and values come from the status column mapped with GetEnum; an
            // empty result yields an empty dictionary.
            var statuses = new Dictionary<string, DeviceStatus>();
            while (dataReader.Read())
            {
                // Add throws if the same device_id appears twice in the result.
                statuses.Add(dataReader.GetString(dataReader.GetOrdinal("device_id")), dataReader.GetEnum<DeviceStatus>("status"));
            }

            return statuses;
        }

        /// <summary>
        /// convert to grouped
        /// </summary>
        /// <param name="dataReader">sql reader</param>
        /// <returns>device infos grouped by firmware</returns>
        internal static IEnumerable<GroupedDevicesBaseInfoLight> DeviceBaseInfoGroupedFrom(IDataReader dataReader)
        {
            // Buckets devices by a composed firmware key: the first sight of a key creates its
            // list, and later rows with the same key are appended in query order.
            var firmwareGroupNameAndInfos = new Dictionary<string, List<DeviceBaseInfoLight>>();
            while (dataReader.Read())
            {
                // The light info and the firmware columns are read from the same row, so the query
                // must include system_firmware and engine_firmware as well as the columns
                // GetOneDeviceBaseInfoLight reads.
                var baseInfo = GetOneDeviceBaseInfoLight(dataReader);
                // Up to the first 6 characters are taken; a shorter firmware string is used whole.
                // A NULL firmware string becomes empty and joins as an empty part, for
                // example "/ABCDEF".
                string systemFirmware = new string(dataReader.GetStringNullable("system_firmware")?.Take(6).ToArray());
                // Same truncation as the system part. Example: an engine firmware of "XYZ12345"
                // contributes "XYZ123", and "XYZ" contributes "XYZ" unchanged.
                string engineFirmware = new string(dataReader.GetStringNullable("engine_firmware")?.Take(6).ToArray());

                // Devices are grouped by the first six characters of system and engine firmware
                // together. Example: "2S0_20.../2S0_40..." and "2S0_20.../2S0_40..." fall into one
                // group.
                string firmwareName = systemFirmware + "/" + engineFirmware;

                // Keys compare with default ordinal string equality, so "abc123/x" and "ABC123/x"
                // form two separate groups.
                if (!firmwareGroupNameAndInfos.ContainsKey(firmwareName))
                {
                    firmwareGroupNameAndInfos.Add(firmwareName, new List<DeviceBaseInfoLight>());
                }

                firmwareGroupNameAndInfos[firmwareName].Add(baseInfo);
            }

            // Only the lists are kept; the firmware key itself is dropped and never becomes a
            // group name, which is derived from model names below instead.
            var deviceInfoGroup = firmwareGroupNameAndInfos.Select(kvPair =>
            {
                return kvPair.Value;
            });

            var infosGrouped = new List<GroupedDevicesBaseInfoLight>();
            foreach (var deviceInfoGroupedByFirmware in deviceInfoGroup)
            {
                // Collects the distinct model prefixes in one firmware group. Example: models "ABC
                // 100" and "ABC-200" both give "ABC", so the set has one entry and the group is
                // named "ABC"; adding "XYZ 300" makes two entries and the name empty.
                var hashSet = new HashSet<string>(deviceInfoGroupedByFirmware.Select(r =>
                    {
                        return GetFirmwareGroupName(r.ModelName);
                    }));

                // A group gets a name only when every device in it shares the same model prefix.
                // Otherwise the name is empty.
                string groupName = hashSet.Count == 1 ? hashSet.First() : string.Empty;
                // Devices is the same list instance built during grouping, not a copy.
                infosGrouped.Add(new GroupedDevicesBaseInfoLight()
                {
                    GroupName = groupName,
                    Devices = deviceInfoGroupedByFirmware
                });
            }

            // One entry per distinct firmware key; an empty reader gives an empty list.
            return infosGrouped;
        }

        /// <summary>
        ///     Get device connection params from reader
        /// </summary>
        /// <param name="dataReader"> sql reader</param>
        /// <returns> DeviceConnectionParams </returns>
        internal static DeviceConnectionParams GetDeviceConnectionParamsFrom(IDataReader dataReader)
        {
            // A device row with both SNMP flags NULL is treated as having no connection settings.
            // Callers that dereference ConnectionParams throw for such rows; DeviceFrom checks it.
            if (dataReader.IsDBNull(dataReader.GetOrdinal("use_snmpv1_v2")) && dataReader.IsDBNull(dataReader.GetOrdinal("use_snmpv3")))
            {
                // Null is returned only when both flags are NULL. If just one of them is NULL,
                // execution continues and the GetBoolean call for that flag below meets the NULL
                // value, so a row is expected to have both flags set or both NULL.
                return null;
            }

            // Every field below comes from the current row and the reader is not advanced, so the
            // caller decides which row this object describes.
            var connectionParams = new DeviceConnectionParams();
            // Stored passwords are encrypted and are decrypted here with the shared Rijndael
            // instance. Their plain text lives only in the returned object.
            connectionParams.CommandCenterPassword = encryptor.Decrypt(dataReader.GetStringNullable("command_center_password"));
            // The login password comes from the column named password, and the matching user name
            // is read further down from username.
            connectionParams.LoginPassword = encryptor.Decrypt(dataReader.GetStringNullable("password"));
            connectionParams.ReadCommunity = dataReader.GetStringNullable("read_community");
            // Retries, timeout and the TCP port use GetInt32, so these columns must be non-null
            // integers in any row that reaches this point.
            connectionParams.SnmpRetries = dataReader.GetInt32(dataReader.GetOrdinal("snmp_retries"));
            connectionParams.SnmpTimeout = dataReader.GetInt32(dataReader.GetOrdinal("snmp_timeout"));
            connectionParams.IsUseSnmpv1v2 = dataReader.GetBoolean(dataReader.GetOrdinal("use_snmpv1_v2"));
            connectionParams.IsUseSnmpv3 = dataReader.GetBoolean(dataReader.GetOrdinal("use_snmpv3"));
            connectionParams.IsUseSSL = dataReader.GetBoolean(dataReader.GetOrdinal("is_use_ssl"));
            // The enum-typed settings go through readers that substitute a default for unknown
            // codes: the SNMPv3 authentication method falls back to SHA and the encryption type to
            // AES. A stored code such as 99, when no member has that value, therefore becomes the
            // fallback instead of an undefined enum value.
            connectionParams.AuthenticationType = GetAuthType(dataReader);
            // v3_authentication and v3_is_encription are plain booleans read with GetBoolean, so
            // unlike the capability flags, which use the nullable reader, they must be non-null.
            connectionParams.SnmpV3Authentycation = dataReader.GetBoolean(dataReader.GetOrdinal("v3_authentication"));
            connectionParams.SnmpV3AuthentycationMethod = GetAuth(dataReader);
            connectionParams.SnmpV3EncryptionType = GetEncrType(dataReader);
            connectionParams.SnmpV3IsEncryption = dataReader.GetBoolean(dataReader.GetOrdinal("v3_is_encription"));
            connectionParams.SnmpV3Password = encryptor.Decrypt(dataReader.GetStringNullable("v3_password"));
            connectionParams.SnmpV3UserName = dataReader.GetStringNullable("v3_username");
            connectionParams.TcpPort = dataReader.GetInt32(dataReader.GetOrdinal("tcp_ip_port"));
            connectionParams.LoginUserName = dataReader.GetStringNullable("username");
            connectionParams.WriteCommunity = dataReader.GetStringNullable("write_community");

            // These columns are read only when the query selected them, so result sets without
            // them still map.
            if (ColumnExists(dataReader, "system_firmware"))
            {
                // system_firmware is optional here, even though GetDeviceFirmwareFrom reads the
                // same column from the same row when OneDeviceFrom calls both.
                connectionParams.SystemFirmwareVersion = dataReader.GetStringNullable("system_firmware");
            }

            if (ColumnExists(dataReader, "v3_context_name"))
            {
                connectionParams.SnmpV3ContextName = dataReader.GetStringNullable("v3_context_name");
            }

            // is_local_device_agent is required here through GetOrdinal. A query without this
            // column throws, unlike the two optional columns above.
            connectionParams.IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"));

            return connectionParams;
        }

        /// <summary>
        /// Get last device counters from the data reader
        /// </summary>
        /// <param name="dataReader">sql data reader</param>
        /// <returns>device counters</returns>
        internal static DeviceCounters GetCountersFrom(IDataReader dataReader)
        {
            // All rows are mapped through GetAllCountersFrom before FirstOrDefault picks the
            // first, so the whole result is consumed; the query's own order decides which counters
            // are returned, and no rows gives null.
            return GetAllCountersFrom(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// Get last device counters from the data reader
        /// </summary>
        /// <param name="dataReader">sql data reader</param>
        /// <returns>device counters</returns>
        internal static DeviceCountersGateway GetCountersGatewayFrom(IDataReader dataReader)
        {
            // Gateway counterpart of GetCountersFrom with the same first-row rule; each mapped row
            // needs the general, paper-size and gateway counter columns.
            return GetAllCountersGatewayFrom(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// Get last total page count from the data reader
        /// </summary>
        /// <param name="dataReader">sql data reader</param>
        /// <returns>total page count</returns>
        internal static long? GetLastTotalPageCount(IDataReader dataReader)
        {
            // Starts as null so that an empty result returns null; each row then overwrites it.
            long? totalPageCount = null;
            while (dataReader.Read())
            {
                // The last row wins, so the query order decides which total is reported.
                totalPageCount = dataReader.GetLongNullable("total_total");
            }

            return totalPageCount;
        }

        /// <summary>
        /// Get Counter from SQL data reader
        /// </summary>
        /// <param name="dataReader">sql data</param>
        /// <returns>device counters</returns>
        internal static CounterModel GetLastCountersWithIdFrom(IDataReader dataReader)
        {
            // Single-row mapping: no row gives null; otherwise the full counter set of the first
            // row is built and the row's integer id attached, leaving later rows unread.
            if (!dataReader.Read())
            {
                return null;
            }

            var counterModel = GetOneCounterFrom<CounterModel>(dataReader);
            // GetInt32 expects id to be a non-null int column.
            counterModel.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            return counterModel;
        }

        /// <summary>
        /// Get Counters Gateway from SQL data reader
        /// </summary>
        /// <param name="dataReader">sql data</param>
        /// <returns>device counters</returns>
        internal static CounterModelGateway GetLastCountersGatewayWithIdFrom(IDataReader dataReader)
        {
            // Like GetLastCountersWithIdFrom but for gateway counters, which also carry
            // value_updated.
            if (!dataReader.Read())
            {
                return null;
            }

            var counterModel = GetOneCounterGatewayFrom<CounterModelGateway>(dataReader);
            counterModel.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            // value_updated is read with GetDateTime, so it must be non-null here, and it keeps
            // whatever kind the reader gives, whereas Added is explicitly tagged UTC in
            // GetOneGeneralCounterFrom.
            counterModel.ValueUpdated = dataReader.GetDateTime(dataReader.GetOrdinal("value_updated"));
            return counterModel;
        }

        /// <summary>
        /// Get Counter from SQL data reader
        /// </summary>
        /// <param name="dataReader">sql data</param>
        /// <returns>device counters</returns>
        internal static CounterModel GetLastGeneralCountersWithIdFrom(IDataReader dataReader)
        {
            // Maps only the general counter columns; the paper-size and duplex properties filled
            // by GetOneCounterFrom stay at their defaults in the returned model.
            if (!dataReader.Read())
            {
                return null;
            }

            var counterModel = GetOneGeneralCounterFrom<CounterModel>(dataReader);
            counterModel.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            return counterModel;
        }

        /// <summary>
        ///     Get all device counters from consumables reader
        /// </summary>
        /// <param name="dataReader"> sql data reader</param>
        /// <returns> Device counters </returns>
        internal static List<DeviceCounters> GetAllCountersFrom(IDataReader dataReader)
        {
            // One DeviceCounters per row in query order; GetCountersFrom relies on this order when
            // it takes the first entry.
            var counters = new List<DeviceCounters>();

            while (dataReader.Read())
            {
                var deviceCounters = GetOneCounterFrom<DeviceCounters>(dataReader);
                counters.Add(deviceCounters);
            }

            return counters;
        }

        /// <summary>
        ///     Get all device counters gateway from consumables reader
        /// </summary>
        /// <param name="dataReader"> sql data reader</param>
        /// <returns> Device counters </returns>
        internal static List<DeviceCountersGateway> GetAllCountersGatewayFrom(IDataReader dataReader)
        {
            // One gateway counter set per row in query order; GetCountersGatewayFrom takes the
            // first entry of this list.
            var countersGateway = new List<DeviceCountersGateway>();

            while (dataReader.Read())
            {
                var deviceCounters = GetOneCounterGatewayFrom<DeviceCountersGateway>(dataReader);
                countersGateway.Add(deviceCounters);
            }

            return countersGateway;
        }

        /// <summary>
        /// get device firmware
        /// </summary>
        /// <param name="dataReader">sql reader</param>
        /// <returns>firmware</returns>
        internal static DeviceFirmware GetDeviceFirmware(IDataReader dataReader)
        {
            // The loop returns on its first pass, so only the first row's firmware is mapped and
            // no row gives null.
            while (dataReader.Read())
            {
                return GetDeviceFirmwareFrom(dataReader);
            }

            return null;
        }

        /// <summary>
        /// get device life counters
        /// </summary>
        /// <param name="dataReader">sql reader</param>
        /// <returns>life counters</returns>
        internal static DeviceLifeCounters GetDeviceLifeCounters(IDataReader dataReader)
        {
            // No row gives null. The three totals come from the same columns the counter builders
            // use for LifeCountTotal, ColorLifeCountTotal and TotalTotal.
            if (!dataReader.Read())
            {
                return null;
            }

            return new DeviceLifeCounters
            {
                LifeCountTotal = dataReader.GetLongNullable("life_count_total"),
                ColorLifeCountTotal = dataReader.GetLongNullable("color_life_count_total"),
                TotalTotal = dataReader.GetLongNullable("total_total")
            };
        }

        /// <summary>
        /// Get one device counter from sql reader
        /// </summary>
        /// <typeparam name="T">device counter model</typeparam>
        /// <param name="dataReader">data reader</param>
        /// <returns>device counter</returns>
        private static T GetOneCounterFrom<T>(IDataReader dataReader)
            where T : DeviceCounters, new()
        {
            // Counters are built in layers on one row: GetOneGeneralCounterFrom creates the object
            // and fills the general totals and Added, this method adds the paper-size and duplex
            // breakdowns, and GetOneCounterGatewayFrom adds gateway-only columns on top. Because
            // each layer calls the one below, a gateway query must select the columns of all three
            // layers.
            var deviceCounter = GetOneGeneralCounterFrom<T>(dataReader);
            deviceCounter.A3BlackAndWhite = dataReader.GetLongNullable("a3_black_and_white");
            deviceCounter.A3FullColor = dataReader.GetLongNullable("a3_full_color");
            deviceCounter.A3FullColorHigh = dataReader.GetLongNullable("a3_full_color_high");
            deviceCounter.A3FullColorLow = dataReader.GetLongNullable("a3_full_color_low");
            deviceCounter.A3FullColorMiddle = dataReader.GetLongNullable("a3_full_color_middle");
            deviceCounter.A3SingleColor = dataReader.GetLongNullable("a3_single_color");
            deviceCounter.A4BlackAndWhite = dataReader.GetLongNullable("a4_black_and_white");
            deviceCounter.A4FullColor = dataReader.GetLongNullable("a4_full_color");
            deviceCounter.A4FullColorHigh = dataReader.GetLongNullable("a4_full_color_high");
            deviceCounter.A4FullColorLow = dataReader.GetLongNullable("a4_full_color_low");
            deviceCounter.A4FullColorMiddle = dataReader.GetLongNullable("a4_full_color_middle");
            deviceCounter.A4SingleColor = dataReader.GetLongNullable("a4_single_color");
            deviceCounter.A5BlackAndWhite = dataReader.GetLongNullable("a5_black_and_white");
            deviceCounter.A5FullColor = dataReader.GetLongNullable("a5_full_color");
            deviceCounter.A5FullColorHigh = dataReader.GetLongNullable("a5_full_color_high");
            deviceCounter.A5FullColorLow = dataReader.GetLongNullable("a5_full_color_low");
            deviceCounter.A5FullColorMiddle = dataReader.GetLongNullable("a5_full_color_middle");
            deviceCounter.A5SingleColor = dataReader.GetLongNullable("a5_single_color");
            deviceCounter.B4BlackAndWhite = dataReader.GetLongNullable("b4_black_and_white");
            deviceCounter.B4FullColor = dataReader.GetLongNullable("b4_full_color");
            deviceCounter.B4FullColorHigh = dataReader.GetLongNullable("b4_full_color_high");
            deviceCounter.B4FullColorLow = dataReader.GetLongNullable("b4_full_color_low");
            deviceCounter.B4FullColorMiddle = dataReader.GetLongNullable("b4_full_color_middle");
            deviceCounter.B4SingleColor = dataReader.GetLongNullable("b4_single_color");
            deviceCounter.B5BlackAndWhite = dataReader.GetLongNullable("b5_black_and_white");
            deviceCounter.B5FullColor = dataReader.GetLongNullable("b5_full_color");
            deviceCounter.B5FullColorHigh = dataReader.GetLongNullable("b5_full_color_high");
            deviceCounter.B5FullColorLow = dataReader.GetLongNullable("b5_full_color_low");
            deviceCounter.B5FullColorMiddle = dataReader.GetLongNullable("b5_full_color_middle");
            deviceCounter.B5SingleColor = dataReader.GetLongNullable("b5_single_color");
            deviceCounter.Banner1BlackAndWhite = dataReader.GetLongNullable("banner1_black_and_white");
            deviceCounter.Banner1FullColor = dataReader.GetLongNullable("banner1_full_color");
            deviceCounter.Banner1FullColorHigh = dataReader.GetLongNullable("banner1_full_color_high");
            deviceCounter.Banner1FullColorLow = dataReader.GetLongNullable("banner1_full_color_low");
            deviceCounter.Banner1FullColorMiddle = dataReader.GetLongNullable("banner1_full_color_middle");
            deviceCounter.Banner1SingleColor = dataReader.GetLongNullable("banner1_single_color");
            deviceCounter.Banner2BlackAndWhite = dataReader.GetLongNullable("banner2_black_and_white");
            deviceCounter.Banner2FullColor = dataReader.GetLongNullable("banner2_full_color");
            deviceCounter.Banner2FullColorHigh = dataReader.GetLongNullable("banner2_full_color_high");
            deviceCounter.Banner2FullColorLow = dataReader.GetLongNullable("banner2_full_color_low");
            deviceCounter.Banner2FullColorMiddle = dataReader.GetLongNullable("banner2_full_color_middle");
            deviceCounter.Banner2SingleColor = dataReader.GetLongNullable("banner2_single_color");
            deviceCounter.CopierFullColor = dataReader.GetLongNullable("copier_full_color");
            deviceCounter.CopierFullColorHigh = dataReader.GetLongNullable("copier_full_color_high");
            deviceCounter.CopierFullColorLow = dataReader.GetLongNullable("copier_full_color_low");
            deviceCounter.CopierFullColorMiddle = dataReader.GetLongNullable("copier_full_color_middle");
            deviceCounter.CopierSingleColor = dataReader.GetLongNullable("copier_single_color");
            // The columns end in one_side and two_side while the properties say OneSided and
            // TwoSided, so property and column names are not always the same string and each
            // mapping is fixed by its literal.
            deviceCounter.DuplexOneSided = dataReader.GetLongNullable("duplex_one_side");
            deviceCounter.DuplexTwoSided = dataReader.GetLongNullable("duplex_two_side");
            deviceCounter.DuplexTotal = dataReader.GetLongNullable("duplex_total");
            deviceCounter.FolioBlackAndWhite = dataReader.GetLongNullable("folio_black_and_white");
            deviceCounter.FolioFullColor = dataReader.GetLongNullable("folio_full_color");
            deviceCounter.FolioFullColorHigh = dataReader.GetLongNullable("folio_full_color_high");
            deviceCounter.FolioFullColorLow = dataReader.GetLongNullable("folio_full_color_low");
            deviceCounter.FolioFullColorMiddle = dataReader.GetLongNullable("folio_full_color_middle");
            deviceCounter.FolioSingleColor = dataReader.GetLongNullable("folio_single_color");
            deviceCounter.FourInOneTotal = dataReader.GetLongNullable("fourinone_total");
            deviceCounter.LedgerBlackAndWhite = dataReader.GetLongNullable("ledger_black_and_white");
            deviceCounter.LedgerFullColor = dataReader.GetLongNullable("ledger_full_color");
            deviceCounter.LedgerFullColorHigh = dataReader.GetLongNullable("ledger_full_color_high");
            deviceCounter.LedgerFullColorLow = dataReader.GetLongNullable("ledger_full_color_low");
            deviceCounter.LedgerFullColorMiddle = dataReader.GetLongNullable("ledger_full_color_middle");
            deviceCounter.LedgerSingleColor = dataReader.GetLongNullable("ledger_single_color");
            deviceCounter.LegalBlackAndWhite = dataReader.GetLongNullable("legal_black_and_white");
            deviceCounter.LegalFullColor = dataReader.GetLongNullable("legal_full_color");
            deviceCounter.LegalFullColorHigh = dataReader.GetLongNullable("legal_full_color_high");
            deviceCounter.LegalFullColorLow = dataReader.GetLongNullable("legal_full_color_low");
            deviceCounter.LegalFullColorMiddle = dataReader.GetLongNullable("legal_full_color_middle");
            deviceCounter.LegalSingleColor = dataReader.GetLongNullable("legal_single_color");
            deviceCounter.LetterBlackAndWhite = dataReader.GetLongNullable("letter_black_and_white");
            deviceCounter.LetterFullColor = dataReader.GetLongNullable("letter_full_color");
            deviceCounter.LetterFullColorHigh = dataReader.GetLongNullable("letter_full_color_high");
            deviceCounter.LetterFullColorLow = dataReader.GetLongNullable("letter_full_color_low");
            deviceCounter.LetterFullColorMiddle = dataReader.GetLongNullable("letter_full_color_middle");
            deviceCounter.LetterSingleColor = dataReader.GetLongNullable("letter_single_color");
            deviceCounter.OneInOneTotal = dataReader.GetLongNullable("oneinone_total");
            deviceCounter.Other1BlackAndWhite = dataReader.GetLongNullable("other1_black_and_white");
            deviceCounter.Other1FullColor = dataReader.GetLongNullable("other1_full_color");
            deviceCounter.Other1FullColorHigh = dataReader.GetLongNullable("other1_full_color_high");
            deviceCounter.Other1FullColorLow = dataReader.GetLongNullable("other1_full_color_low");
            deviceCounter.Other1FullColorMiddle = dataReader.GetLongNullable("other1_full_color_middle");
            deviceCounter.Other1SingleColor = dataReader.GetLongNullable("other1_single_color");
            deviceCounter.Other2BlackAndWhite = dataReader.GetLongNullable("other2_black_and_white");
            deviceCounter.Other2FullColor = dataReader.GetLongNullable("other2_full_color");
            deviceCounter.Other2FullColorHigh = dataReader.GetLongNullable("other2_full_color_high");
            deviceCounter.Other2FullColorLow = dataReader.GetLongNullable("other2_full_color_low");
            deviceCounter.Other2FullColorMiddle = dataReader.GetLongNullable("other2_full_color_middle");
            deviceCounter.Other2SingleColor = dataReader.GetLongNullable("other2_single_color");
            deviceCounter.PrinterFullColor = dataReader.GetLongNullable("printer_full_color");
            deviceCounter.PrinterFullColorHigh = dataReader.GetLongNullable("printer_full_color_high");
            deviceCounter.PrinterFullColorLow = dataReader.GetLongNullable("printer_full_color_low");
            deviceCounter.PrinterFullColorMiddle = dataReader.GetLongNullable("printer_full_color_middle");
            deviceCounter.SimplexTotal = dataReader.GetLongNullable("simplex_total");
            deviceCounter.StatementBlackAndWhite = dataReader.GetLongNullable("statement_black_and_white");
            deviceCounter.StatementFullColor = dataReader.GetLongNullable("statement_full_color");
            deviceCounter.StatementFullColorHigh = dataReader.GetLongNullable("statement_full_color_high");
            deviceCounter.StatementFullColorLow = dataReader.GetLongNullable("statement_full_color_low");
            deviceCounter.StatementFullColorMiddle = dataReader.GetLongNullable("statement_full_color_middle");
            deviceCounter.StatementSingleColor = dataReader.GetLongNullable("statement_single_color");
            // The per-size totals are read as stored columns; nothing here sums the colour
            // breakdowns into them.
            deviceCounter.A3Total = dataReader.GetLongNullable("a3_total");
            deviceCounter.B4Total = dataReader.GetLongNullable("b4_total");
            deviceCounter.A4Total = dataReader.GetLongNullable("a4_total");
            deviceCounter.B5Total = dataReader.GetLongNullable("b5_total");
            deviceCounter.A5Total = dataReader.GetLongNullable("a5_total");
            deviceCounter.FolioTotal = dataReader.GetLongNullable("folio_total");
            deviceCounter.LedgerTotal = dataReader.GetLongNullable("ledger_total");
            deviceCounter.LegalTotal = dataReader.GetLongNullable("legal_total");
            deviceCounter.LetterTotal = dataReader.GetLongNullable("letter_total");
            deviceCounter.StatementTotal = dataReader.GetLongNullable("statement_total");
            deviceCounter.Banner1Total = dataReader.GetLongNullable("banner1_total");
            deviceCounter.Banner2Total = dataReader.GetLongNullable("banner2_total");
            deviceCounter.Other1Total = dataReader.GetLongNullable("other1_total");
            deviceCounter.Other2Total = dataReader.GetLongNullable("other2_total");
            deviceCounter.TwoInOneTotal = dataReader.GetLongNullable("twoinone_total");
            return deviceCounter;
        }

        /// <summary>
        /// The constraint on T implies that DeviceCountersGateway derives from DeviceCounters,
        /// since GetOneCounterFrom&lt;T&gt; requires T : DeviceCounters, new() and this call
        /// compiles. Each gateway row therefore carries the general and paper-size counters too.
        /// </summary>
        public static T GetOneCounterGatewayFrom<T>(IDataReader dataReader)
            where T : DeviceCountersGateway, new()
        {
            var deviceCounter = GetOneCounterFrom<T>(dataReader);
            deviceCounter.CopierSum = dataReader.GetLongNullable("copier_sum");
            deviceCounter.CopierTwoColor = dataReader.GetLongNullable("copier_two_color");
            deviceCounter.PrinterSum = dataReader.GetLongNullable("printer_sum");
            deviceCounter.PrinterTwoColor = dataReader.GetLongNullable("printer_two_color");
            deviceCounter.PrinterSingleColor = dataReader.GetLongNullable("printer_single_color");
            deviceCounter.FaxTotal = dataReader.GetLongNullable("fax_total");
            deviceCounter.FaxSum = dataReader.GetLongNullable("fax_sum");
            deviceCounter.OtherTotal = dataReader.GetLongNullable("other_total");
            deviceCounter.OtherSum = dataReader.GetLongNullable("other_sum");
            deviceCounter.OtherFullColor = dataReader.GetLongNullable("other_full_color");
            deviceCounter.OtherTwoColor = dataReader.GetLongNullable("other_two_color");
            deviceCounter.OtherSingleColor = dataReader.GetLongNullable("other_single_color");
            deviceCounter.TotalSum = dataReader.GetLongNullable("total_sum");
            deviceCounter.TotalTwoColor = dataReader.GetLongNullable("total_two_color");
            deviceCounter.TotalLow = dataReader.GetLongNullable("total_low");
            deviceCounter.TotalMiddle = dataReader.GetLongNullable("total_middle");
            deviceCounter.TotalHigh = dataReader.GetLongNullable("total_high");
            deviceCounter.LargeTotal = dataReader.GetLongNullable("large_total");
            // Gateway columns use the suffix black_white, as in large_black_white and the
            // scanned_*_black_white columns, while the lower layers use black_and_white, so a
            // column name copied between layers would refer to a different column.
            deviceCounter.LargeBlackAndWhite = dataReader.GetLongNullable("large_black_white");
            deviceCounter.LargeSum = dataReader.GetLongNullable("large_sum");
            deviceCounter.LargeFullColor = dataReader.GetLongNullable("large_full_color");
            deviceCounter.LargeTwoColor = dataReader.GetLongNullable("large_two_color");
            deviceCounter.LargeSingleColor = dataReader.GetLongNullable("large_single_color");
            deviceCounter.DuplexLarge = dataReader.GetLongNullable("duplex_large");
            deviceCounter.DuplexDoubleClick = dataReader.GetLongNullable("duplex_double_click");
            deviceCounter.ScannedCopierBlackAndWhite = dataReader.GetLongNullable("scanned_copier_black_white");
            deviceCounter.ScannedCopierSum = dataReader.GetLongNullable("scanned_copier_sum");
            deviceCounter.ScannedFaxBlackAndWhite = dataReader.GetLongNullable("scanned_fax_black_white");
            deviceCounter.ScannedFaxSum = dataReader.GetLongNullable("scanned_fax_sum");
            deviceCounter.ScannedEmailTotal = dataReader.GetLongNullable("scanned_email_total");
            deviceCounter.ScannedEmailBlackAndWhite = dataReader.GetLongNullable("scanned_email_black_white");
            deviceCounter.ScannedEmailSum = dataReader.GetLongNullable("scanned_email_sum");
            deviceCounter.ScannedNetTotal = dataReader.GetLongNullable("scanned_net_total");
            deviceCounter.ScannedNetBlackAndWhite = dataReader.GetLongNullable("scanned_net_black_white");
            deviceCounter.ScannedNetSum = dataReader.GetLongNullable("scanned_net_sum");
            deviceCounter.ScannedTotalBlackAndWhite = dataReader.GetLongNullable("scanned_total_black_white");
            deviceCounter.ScannedTotalSum = dataReader.GetLongNullable("scanned_total_sum");
            deviceCounter.UsagePrintTotal = dataReader.GetLongNullable("usage_print_total");
            deviceCounter.UsagePrintBlackAndWhite = dataReader.GetLongNullable("usage_print_black_white");
            deviceCounter.UsagePrintSum = dataReader.GetLongNullable("usage_print_sum");
            deviceCounter.UsagePrintFullColor = dataReader.GetLongNullable("usage_print_full_color");
            deviceCounter.UsagePrintTwoColor = dataReader.GetLongNullable("usage_print_two_color");
            deviceCounter.UsagePrintSingleColor = dataReader.GetLongNullable("usage_print_single_color");
            deviceCounter.UsageScanTotal = dataReader.GetLongNullable("usage_scan_total");
            deviceCounter.UsageScanBlackAndWhite = dataReader.GetLongNullable("usage_scan_black_white");
            deviceCounter.UsageScanSum = dataReader.GetLongNullable("usage_scan_sum");
            deviceCounter.UsageProfessionalTotal = dataReader.GetLongNullable("usage_professional_total");
            deviceCounter.UsageProfessionalAccentTotal = dataReader.GetLongNullable("usage_professional_accent_total");
            deviceCounter.UsageOfficeTotal = dataReader.GetLongNullable("usage_office_total");
            deviceCounter.UsageOfficeAccentTotal = dataReader.GetLongNullable("usage_office_accent_total");
            deviceCounter.OtherDevelopTotal = dataReader.GetLongNullable("other_develop_total");
            deviceCounter.OtherDevelopBlackAndWhite = dataReader.GetLongNullable("other_develop_black_white");
            deviceCounter.OtherDevelopSum = dataReader.GetLongNullable("other_develop_sum");
            deviceCounter.OtherStapleTotal = dataReader.GetLongNullable("other_staple_total");
            deviceCounter.OtherDoubleClickTotal = dataReader.GetLongNullable("other_double_click_total");
            deviceCounter.OtherDoubleClickBlackAndWhite = dataReader.GetLongNullable("other_double_click_black_white");
            deviceCounter.OtherDoubleClickSum = dataReader.GetLongNullable("other_double_click_sum");
            deviceCounter.OtherDoubleClickFullColor = dataReader.GetLongNullable("other_double_click_full_color");
            deviceCounter.OtherDoubleClickTwoColor = dataReader.GetLongNullable("other_double_click_two_color");
            deviceCounter.OtherDoubleClickSingleColor = dataReader.GetLongNullable("other_double_click_single_color");
            deviceCounter.OtherFaxSendTotal = dataReader.GetLongNullable("other_fax_send_total");
            deviceCounter.OtherFaxReceiveTotal = dataReader.GetLongNullable("other_fax_receive_total");
            deviceCounter.OtherConfigurationTotal = dataReader.GetLongNullable("other_configuration_total");
            deviceCounter.OtherLinearFeetTotal = dataReader.GetLongNullable("other_linear_feet_total");
            // LifeCountTotal and ColorLifeCountTotal read the same columns that
            // GetDeviceLifeCounters reads.
            deviceCounter.LifeCountTotal = dataReader.GetLongNullable("life_count_total");
            deviceCounter.ColorLifeCountTotal = dataReader.GetLongNullable("color_life_count_total");
            deviceCounter.OtherBlackAndWhite = dataReader.GetLongNullable("other_black_white");
            return deviceCounter;
        }

        /// <summary>
        /// Get one device general counter from sql reader
        /// </summary>
        /// <typeparam name="T">device counter model</typeparam>
        /// <param name="dataReader">data reader</param>
        /// <returns>device counter</returns>
        private static T GetOneGeneralCounterFrom<T>(IDataReader dataReader)
            where T : DeviceCounters, new()
        {
            // The new() constraint lets one body create DeviceCounters, CounterModel or gateway
            // models; the concrete type is decided by the caller's type argument.
            var deviceCounter = new T();

            deviceCounter.TotalBlackWhiteResult = dataReader.GetLongNullable("total_black_white");
            deviceCounter.TotalCopierPagesResult = dataReader.GetLongNullable("total_copier");
            deviceCounter.FaxBlackAndWhite = dataReader.GetLongNullable("fax_black_and_white");
            deviceCounter.TotalPrintedPagesResult = dataReader.GetLongNullable("total_printed");
            // total_total is the same column GetLastTotalPageCount, GetDeviceLifeCounters and
            // GetTotalHistoryCounterFrom read.
            deviceCounter.TotalTotal = dataReader.GetLongNullable("total_total");
            deviceCounter.TotalScannedPagesResult = dataReader.GetLongNullable("total_scanned");
            deviceCounter.TotalFullColorResult = dataReader.GetLongNullable("total_full_color");
            deviceCounter.FullColorPrintedPagesLevel1 = dataReader.GetLongNullable("full_color_level1");
            deviceCounter.FullColorPrintedPagesLevel2 = dataReader.GetLongNullable("full_color_level2");
            deviceCounter.FullColorPrintedPagesLevel3 = dataReader.GetLongNullable("full_color_level3");
            deviceCounter.TotalSingleColorResult = dataReader.GetLongNullable("total_single_color");
            deviceCounter.CopierTotalScaned = dataReader.GetLongNullable("copier_total_scaned");
            deviceCounter.FaxTotalScaned = dataReader.GetLongNullable("fax_total_scaned");
            deviceCounter.OtherTotalScaned = dataReader.GetLongNullable("other_total_scaned");
            deviceCounter.CopierBlackAndWhite = dataReader.GetLongNullable("copier_black_and_white");
            deviceCounter.PrinterBlackAndWhite = dataReader.GetLongNullable("printer_black_and_white");
            // Stored times carry no kind, so they are tagged as UTC without shifting the clock
            // value.
            deviceCounter.Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc);

            return deviceCounter;
        }

        /// <summary>
        /// list of certificates from data reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>list of certificates</returns>
        internal static List<DeviceCertificate> GetCertificatesListFrom(IDataReader dataReader)
        {
            // One certificate per row in query order; with no rows the list is empty.
            var certificates = new List<DeviceCertificate>();

            while (dataReader.Read())
            {
                var certificate = GetOneCertificateFrom(dataReader);
                certificates.Add(certificate);
            }

            return certificates;
        }

        /// <summary>
        /// get one device certificate
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device certificate</returns>
        private static DeviceCertificate GetOneCertificateFrom(IDataReader dataReader)
        {
            // certificate_number uses GetString and so must be non-null, while thumbprint and
            // content go through the nullable reader; AssignedProtocols is decoded from the bit
            // mask in the same row.
            var deviceCertificate = new DeviceCertificate
            {
                CertificateNumber = dataReader.GetString(dataReader.GetOrdinal("certificate_number")),
                Thumbprint = dataReader.GetStringNullable("thumbprint"),
                Status = dataReader.GetEnum<CertificateStatusType>("status"),
                AssignedProtocols = GetAssignedProtocols(dataReader)
            };

            // A NULL subject is normalised to an empty string, while a NULL expiration date stays
            // null.
            deviceCertificate.Subject = !dataReader.IsDBNull(dataReader.GetOrdinal("subject"))
                ? dataReader.GetString(dataReader.GetOrdinal("subject"))
                : string.Empty;
            deviceCertificate.Expiration = dataReader.IsDBNull(dataReader.GetOrdinal("expiration_date")) ? null : new DateTime?(dataReader.GetDateTime(dataReader.GetOrdinal("expiration_date")));
            deviceCertificate.CertificateContent = dataReader.GetStringNullable("content");

            return deviceCertificate;
        }

        /// <summary>
        /// get assigned protocols
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>AssignmentProtocolType</returns>
        private static List<AssignmentProtocolType> GetAssignedProtocols(IDataReader dataReader)
        {
            // Null is returned only for a null reader. A row whose assigned_protocols reads as
            // null gives an empty list, so certificates built by GetOneCertificateFrom carry a
            // list there.
            List<AssignmentProtocolType> assignmentProtocol = null;
            if (dataReader != null)
            {
                assignmentProtocol = new List<AssignmentProtocolType>();
                var assigned = dataReader.GetIntNullable("assigned_protocols");
                if (!assigned.HasValue)
                {
                    return assignmentProtocol;
                }

                // Every enum member whose bits are all set in the stored mask is added. A
                // zero-valued member would always match, because x & 0 == 0.
                foreach (int flagValue in Enum.GetValues(typeof(AssignmentProtocolType)))
                {
                    // Example with hypothetical members valued 1, 2 and 4: a stored mask of 5 adds
                    // the members for 1 and 4, and a member valued 3 would be added only when both
                    // of its bits are set. The int loop variable unboxes each value, which needs
                    // the enum's underlying type to be int.
                    if ((assigned.Value & flagValue) == flagValue)
                    {
                        assignmentProtocol.Add((AssignmentProtocolType)flagValue);
                    }
                }
            }

            return assignmentProtocol;
        }

        /// <summary>
        /// create Device properties from data reader
        /// </summary>
        /// <param name="dataReader"> data reader</param>
        /// <returns>device properties</returns>
        private static DeviceProperties OneDeviceFrom(IDataReader dataReader)
        {
            // Builds the full device from one row by calling the section builders in turn; they
            // only read the current row, so their order does not matter. registered_to_dordalix is
            // read with GetBoolean and must be non-null, and ConnectionParams is null when both
            // SNMP flags are NULL.
            var deviceProperties = new DeviceProperties
            {
                BaseInfo = GetDeviceBaseInfoFrom(dataReader),
                ConnectionParams = GetDeviceConnectionParamsFrom(dataReader),
                Firmware = GetDeviceFirmwareFrom(dataReader),
                Capability = GetDeviceCapabilityFrom(dataReader),
                Memory = GetDeviceMemoryFrom(dataReader),
                IsRegistered = dataReader.GetBoolean(dataReader.GetOrdinal("registered_to_dordalix")),
                WirelessProperties = GetDeviceWirelessPropertiesFrom(dataReader)
            };

            return deviceProperties;
        }

        /// <summary>
        /// Returns units from data reader
        /// </summary>
        /// <param name="unitsDataReader">data reader</param>
        /// <returns>device options unit list</returns>
        internal static List<DeviceOptionUnit> GetDeviceUnits(IDataReader unitsDataReader)
        {
            // One DeviceOptionUnit per row; unit_category and unit_name are read with GetString
            // and must be non-null.
            var device = new List<DeviceOptionUnit>();

            while (unitsDataReader.Read())
            {
                var unit = GetSingleUnit(unitsDataReader);

                device.Add(unit);
            }

            return device;
        }

        /// <summary>
        /// Returns hypas applications from data reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>hypas application list</returns>
        internal static List<HyPASApplication> GetHyPASApplications(IDataReader dataReader)
        {
            // Each row becomes one HyPASApplication through GetSingleHyPAS, in query order.
            var apps = new List<HyPASApplication>();

            while (dataReader.Read())
            {
                var app = GetSingleHyPAS(dataReader);

                apps.Add(app);
            }

            return apps;
        }

        /// <summary>
        /// get medias
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>medias for device ids</returns>
        internal static Dictionary<string, List<DeviceMediaInput>> GetDeviceMediaInputs(IDataReader dataReader)
        {
            // Groups media inputs by device_id; each device's list keeps the query's row order,
            // and a device with no media rows has no key at all rather than an empty list.
            var medias = new Dictionary<string, List<DeviceMediaInput>>();

            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var media = CreateDeviceMediaInput(dataReader);

                // The first row for a device creates its list with that media; later rows for the
                // same id append to it.
                if (medias.ContainsKey(deviceId))
                {
                    medias[deviceId].Add(media);
                }
                else
                {
                    var mediaInputs = new List<DeviceMediaInput>
                    {
                        media
                    };
                    medias.Add(deviceId, mediaInputs);
                }
            }

            return medias;
        }

        internal static Dictionary<string, string> DeviceIdsSerialNumbers(
            IDataReader dataReader)
        {
            // Maps device_id to serial_number; both must be non-null strings in every row.
            var ids = new Dictionary<string, string>();

            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                var serialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                // Duplicate device ids throw in Add. The mirror method below throws on duplicate
                // serial numbers.
                ids.Add(deviceId, serialNumber);
            }

            return ids;
        }

        internal static Dictionary<string, string> SerialNumbersDeviceIds(
            IDataReader dataReader)
        {
            // Mirror of DeviceIdsSerialNumbers keyed by serial number: two rows sharing a serial
            // number make Add throw, while repeated device ids are accepted.
            var ids = new Dictionary<string, string>();

            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                var serialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                ids.Add(serialNumber, deviceId);
            }

            return ids;
        }

        /// <summary>
        /// get medias
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>medias</returns>
        internal static List<DeviceMediaInput> GetMediaInputs(IDataReader dataReader)
        {
            // Flat list of all media rows without the per-device grouping done by
            // GetDeviceMediaInputs; device_id is not read.
            var medias = new List<DeviceMediaInput>();

            while (dataReader.Read())
            {
                var media = CreateDeviceMediaInput(dataReader);

                medias.Add(media);
            }

            return medias;
        }

        /// <summary>
        /// get tags
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>tags</returns>
        internal static List<string> GetTags(IDataReader dataReader)
        {
            var tags = new List<string>();
            while (dataReader.Read())
            {
                // Each row overwrites the list, so only the last row's JSON tag array is returned.
                // With no rows the result is an empty list.
                tags = JsonHelpers.CreateFromJsonString<List<string>>(dataReader.GetString(dataReader.GetOrdinal("tag")));
            }

            return tags;
        }

        internal static List<string> GetPanelMessages(IDataReader dataReader)
        {
            // Panel messages in query order; panel_message is read with GetString and must be
            // non-null.
            var panels = new List<string>();

            while (dataReader.Read())
            {
                var panelMessage = dataReader.GetString(dataReader.GetOrdinal("panel_message"));
                panels.Add(panelMessage);
            }

            return panels;
        }

        /// <summary>
        /// get device capability
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device capabilities</returns>
        internal static DeviceCapability GetDeviceCapability(IDataReader dataReader)
        {
            // With no row the caller gets a new DeviceCapability with its own defaults, whereas a
            // row whose is_location_writable or is_asset_number_writable reads as null gives true
            // for those flags through GetDeviceCapabilityFrom.
            var capability = new DeviceCapability();
            if (dataReader.Read())
            {
                capability = GetDeviceCapabilityFrom(dataReader);
            }

            return capability;
        }

        /// <summary>
        /// get device option unit
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device option info</returns>
        private static DeviceOptionUnit GetSingleUnit(IDataReader dataReader)
        {
            return new DeviceOptionUnit
            {
                Category = dataReader.GetString(dataReader.GetOrdinal("unit_category")),
                Name = dataReader.GetString(dataReader.GetOrdinal("unit_name"))
            };
        }

        /// <summary>
        /// get hypas application
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>hypas application</returns>
        private static HyPASApplication GetSingleHyPAS(IDataReader dataReader)
        {
            // Maps one application row; device_id, application_id, name, category and version use
            // GetString and must be non-null.
            var app = new HyPASApplication();
            app.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            app.Id = dataReader.GetString(dataReader.GetOrdinal("application_id"));
            // Category starts as an empty list, so an empty category string leaves an empty list
            // rather than null.
            app.Category = new List<HyPASCategory>();
            app.Name = dataReader.GetString(dataReader.GetOrdinal("name"));
            app.Status = dataReader.GetEnum<HyPASStatus>("status");
            var categories = dataReader.GetString(dataReader.GetOrdinal("category"));
            if (!string.IsNullOrEmpty(categories))
            {
                // Example: "A,,B" splits into "A" and "B" because empty entries are removed. Any
                // entry that Enum.TryParse cannot match is skipped, so unknown categories never
                // fail the mapping, and this TryParse overload matches names case-sensitively.
                foreach (var category in categories.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (Enum.TryParse(category, out HyPASCategory tempCategory))
                    {
                        app.Category.Add(tempCategory);
                    }
                }
            }

            // License, program type and application state are enum-mapped through GetEnum;
            // license_date and the trial expiration go through the nullable date reader.
            app.LicenseType = dataReader.GetEnum<HyPASLicenseType>("license");
            app.LicenseDate = dataReader.GetDateTimeNullable("license_date");
            app.Type = dataReader.GetEnum<HyPASProgramType>("type");
            app.Version = dataReader.GetString(dataReader.GetOrdinal("version"));
            // remaining_trial_counts is a required int column, unlike the nullable
            // remaining_counts of optional functions.
            app.RemainingTrialCounts = dataReader.GetInt32(dataReader.GetOrdinal("remaining_trial_counts"));
            app.TrialExpirationDate = dataReader.GetDateTimeNullable("expiration_date_of_trial");
            app.StateType = dataReader.GetEnum<HyPASStateType>("application_state");
            return app;
        }

        /// <summary>
        /// get device capability
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device capabilioty</returns>
        private static DeviceCapability GetDeviceCapabilityFrom(IDataReader dataReader)
        {
            // Capability flags are nullable so an unknown value stays distinct from false, except
            // the two writable flags at the end, which become true when their column reads as
            // null.
            var capability = new DeviceCapability
            {
                IsColor = dataReader.GetBooleanNullable("color_mono"),
                IsSupportAddressBook = dataReader.GetBooleanNullable("support_address_book"),
                IsSupportDocumentBox = dataReader.GetBooleanNullable("support_document_box"),
                IsSupportDuplex = dataReader.GetBooleanNullable("support_duplexer"),
                IsSupportFax = dataReader.GetBooleanNullable("support_fax"),
                IsSupportHddSsd = dataReader.GetBooleanNullable("support_hdd_ssd"),
                IsSupportJobLog = dataReader.GetBooleanNullable("support_job_log"),
                IsSupportPunch = dataReader.GetBooleanNullable("support_punch"),
                IsSupportScanner = dataReader.GetBooleanNullable("support_scanner"),
                IsSupportStaple = dataReader.GetBooleanNullable("support_staple"),
                IsSupportUserList = dataReader.GetBooleanNullable("support_user_list"),
                IsOptionalHddInstalled = dataReader.GetBooleanNullable("is_optional_hdd_installed"),
                IsSslSupported = dataReader.GetBooleanNullable("is_ssl_supported"),
                IsSslEnabled = dataReader.GetBooleanNullable("is_ssl_enabled"),
                IsLocationWritable = dataReader.GetBooleanNullable("is_location_writable") ?? true,
                IsAssetNumberWritable = dataReader.GetBooleanNullable("is_asset_number_writable") ?? true,
            };

            return capability;
        }

        /// <summary>
        /// get device memory
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device mempory</returns>
        private static DeviceMemory GetDeviceMemoryFrom(IDataReader dataReader)
        {
            // All memory sizes go through the nullable int reader and ram_disk is a nullable flag;
            // the values keep whatever units the stored columns hold.
            var memory = new DeviceMemory
            {
                HddssdFreeSpace = dataReader.GetIntNullable("hdd_ssd_free_space"),
                HddssdCapacity = dataReader.GetIntNullable("hdd_ssd_capacity"),
                MemoryCardFreeSpace = dataReader.GetIntNullable("memory_card_free_space"),
                MemoryCardCapacity = dataReader.GetIntNullable("memory_card_capacity"),
                OperationRomCapacity = dataReader.GetIntNullable("option_rom_capacity"),
                RamDisk = dataReader.GetBooleanNullable("ram_disk"),
                RamDiskCapacity = dataReader.GetIntNullable("ram_disk_capacity"),
                TotalMemory = dataReader.GetIntNullable("total_memory"),
                SdCardCapacity = dataReader.GetIntNullable("sd_card_capacity"),
                SdCardFreeSpace = dataReader.GetIntNullable("sd_card_free_space")
            };

            return memory;
        }

        /// <summary>
        /// get device firmware
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device firmware</returns>
        private static DeviceFirmware GetDeviceFirmwareFrom(IDataReader dataReader)
        {
            // Maps every firmware column of the row to a string; SystemFirmware and
            // ControllerFirmwarePackage both read system_firmware, so they always hold the same
            // value.
            var deviceFirmware = new DeviceFirmware
            {
                BrowserFirmware = dataReader.GetStringNullable("browser_firmware"),
                EngineFirmware = dataReader.GetStringNullable("engine_firmware"),
                EnhancementPackage = dataReader.GetStringNullable("enhancement_package"),
                FaxFirmwarePort1 = dataReader.GetStringNullable("fax_firmware_port1"),
                FaxFirmwarePort2 = dataReader.GetStringNullable("fax_firmware_port2"),
                HyPasFirmware = dataReader.GetStringNullable("hypas_emd_firmware"),
                NicFirmware = dataReader.GetStringNullable("nic_firmware"),
                PanelFirmware = dataReader.GetStringNullable("panel_firmware"),
                ScannerFirmware = dataReader.GetStringNullable("scanner_firmware"),
                SystemFirmware = dataReader.GetStringNullable("system_firmware"),
                ColorFirmware1 = dataReader.GetStringNullable("color1_firmware"),
                ColorFirmware2 = dataReader.GetStringNullable("color2_firmware"),
                FaxSystemFirmware = dataReader.GetStringNullable("fax_system_firmware"),
                MotorFirmware = dataReader.GetStringNullable("motor_firmware"),
                HighVoltFirmware = dataReader.GetStringNullable("highvolt_firmware"),
                Mailbox3000Firmware = dataReader.GetStringNullable("mailbox3000_firmware"),
                Finisher1000Firmware = dataReader.GetStringNullable("finisher1000_firmware"),
                Finisher3000MainframeFirmware = dataReader.GetStringNullable("finisher3000_mainframe_firmware"),
                Feeder3000Firmware = dataReader.GetStringNullable("feeder3000_firmware"),
                SleepFirmware = dataReader.GetStringNullable("sleep_firmware"),
                PanelOptionalLanguageFirmware = dataReader.GetStringNullable("panel_optional_language_fw"),
                OptionalLanguagesFirmware = dataReader.GetStringNullable("optional_languages_firmware"),
                PanelDictionaryFirmware = dataReader.GetStringNullable("panel_dictionary_firmware"),
                Feeder500Firmware = dataReader.GetStringNullable("feeder500_firmware"),
                Finisher3000MiddleFirmware = dataReader.GetStringNullable("finisher3000_middle_firmware"),
                ColorTable1ForCopyFirmware = dataReader.GetStringNullable("color_table1_for_copy_firmware"),
                ColorTable2ForCopyFirmware = dataReader.GetStringNullable("color_table2_for_copy_firmware"),
                SolutionFirmware = dataReader.GetStringNullable("solution_firmware"),
                DocumentProcessorFirmware = dataReader.GetStringNullable("document_processor_firmware"),
                DuplexDocumentProcessor = dataReader.GetStringNullable("duplex_document_processor"),
                Feeder500ExFirmware = dataReader.GetStringNullable("feeder500_ex_firmware"),
                SubPanelFirmware = dataReader.GetStringNullable("subpanel_firmware"),
                OCRFirmware = dataReader.GetStringNullable("ocr_firmware"),
                ECMFirmware = dataReader.GetStringNullable("ecm_firmware"),
                Finisher300InnerFirmware = dataReader.GetStringNullable("finisher300_inner_firmware"),
                ControllerFirmwarePackage = dataReader.GetStringNullable("system_firmware"),
                FeederCommonFirmware = dataReader.GetStringNullable("feeder_common_firmware"),
                Finisher10003000MainFirmware = dataReader.GetStringNullable("finisher10003000_main_firmware"),
                OptionalCassette2Firmware = dataReader.GetStringNullable("optional_cassette2_firmware"),
                OptionalCassette3Firmware = dataReader.GetStringNullable("optional_cassette3_firmware"),
                OptionalCassette4Firmware = dataReader.GetStringNullable("optional_cassette4_firmware"),
                ProductLinePlatform = dataReader.GetStringNullable("product_line_platform"),
                ExtensionServicePlatform = dataReader.GetStringNullable("extension_service_platform"),
                CommonBasicApp = dataReader.GetStringNullable("common_basic_app"),
                SystemSettingApp = dataReader.GetStringNullable("system_setting_app"),
                MaintenaceApp = dataReader.GetStringNullable("maintenance_app"),
                CopyApp = dataReader.GetStringNullable("copy_app"),
                PrintApp = dataReader.GetStringNullable("print_app"),
                SendApp = dataReader.GetStringNullable("send_app"),
                BoxApp = dataReader.GetStringNullable("box_app"),
                FaxApp = dataReader.GetStringNullable("fax_app"),
                WebPageApp = dataReader.GetStringNullable("web_page_app"),
                AUTHApp = dataReader.GetStringNullable("auth_app"),
                PanelControlSystemApp = dataReader.GetStringNullable("panel_control_system_app"),
                ServiceCooperationApp = dataReader.GetStringNullable("service_cooperation_app"),
                PackageVersionInfo = dataReader.GetStringNullable("package_version_info"),
                FirmwareFromTable = dataReader.GetStringNullable("firmware_fromtable"),
                FirmwareDetailsFromTable = dataReader.GetStringNullable("firmware_details_fromtable")
            };
            return deviceFirmware;
        }

        /// <summary>
        /// create device base info from data reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device base info</returns>
        private static DeviceBaseInfo GetDeviceBaseInfoFrom(IDataReader dataReader)
        {
            // DiscoveredOn goes through ToLocalTime, which treats an Unspecified value as UTC: a
            // stored 12:00 on a host at UTC+2 becomes 14:00. ConnectedOn is returned as stored.
            // device_id, discovered_on and connected_on are required, and the nested Toners come
            // from the same row.
            var deviceBaseInfo = new DeviceBaseInfo
            {
                AssetNumber = dataReader.GetStringNullable("asset_number"),
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                BrandName = dataReader.GetStringNullable("brand_name"),
                Description = dataReader.GetStringNullable("description"),
                DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                DiscoveredOn = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on")).ToLocalTime(),
                ConnectedOn = dataReader.GetDateTime(dataReader.GetOrdinal("connected_on")),
                HostName = dataReader.GetStringNullable("host_name"),
                IpAddress = dataReader.GetStringNullable("ip_address"),
                DefaultGateway = dataReader.GetStringNullable("default_gateway"),
                MacAddress = dataReader.GetStringNullable("mac_address"),
                Mask = dataReader.GetStringNullable("subnet_mask"),
                ModelName = dataReader.GetStringNullable("model_name"),
                OemBrandName = dataReader.GetStringNullable("oem_brand_name"),
                SerialNumber = dataReader.GetStringNullable("serial_number"),
                SysLocation = dataReader.GetStringNullable("sys_location"),
                Status = dataReader.GetEnum<DeviceStatus>("status"),
                PrintSpeed = dataReader.GetIntNullable("print_speed"),
                EquipmentId = dataReader.GetStringNullable("equipment_id"),
                ImportStatus = dataReader.GetEnum<Status>("import_status"),
                Toners = GetTonersInfoFrom(dataReader)
            };

            return deviceBaseInfo;
        }

        /// <summary>
        /// get device base info
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>base info</returns>
        private static DeviceFilterInfo GetDeviceBaseInfoMinFrom(IDataReader dataReader)
        {
            // Builds a DeviceFilterInfo from the same columns as OneFilterInfoFrom except
            // is_local_device_agent, so IsConnectedViaLocalDeviceAgent keeps its default here.
            var deviceBaseInfo = new DeviceFilterInfo
            {
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                BrandName = dataReader.GetStringNullable("brand_name"),
                ModelName = dataReader.GetStringNullable("model_name"),
                Status = dataReader.GetEnum<DeviceStatus>("status"),
                DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                IsDeleted = dataReader.GetBoolean(dataReader.GetOrdinal("is_deleted"))
            };

            return deviceBaseInfo;
        }

        internal static List<DeviceCounters> GetTotalHistoryCountersFrom(IDataReader dataReader)
        {
            // One lightweight counter per row in query order; only total_total, copier_full_color
            // and added_time are read.
            var counters = new List<DeviceCounters>();
            while (dataReader.Read())
            {
                var counter = GetTotalHistoryCounterFrom(dataReader);
                counters.Add(counter);
            }

            return counters;
        }

        /// <summary>
        /// get device counters
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>device counters</returns>
        private static DeviceCounters GetTotalHistoryCounterFrom(IDataReader dataReader)
        {
            // Added is tagged UTC as in GetOneGeneralCounterFrom, so history points and full
            // counter readings share one time kind.
            var counters = new DeviceCounters()
            {
                TotalTotal = dataReader.GetLongNullable("total_total"),
                CopierFullColor = dataReader.GetLongNullable("copier_full_color"),
                Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc)
            };
            return counters;
        }

        /// <summary>
        /// Gets a toners from the reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>toners</returns>
        private static Toners GetTonersInfoFrom(IDataReader dataReader)
        {
            // Fills container names and exchange-day predictions but not the toner levels, which
            // GetOneToners and ConvertDeviceConsumables read from the toner_level columns.
            var toners = new Toners
            {
                BlackTonerName = dataReader.GetStringNullable("toner_container_name_black"),
                CyanTonerName = dataReader.GetStringNullable("toner_container_name_cyan"),
                YellowTonerName = dataReader.GetStringNullable("toner_container_name_yellow"),
                MagentaTonerName = dataReader.GetStringNullable("toner_container_name_magenta"),
                WasteTonerName = dataReader.GetStringNullable("toner_container_name_waste"),
                BlackExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_black"),
                CyanExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_cyan"),
                YellowExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_yellow"),
                MagentaExchangePredictedDay = GetTonerPredictionDays(dataReader, "toner_exch_perd_magenta"),
            };

            return toners;
        }

        /// <summary>
        ///     Get WiFi data from DataBase as enity
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>wireless properties</returns>
        private static DeviceWirelessProperties GetDeviceWirelessPropertiesFrom(IDataReader dataReader)
        {
            // wifi_supported and connection_status must be non-null. signal_strength is cast
            // directly to the enum, so an integer with no matching member is kept as that number
            // instead of being replaced by a default as the other code readers here do.
            DeviceWirelessProperties deviceWirelessProperties = new DeviceWirelessProperties
            {
                WiFiSupported = dataReader.GetBoolean(dataReader.GetOrdinal("wifi_supported")),
                ConnectionStatus = dataReader.GetBoolean(dataReader.GetOrdinal("connection_status")),
                NetworkName = dataReader.GetStringNullable("network_name"),
                SignalStrength = (WiFiConnectionStrengthEnum)dataReader.GetInt32(dataReader.GetOrdinal("signal_strength"))
            };

            return deviceWirelessProperties;
        }

        private static int? GetTonerPredictionDays(IDataReader dataReader, string columnName)
        {
            // The date is later compared with DateTime.UtcNow, so the stored value is taken as
            // UTC; a column that reads as null gives null instead of a day count.
            var dateOfLow = dataReader.GetDateTimeNullable(columnName);
            if (dateOfLow == null)
            {
                return null;
            }

            // Whole days until the stored date, truncated toward zero and floored at 0, so a past
            // date gives 0, not a negative count. Example: a date 3.9 days ahead gives 3, and a
            // date 2 days ago gives 0.
            return Math.Max(0, (int)(dateOfLow.Value - DateTime.UtcNow).TotalDays);
        }

        /// <summary>
        /// get encryption type
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>PrivProtocol</returns>
        private static PrivProtocol GetEncrType(IDataReader dataReader)
        {
            // An unknown stored code falls back to AES rather than failing on an invalid enum
            // cast. The other code readers below follow the same pattern with their own defaults.
            var code = dataReader.GetInt32(dataReader.GetOrdinal("v3_encription_type"));
            if (!Enum.IsDefined(typeof(PrivProtocol), code))
            {
                return PrivProtocol.AES;
            }
            else
            {
                return (PrivProtocol)code;
            }
        }

        /// <summary>
        /// get authentication method
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>AuthProtocol</returns>
        private static AuthProtocol GetAuth(IDataReader dataReader)
        {
            var code = dataReader.GetInt32(dataReader.GetOrdinal("v3_authentication_method"));
            if (!Enum.IsDefined(typeof(AuthProtocol), code))
            {
                return AuthProtocol.SHA;
            }
            else
            {
                return (AuthProtocol)code;
            }
        }

        /// <summary>
        /// get optional function license type
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>license type</returns>
        private static LicenseType GetOptionalFunctionLicenseType(IDataReader dataReader)
        {
            var code = dataReader.GetInt32(dataReader.GetOrdinal("license_type"));
            if (!Enum.IsDefined(typeof(LicenseType), code))
            {
                return LicenseType.Perpetual;
            }
            else
            {
                return (LicenseType)code;
            }
        }

        /// <summary>
        /// get device statues
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>statuses</returns>
        private static StatusType GetOptionalFunctionStatus(IDataReader dataReader)
        {
            // Here status is an optional function's int code mapped to StatusType with a fallback
            // of Valid; elsewhere in this file a column of the same name is mapped to DeviceStatus
            // through GetEnum.
            var code = dataReader.GetInt32(dataReader.GetOrdinal("status"));
            if (!Enum.IsDefined(typeof(StatusType), code))
            {
                return StatusType.Valid;
            }
            else
            {
                return (StatusType)code;
            }
        }

        /// <summary>
        /// get optional function type
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>optional function type</returns>
        private static OptionalFunctionType GetOptionalFunctionType(IDataReader dataReader)
        {
            var code = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            if (!Enum.IsDefined(typeof(OptionalFunctionType), code))
            {
                return OptionalFunctionType.HyPasEnterprise2;
            }
            else
            {
                return (OptionalFunctionType)code;
            }
        }

        /// <summary>
        /// Builds one DeviceRow per device for a page view: device_id identifies the row, and each
        /// requested column is read, converted for display by ConvertForUI and stored as text under
        /// its ColumnsTypes key. Every name in dbColumnnames must be in the result, since
        /// GetOrdinal throws for an absent one.
        /// </summary>
        internal static DevicePage GetDevicesForViewPage(IDataReader dataReader,
            IEnumerable<string> dbColumnnames)
        {
            var devices = new List<DeviceRow>();
            while (dataReader.Read())
            {
                var deviceRow = new DeviceRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var properties = new Dictionary<ColumnsTypes, PropertyValue>();
                // dbColumnnames is enumerated once per row, so passing a deferred query re-runs it
                // for every device.
                foreach (var dbColumn in dbColumnnames)
                {
                    var value = dataReader.GetValue(dataReader.GetOrdinal(dbColumn));
                    value = ConvertForUI(dbColumn, value);

                    // A column missing from the map yields default(ColumnsTypes). Two such columns
                    // in one row would add the same key twice and make properties.Add throw.
                    ColumnsTypes typeProtery = ColumnIdToDbNameConverter.Map.FirstOrDefault(x => x.Value == dbColumn).Key;
                    // Id mirrors the enum key as an int, and Value is the converted value as text;
                    // a null after conversion, such as a toner level of -1, is stored as an empty
                    // string. Example: toner_level_black of -2 becomes 5 and is stored as "5".
                    properties.Add(typeProtery, new PropertyValue
                    {
                        Id = (int)typeProtery,
                        Value = value?.ToString() ?? string.Empty
                    });
                }

                deviceRow.Properties = properties;
                devices.Add(deviceRow);
            }

            // Only Rows is set on the returned page.
            var viewDevice = new DevicePage()
            {
                Rows = devices
            };
            return viewDevice;
        }

        private static object ConvertForUI(string dbColumn, object dbValue)
        {
            // Chooses a display conversion by the database column name; names not listed fall
            // through to the default and are returned unchanged.
            switch (dbColumn)
            {
                // These case labels are the const names from the Constants region, so toner level
                // columns are matched by the same literals the readers use.
                case TonerLevelBlack:
                case TonerLevelCyan:
                case TonerLevelYellow:
                case TonerLevelMagenta:
                case TonerLevelWaste:
                    // The "as int?" cast yields null for DBNull and for any value that is not a
                    // boxed Int32, so such columns display as empty.
                    return ConvertTonerLevelForUI(dbValue as int?);

                // Convert.ToBoolean turns numeric 1 or 0 and bit values into a bool; a DBNull
                // value throws InvalidCastException.
                case "registered_to_dordalix":
                    return Convert.ToBoolean(dbValue);

                case "toner_prediction":
                case TonerBlackExchPeriod:
                case TonerCyanExchPeriod:
                case TonerYellowExchPeriod:
                case TonerMagentaExchPeriod:
                    if (!DateTime.TryParse(dbValue.ToString(), out var dbDateTime))
                    {
                        return null;
                    }

                    // The prediction column is parsed from its string form, so a NULL or
                    // unparsable value becomes null rather than a day count. A parsed date is then
                    // turned into whole days from now, floored at 0, matching
                    // GetTonerPredictionDays.
                    var predictionDay = dbDateTime - DateTime.UtcNow;

                    // Example: a date 10.5 days ahead gives 10, and yesterday gives 0.
                    return Math.Max(0, (int)(predictionDay).TotalDays);

                case "support_address_book":
                case "color_mono":
                case "support_document_box":
                case "support_duplexer":
                case "support_fax":
                case "support_hdd_ssd":
                case "support_job_log":
                case "support_punch":
                case "support_scanner":
                case "support_staple":
                case "support_user_list":
                case "is_local_device_agent":
                    // Flag columns stored as 1 or 0 are shown as "True" or "False". Any other
                    // value, including DBNull, is returned unchanged and later rendered through
                    // ToString.
                    if (dbValue.ToString() == "1")
                    {
                        return bool.TrueString;
                    }

                    if (dbValue.ToString() == "0")
                    {
                        return bool.FalseString;
                    }

                    return dbValue;

                case "discovered_on":
                    // The boxed DateTime is turned into text and parsed back using the current
                    // culture; if parsing fails, the original value is returned for later ToString
                    // rendering.
                    if (!DateTime.TryParse(dbValue.ToString(), out var dbDiscoveredOn))
                    {
                        return dbValue;
                    }

                    // The "u" format gives a sortable universal pattern such as "2020-01-31
                    // 14:05:00Z". It does not convert the time zone, so the value keeps whatever
                    // zone it was stored in.
                    return dbDiscoveredOn.ToString("u");
                default:
                    return dbValue;
            }
        }

        /// <summary>
        /// Maps stored sentinel toner levels for display: -1 and -3 show as empty, -2 shows as 5,
        /// and every other value, including null, passes through unchanged.
        /// </summary>
        private static int? ConvertTonerLevelForUI(int? value)
        {
            switch (value)
            {
                case -1:
                    return null;
                case -3:
                    return null;
                case -2:
                    return 5;
                default:
                    return value;
            }
        }

        internal static int GetTotalDeviceCount(IDataReader dataReader)
        {
            var count = 0;
            while (dataReader.Read())
            {
                // Returns the count from the last row, or 0 when there are no rows.
                count = dataReader.GetInt32(dataReader.GetOrdinal("device_count"));
            }

            return count;
        }

        /// <summary>
        /// Same per-row conversion as GetDevicesForViewPage, returning the rows directly instead of
        /// wrapping them in a DevicePage.
        /// </summary>
        internal static IEnumerable<DeviceRow> GetAllDevicesForViewPage(IDataReader dataReader,
            IEnumerable<string> dbColumnnames)
        {
            var devices = new List<DeviceRow>();
            while (dataReader.Read())
            {
                var deviceRow = new DeviceRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var properties = new Dictionary<ColumnsTypes, PropertyValue>();
                foreach (var dbColumn in dbColumnnames)
                {
                    var value = dataReader.GetValue(dataReader.GetOrdinal(dbColumn));
                    value = ConvertForUI(dbColumn, value);

                    // The same default-key rule applies: unmapped columns share
                    // default(ColumnsTypes), so a second one in a row makes Add throw.
                    ColumnsTypes typeProtery = ColumnIdToDbNameConverter.Map.FirstOrDefault(x => x.Value == dbColumn).Key;
                    properties.Add(typeProtery, new PropertyValue
                    {
                        Id = (int)typeProtery,
                        Value = value?.ToString() ?? string.Empty
                    });
                }

                deviceRow.Properties = properties;
                devices.Add(deviceRow);
            }

            return devices;
        }

        internal static List<string> GetDeviceIds(IDataReader dataReader)
        {
            // Same result as DeviceIdsFrom: every device_id in query order, duplicates included.
            var devices = new List<string>();
            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                devices.Add(deviceId);
            }

            return devices;
        }

        internal static IEnumerable<DateTime> GetDeviceDiscoveredOnTime(IDataReader dataReader)
        {
            var devices = new List<DateTime>();
            while (dataReader.Read())
            {
                var discoveredOnUtc = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on"));
                // Converted to local time the same way GetDeviceBaseInfoFrom converts
                // DiscoveredOn, so an Unspecified stored value is treated as UTC.
                devices.Add(discoveredOnUtc.ToLocalTime());
            }

            return devices;
        }

        internal static bool IsViewCustom(IDataReader dataReader, int viewId)
        {
            // Scans rows until one has the requested view_id and returns at once, leaving later
            // rows unread; no match or no rows gives false.
            while (dataReader.Read())
            {
                if (dataReader.GetInt32(dataReader.GetOrdinal("view_id")) == viewId)
                {
                    return true;
                }
            }

            return false;
        }

        internal static List<Toners> GetTonersHistory(IDataReader dataReader)
        {
            // One Toners snapshot per row through GetOneToners, in query order.
            var toners = new List<Toners>();

            while (dataReader.Read())
            {
                var toner = GetOneToners(dataReader);

                toners.Add(toner);
            }
            return toners;
        }

        /// <summary>
        /// get authentication type
        /// </summary>
        /// <param name="dataReader">data reader</param>
        internal static AuthenticateModeValues GetAuthType(IDataReader dataReader)
        {
            // An unknown login_type code maps to None.
            var code = dataReader.GetInt32(dataReader.GetOrdinal("login_type"));
            if (!Enum.IsDefined(typeof(AuthenticateModeValues), code))
            {
                return AuthenticateModeValues.None;
            }
            else
            {
                return (AuthenticateModeValues)code;
            }
        }

        /// <summary>
        /// Gets the toners
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>toners</returns>
        internal static Toners GetToners(IDataReader dataReader)
        {
            // Maps every row and keeps the first, so the query's ordering picks the snapshot; no
            // rows gives null.
            return GetTonersHistory(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// get one toner
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Toners</returns>
        internal static Toners GetOneToners(IDataReader dataReader)
        {
            // Only levels and Added are set; container names and exchange predictions are left to
            // GetTonersInfoFrom.
            return new Toners
            {
                Black = dataReader.GetIntNullable("toner_level_black"),
                Magenta = dataReader.GetIntNullable("toner_level_magenta"),
                Cyan = dataReader.GetIntNullable("toner_level_cyan"),
                Yellow = dataReader.GetIntNullable("toner_level_yellow"),
                Waste = dataReader.GetIntNullable("toner_level_waste"),
                Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc)
            };
        }

        /// <summary>
        /// Like the view-page readers, but keys come from PropertyToDbColumnConverter.Map and
        /// values are stored as plain strings.
        /// </summary>
        internal static IEnumerable<PropertyRow> GetProperties(IDataReader dataReader, IEnumerable<string> dbColumnnames)
        {
            var devices = new List<PropertyRow>();
            while (dataReader.Read())
            {
                var deviceRow = new PropertyRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var properties = new Dictionary<DevicePropertiesEnum, string>();
                foreach (var dbColumn in dbColumnnames)
                {
                    var value = dataReader.GetValue(dataReader.GetOrdinal(dbColumn));
                    value = ConvertForUI(dbColumn, value);
                    // As in the view page, columns absent from PropertyToDbColumnConverter.Map
                    // share the default key, so a second unmapped column makes Add throw.
                    properties.Add(PropertyToDbColumnConverter.Map.FirstOrDefault(x => x.Value == dbColumn).Key, value?.ToString() ?? string.Empty);
                }

                deviceRow.Properties = properties;
                devices.Add(deviceRow);
            }

            return devices;
        }

        internal static IEnumerable<DevicePropertyRow> ConvertDeviceRowWithSpecificColumns(IDataReader dataReader,
            IEnumerable<string> dbColumnnames)
        {
            var devices = new List<DevicePropertyRow>();
            while (dataReader.Read())
            {
                var deviceRow = new DevicePropertyRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                // Same conversion as GetDevicesForViewPage, but values are stored as plain strings
                // rather than PropertyValue objects.
                var properties = new Dictionary<ColumnsTypes, string>();
                foreach (var dbColumn in dbColumnnames)
                {
                    var value = dataReader.GetValue(dataReader.GetOrdinal(dbColumn));
                    value = ConvertForUI(dbColumn, value);

                    // Columns absent from ColumnIdToDbNameConverter.Map share the default key, so
                    // a second unmapped column makes Add throw.
                    properties.Add(ColumnIdToDbNameConverter.Map.FirstOrDefault(x => x.Value == dbColumn).Key, value?.ToString() ?? string.Empty);
                }

                deviceRow.Properties = properties;
                devices.Add(deviceRow);
            }

            return devices;
        }

        /// <summary>
        /// Generic over DeviceConsumables so GetTonersGateway can reuse the level and name mapping
        /// for TonersGateway; no row gives null and only the first row is mapped.
        /// </summary>
        internal static T ConvertDeviceConsumables<T>(IDataReader dataReader)
            where T : DeviceConsumables, new()
        {
            if (!dataReader.Read())
            {
                return null;
            }

            var toner = new T();
            toner.Black = dataReader.GetIntNullable("toner_level_black");
            toner.Cyan = dataReader.GetIntNullable("toner_level_cyan");
            toner.Magenta = dataReader.GetIntNullable("toner_level_magenta");
            toner.Yellow = dataReader.GetIntNullable("toner_level_yellow");
            toner.Waste = dataReader.GetIntNullable("toner_level_waste");

            toner.BlackTonerName = dataReader.GetStringNullable("toner_container_name_black");
            toner.CyanTonerName = dataReader.GetStringNullable("toner_container_name_cyan");
            toner.MagentaTonerName = dataReader.GetStringNullable("toner_container_name_magenta");
            toner.YellowTonerName = dataReader.GetStringNullable("toner_container_name_yellow");
            toner.WasteTonerName = dataReader.GetStringNullable("toner_container_name_waste");

            // DateAdded is read as stored, without the UTC tagging GetOneToners applies to
            // added_time.
            toner.DateAdded = dataReader.GetDateTime(dataReader.GetOrdinal("added_time"));

            return toner;
        }

        /// <summary>
        /// Reuses ConvertDeviceConsumables, which has already called Read, and then reads the
        /// gateway columns from that same row; calling Read again here would take these values from
        /// the next row.
        /// </summary>
        public static TonersGateway GetTonersGateway(IDataReader dataReader)
        {
            var toner = ConvertDeviceConsumables<TonersGateway>(dataReader);
            if (toner == null)
            {
                return null;
            }

            // Period start and end are read as long numbers, not as DateTime values.
            toner.PeriodStartDate = dataReader.GetLongNullable("period_start_date");
            toner.PeriodEndDate = dataReader.GetLongNullable("period_end_date");

            toner.TotalBlackTotalAvg = dataReader.GetLongNullable("total_black_total_avg");
            toner.TotalBlackTotalUsage = dataReader.GetLongNullable("total_black_total_usage");
            toner.TotalBlackColorAvg = dataReader.GetLongNullable("total_black_color_avg");
            toner.TotalBlackColorUsage = dataReader.GetLongNullable("total_black_color_usage");
            toner.TotalBlackMonochromeAvg = dataReader.GetLongNullable("total_black_monochrome_avg");
            toner.TotalBlackMonochromeUsage = dataReader.GetLongNullable("total_black_monochrome_usage");
            toner.TotalCyanAvg = dataReader.GetLongNullable("total_cyan_avg");
            toner.TotalCyanUsage = dataReader.GetLongNullable("total_cyan_usage");
            toner.TotalMagentaAvg = dataReader.GetLongNullable("total_magenta_avg");
            toner.TotalMagentaUsage = dataReader.GetLongNullable("total_magenta_usage");
            toner.TotalYellowAvg = dataReader.GetLongNullable("total_yellow_avg");
            toner.TotalYellowUsage = dataReader.GetLongNullable("total_yellow_usage");

            toner.CopyBlackTotalAvg = dataReader.GetLongNullable("copy_black_total_avg");
            toner.CopyBlackTotalUsage = dataReader.GetLongNullable("copy_black_total_usage");
            toner.CopyBlackColorAvg = dataReader.GetLongNullable("copy_black_color_avg");
            toner.CopyBlackColorUsage = dataReader.GetLongNullable("copy_black_color_usage");
            toner.CopyBlackMonochromeAvg = dataReader.GetLongNullable("copy_black_monochrome_avg");
            toner.CopyBlackMonochromeUsage = dataReader.GetLongNullable("copy_black_monochrome_usage");
            toner.CopyCyanAvg = dataReader.GetLongNullable("copy_cyan_avg");
            toner.CopyCyanUsage = dataReader.GetLongNullable("copy_cyan_usage");
            toner.CopyMagentaAvg = dataReader.GetLongNullable("copy_magenta_avg");
            toner.CopyMagentaUsage = dataReader.GetLongNullable("copy_magenta_usage");
            toner.CopyYellowAvg = dataReader.GetLongNullable("copy_yellow_avg");
            toner.CopyYellowUsage = dataReader.GetLongNullable("copy_yellow_usage");

            toner.PrinterBlackTotalAvg = dataReader.GetLongNullable("printer_black_total_avg");
            toner.PrinterBlackTotalUsage = dataReader.GetLongNullable("printer_black_total_usage");
            toner.PrinterBlackColorAvg = dataReader.GetLongNullable("printer_black_color_avg");
            toner.PrinterBlackColorUsage = dataReader.GetLongNullable("printer_black_color_usage");
            toner.PrinterBlackMonochromeAvg = dataReader.GetLongNullable("printer_black_monochrome_avg");
            toner.PrinterBlackMonochromeUsage = dataReader.GetLongNullable("printer_black_monochrome_usage");
            toner.PrinterCyanAvg = dataReader.GetLongNullable("printer_cyan_avg");
            toner.PrinterCyanUsage = dataReader.GetLongNullable("printer_cyan_usage");
            toner.PrinterMagentaAvg = dataReader.GetLongNullable("printer_magenta_avg");
            toner.PrinterMagentaUsage = dataReader.GetLongNullable("printer_magenta_usage");
            toner.PrinterYellowAvg = dataReader.GetLongNullable("printer_yellow_avg");
            toner.PrinterYellowUsage = dataReader.GetLongNullable("printer_yellow_usage");

            toner.FaxBlackTotalAvg = dataReader.GetLongNullable("fax_black_total_avg");
            toner.FaxBlackTotalUsage = dataReader.GetLongNullable("fax_black_total_usage");
            toner.FaxBlackColorAvg = dataReader.GetLongNullable("fax_black_color_avg");
            toner.FaxBlackColorUsage = dataReader.GetLongNullable("fax_black_color_usage");
            toner.FaxBlackMonochromeAvg = dataReader.GetLongNullable("fax_black_monochrome_avg");
            toner.FaxBlackMonochromeUsage = dataReader.GetLongNullable("fax_black_monochrome_usage");
            toner.FaxCyanAvg = dataReader.GetLongNullable("fax_cyan_avg");
            toner.FaxCyanUsage = dataReader.GetLongNullable("fax_cyan_usage");
            toner.FaxMagentaAvg = dataReader.GetLongNullable("fax_magenta_avg");
            toner.FaxMagentaUsage = dataReader.GetLongNullable("fax_magenta_usage");
            toner.FaxYellowAvg = dataReader.GetLongNullable("fax_yellow_avg");
            toner.FaxYellowUsage = dataReader.GetLongNullable("fax_yellow_usage");
            toner.IsColor = dataReader.GetBooleanNullable("color_mono");
            toner.IsTonerUnknownBlack = dataReader.GetBooleanNullable("toner_unknown_black");
            toner.IsTonerUnknownCyan = dataReader.GetBooleanNullable("toner_unknown_cyan");
            toner.IsTonerUnknownYellow = dataReader.GetBooleanNullable("toner_unknown_yellow");
            toner.IsTonerUnknownMagenta = dataReader.GetBooleanNullable("toner_unknown_magenta");

            // toner_index columns are read as short and widened to int, with NULL kept as null.
            toner.BlackTonerIndex = dataReader.GetShortNullable("toner_index_black") == null ? (int?)null : (int)dataReader.GetShortNullable("toner_index_black");
            toner.CyanTonerIndex = dataReader.GetShortNullable("toner_index_cyan") == null ? (int?)null : (int)dataReader.GetShortNullable("toner_index_cyan");
            toner.YellowTonerIndex = dataReader.GetShortNullable("toner_index_yellow") == null ? (int?)null : (int)dataReader.GetShortNullable("toner_index_yellow");
            toner.MagentaTonerIndex = dataReader.GetShortNullable("toner_index_magenta") == null ? (int?)null : (int)dataReader.GetShortNullable("toner_index_magenta");

            return toner;
        }

        /// <summary>
        /// Public single-row entry: no row gives null, otherwise the first row is mapped and later
        /// rows stay unread.
        /// </summary>
        public static DeviceBaseInfoLight GetDeviceBaseInfoLight(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            return GetOneDeviceBaseInfoLight(dataReader);
        }

        private static DeviceBaseInfoLight GetOneDeviceBaseInfoLight(IDataReader dataReader)
        {
            var deviceBaseInfoLight = new DeviceBaseInfoLight();
            // device_id is the only required string; the other text fields use the nullable
            // reader.
            deviceBaseInfoLight.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            deviceBaseInfoLight.Description = dataReader.GetStringNullable("description");
            deviceBaseInfoLight.IpAddress = dataReader.GetStringNullable("ip_address");
            deviceBaseInfoLight.ModelName = dataReader.GetStringNullable("model_name");
            deviceBaseInfoLight.SerialNumber = dataReader.GetStringNullable("serial_number");
            deviceBaseInfoLight.BaseModelName = dataReader.GetStringNullable("base_model_name");
            // ColumnExists scans the field names on every call, so the same builder serves queries
            // with or without is_local_device_agent.
            if (ColumnExists(dataReader, "is_local_device_agent"))
            {
                // Convert.ToBoolean accepts both bit and numeric column types here. A DBNull value
                // would throw.
                deviceBaseInfoLight.IsLocalDeviceAgent = Convert.ToBoolean(dataReader["is_local_device_agent"]);
            }

            return deviceBaseInfoLight;
        }

        private static DeviceMediaInput CreateDeviceMediaInput(IDataReader dataReader)
        {
            // media_name, media_size and media_type must be non-null, while capacity and level use
            // the nullable int reader.
            return new DeviceMediaInput
            {
                MediaName = dataReader.GetString(dataReader.GetOrdinal("media_name")),
                MediaSize = dataReader.GetString(dataReader.GetOrdinal("media_size")),
                MediaType = dataReader.GetString(dataReader.GetOrdinal("media_type")),
                MediaCapacity = dataReader.GetIntNullable("media_capacity"),
                MediaLevel = dataReader.GetIntNullable("media_level")
            };
        }

        /// <summary>
        /// Single-row toner reading with its id: no row gives null, Added keeps the kind the reader
        /// gives, and ValueUpdated goes through the nullable reader.
        /// </summary>
        internal static TonerModel GetTonerModel(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }
            return new TonerModel
            {
                Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                Black = dataReader.GetIntNullable("toner_level_black"),
                Magenta = dataReader.GetIntNullable("toner_level_magenta"),
                Cyan = dataReader.GetIntNullable("toner_level_cyan"),
                Yellow = dataReader.GetIntNullable("toner_level_yellow"),
                Waste = dataReader.GetIntNullable("toner_level_waste"),
                Added = dataReader.GetDateTime(dataReader.GetOrdinal("added_time")),
                ValueUpdated = dataReader.GetDateTimeNullable("value_updated")
            };
        }

        internal static DateTime? ConvertValueUpdatedTimeDataToDatetime(IDataReader dataReader)
        {
            DateTime? valueUpdated = null;
            // Returns the value from the last row, unless a NULL is met first. In that case the
            // value from the previous row, or null, is returned.
            while (dataReader.Read())
            {
                // The ordinal is looked up again on each row; it cannot change within one result,
                // so the lookup returns the same index every time.
                int colIndex = dataReader.GetOrdinal("value_updated");
                if (dataReader.IsDBNull(colIndex))
                {
                    return valueUpdated;
                }

                valueUpdated = dataReader.GetDateTime(colIndex);
            }

            return valueUpdated;
        }

        internal static DateTime? ConvertValueAddedTimeDataToDatetime(IDataReader dataReader)
        {
            // Same rule as ConvertValueUpdatedTimeDataToDatetime, applied to added_time: the last
            // row's value, unless a NULL row stops the scan early and returns the value seen
            // before it.
            DateTime? valueAdded = null;
            while (dataReader.Read())
            {
                int colIndex = dataReader.GetOrdinal("added_time");
                if (dataReader.IsDBNull(colIndex))
                {
                    return valueAdded;
                }

                valueAdded = dataReader.GetDateTime(colIndex);
            }

            return valueAdded;
        }

        internal static DateTime? ConvertCountersPostingTimeDataToDatetime(IDataReader dataReader)
        {
            // Same last-row rule, applied to post_counter_result_time: a NULL row stops the scan
            // and returns the previous value or null.
            DateTime? postingTime = null;
            while (dataReader.Read())
            {
                int colIndex = dataReader.GetOrdinal("post_counter_result_time");
                if (dataReader.IsDBNull(colIndex))
                {
                    return postingTime;
                }

                postingTime = dataReader.GetDateTime(colIndex);
            }

            return postingTime;
        }

        internal static DateTime? ConvertConsumablesPostingTimeDataToDatetime(IDataReader dataReader)
        {
            // Same last-row rule, applied to post_consumable_result_time: a NULL row stops the
            // scan and returns the previous value or null.
            DateTime? postingTime = null;
            while (dataReader.Read())
            {
                int colIndex = dataReader.GetOrdinal("post_consumable_result_time");
                if (dataReader.IsDBNull(colIndex))
                {
                    return postingTime;
                }

                postingTime = dataReader.GetDateTime(colIndex);
            }

            return postingTime;
        }

        internal static bool IsJalrovikDevice(IDataReader dataReader)
        {
            // No row gives false; otherwise the first row's is_jalrovik_device flag is returned,
            // and it must be non-null.
            if (!dataReader.Read())
            {
                return false;
            }

            return dataReader.GetBoolean(dataReader.GetOrdinal("is_jalrovik_device"));
        }

        internal static int GetCount(IDataReader dataReader)
        {
            // No row gives 0; otherwise the first row's count column, which GetInt32 expects to be
            // a non-null int.
            if (!dataReader.Read())
            {
                return 0;
            }

            return dataReader.GetInt32(dataReader.GetOrdinal("count"));
        }

        private static bool ColumnExists(IDataReader reader, string columnName)
        {
            // Compares each field name with ==, an exact case-sensitive match, so a column
            // returned as "System_Firmware" does not count as system_firmware.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i) == columnName)
                {
                    return true;
                }
            }
            return false;
        }

        private static string ConvertStatus(int status)
        {
            // Status 0 is answered here before the enum cast, so DeviceStatuses.Map is consulted
            // only for other codes.
            if (status == 0)
            {
                return "Not Connected";
            }

            return DeviceStatuses.Map((DeviceStatus)status);
        }

        /// <summary>
        /// Maps one row to filter info; an is_local_device_agent that reads as null becomes false
        /// through GetValueOrDefault, and is_deleted must be non-null.
        /// </summary>
        private static DeviceFilterInfo OneFilterInfoFrom(IDataReader dataReader)
        => new DeviceFilterInfo
        {
            DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
            ModelName = dataReader.GetStringNullable("model_name"),
            Status = dataReader.GetEnum<DeviceStatus>("status"),
            BaseModelName = dataReader.GetStringNullable("base_model_name"),
            BrandName = dataReader.GetStringNullable("brand_name"),
            IsDeleted = dataReader.GetBoolean(dataReader.GetOrdinal("is_deleted")),
            IsConnectedViaLocalDeviceAgent = dataReader.GetBooleanNullable("is_local_device_agent").GetValueOrDefault()
        };

        /// <summary>
        /// Returns the model name up to, but not including, the first whitespace or '-'. Example:
        /// "ECOSYS M2040dn" gives "ECOSYS". A null model gives an empty string.
        /// </summary>
        private static string GetFirmwareGroupName(string model)
        {
            var firmwareGroupName = new StringBuilder();

            foreach (var ch in model ?? string.Empty)
            {
                if (char.IsWhiteSpace(ch) || ch == '-')
                {
                    break;
                }

                firmwareGroupName.Append(ch);
            }

            return firmwareGroupName.ToString();
        }

        internal static string SelectId(IDataReader dataReader)
        {
            // No row gives null; only the first row's id is returned.
            if (!dataReader.Read())
            {
                return null;
            }

            // GetString requires the id column to hold text. A numeric id column throws here.
            return dataReader.GetString(dataReader.GetOrdinal("id"));
        }

        internal static IEnumerable<DeviceOfflineLog> SelectDeviceOfflineLog(IDataReader dataReader)
        {
            // One offline log per row; serial_number, offline_time, host_name, ip_address and
            // model_name are required, while online_time goes through the nullable date reader.
            var deviceOfflineLogs = new List<DeviceOfflineLog>();

            while (dataReader.Read())
            {
                var deviceOfflineLog = new DeviceOfflineLog();
                deviceOfflineLog.SerialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                deviceOfflineLog.OfflineReason = dataReader.GetEnum<OfflineReason>("reason");
                deviceOfflineLog.OfflineTime = dataReader.GetDateTime(dataReader.GetOrdinal("offline_time"));
                deviceOfflineLog.OnlineTime = dataReader.GetDateTimeNullable("online_time");
                deviceOfflineLog.HostName = dataReader.GetString(dataReader.GetOrdinal("host_name"));
                deviceOfflineLog.IpAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address"));
                deviceOfflineLog.ModelName = dataReader.GetString(dataReader.GetOrdinal("model_name"));

                deviceOfflineLogs.Add(deviceOfflineLog);
            }

            return deviceOfflineLogs;
        }

        internal static DeviceStatus DeviceStatusFrom(IDataReader dataReader)
        {
            // The Read result is ignored, so an empty result throws when the status column is
            // accessed.
            dataReader.Read();

            return dataReader.GetEnum<DeviceStatus>("status");
        }

        internal static IEnumerable<GeneralConsumable> GeneralConsumableFrom(IDataReader dataReader)
        {
            // One consumable per row; level and max_capacity are required ints, name is a required
            // string, and colorant and type are enum-mapped through GetEnum.
            var generalConsumables = new List<GeneralConsumable>();

            while (dataReader.Read())
            {
                var generalConsumable = new GeneralConsumable()
                {
                    Colorant = dataReader.GetEnum<TonerColorant>("colorant"),
                    Type = dataReader.GetEnum<ConsumableType>("type"),
                    Level = dataReader.GetInt32(dataReader.GetOrdinal("level")),
                    MaxCapacity = dataReader.GetInt32(dataReader.GetOrdinal("max_capacity")),
                    Name = dataReader.GetString(dataReader.GetOrdinal("name"))
                };

                generalConsumables.Add(generalConsumable);
            }

            return generalConsumables;
        }

        #region Constants
        /// <summary>
        /// These are const because ConvertForUI uses them as case labels, which must be
        /// compile-time constants. The same literals also appear as plain strings in other readers,
        /// so renaming a column means changing both.
        /// </summary>
        private const string TonerCyanExchPeriod = "toner_exch_perd_cyan";

        private const string TonerMagentaExchPeriod = "toner_exch_perd_magenta";

        private const string TonerYellowExchPeriod = "toner_exch_perd_yellow";

        private const string TonerBlackExchPeriod = "toner_exch_perd_black";

        /// <summary>
        /// Toner level column names whose values ConvertForUI passes through ConvertTonerLevelForUI
        /// for display.
        /// </summary>
        private const string TonerLevelBlack = "toner_level_black";

        private const string TonerLevelMagenta = "toner_level_magenta";

        private const string TonerLevelCyan = "toner_level_cyan";

        private const string TonerLevelYellow = "toner_level_yellow";

        private const string TonerLevelWaste = "toner_level_waste";
        #endregion
    }
}
