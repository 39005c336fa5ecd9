/*
 * Turns device domain objects and plain values into arrays of named database parameters for the
 * device queries. Each builder asks the given controller for its parameters through
 * CreateParameter, so the same controller must run the query. Enums are stored as their int
 * values, some flags as 1 or 0, and secrets are passed through
 * EncryptWithRijndaelAlgorithm.Encrypt. Several timestamps are taken from DateTime.UtcNow when the
 * array is built, not when the query runs. The insert and update builders for counters and gateway
 * toners share private value builders and join them with Concat. List filters go to the base class
 * helpers along with the query text, and AddWhereListCriteria appends to the caller's query
 * through ref.
 */
namespace OBROVIK.DataAccess.Data.Device
{
    using System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;
    using global::System.Net;
    using OBROVIK.DataAccess.Data.Device.Query;
    using OBROVIK.DataAccess.DbController.Common;
    using OBROVIK.DataAccess.DbController.Controller;
    using OBROVIK.DataAccess.DbController.Models;
    using OBROVIK.Utility.Common.Common;
    using OBROVIK.Utility.Common.Security;
    using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface;
    using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface.Enum;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Alerts;
    using OBROVIK.Utility.DomainModel.Device.Certificates;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
    using OBROVIK.Utility.DomainModel.HyPASApplications;
    using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

    /// <summary>
    /// Creates the parameters of the device queries; each name is the @-placeholder that the
    /// query texts of both providers use.
    /// </summary>
    internal class DbParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Builds the single-parameter array for queries keyed by one device.
        /// CreateInsertDeviceAlertWithCountersParams also uses it for the life-counter select it
        /// runs before the alert insert. The name here is the snake_case "device_id".
        /// CreateOperationsDbParams and CreateInsertOrUpdateDeviceMemoryParams use the camelCase
        /// "deviceId" instead, so a query written against one spelling cannot take the other array.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId)
        {
            // The name has no "@" prefix, unlike the list placeholders such as "@deviceIds" that
            // are handed to CreateListParams below. Keep that difference in mind when adding a
            // builder of either kind.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Uses the camelCase name "ipAddress", while CreateUpdateDeviceIpAddressParameters and the
        /// base-info insert use "ip_address". The two are different placeholders and are not
        /// interchangeable.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIpAddressDbParams(IDbController dbController, string ipAddress)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("ipAddress", ipAddress)
            };
        }

        internal static IDbDataParameterForList CreateSelectDevicesParams(IDbController dbController, string[] deviceIds, string query)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", query);
        }

        internal static IDbDataParameterForList CreateGetDeviceIdByIpAddress(IDbController dbController, string[] ipAddresses, string query)
        {
            return CreateListParams(dbController, ipAddresses, "@ipAddresses", query);
        }

        internal static IDbDataParameterForList CreateSelectSerialNumbersParams(IDbController dbController, string[] serialNumbers, string query)
        {
            return CreateListParams(dbController, serialNumbers, "@serialNumbers", query);
        }

        /// <summary>
        /// Takes an IEnumerable and materialises it with ToArray before handing it to the base
        /// helper. A null deviceIds throws ArgumentNullException from ToArray before any parameter
        /// is created. An empty sequence reaches the helper as an empty array.
        /// </summary>
        internal static IDbDataParameterForList CreateRestoreDevicesParams(IDbController dbController, IEnumerable<string> deviceIds, string query)
        {
            return CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", query);
        }

        /// <summary>
        /// The Firebird delete is an EXECUTE BLOCK, so there the ids become typed block inputs.
        /// </summary>
        internal static IDbDataParameterForList CreateDeleteDevicesParamsFirebird(IDbController dbController, IEnumerable<string> deviceIds, string query)
        {
            // The database is checked on each call, not once. For Firebird each id becomes a typed
            // block input declared as VARCHAR(64) through CreateListParamsFirebird. Every other
            // database gets the same plain list form as CreateRestoreDevicesParams. Both branches
            // call ToArray, so a null sequence throws in either case.
            return dbController.GetDatabaseName() == DatabaseName.FIREBIRD
                ? CreateListParamsFirebird(dbController, deviceIds.ToArray(), "@deviceIds", query, "VARCHAR(64)")
                : CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", query);
        }

        /// <summary>
        /// A single "discoveredOn" parameter. CreateGetDeviceDiscoveredAfterTime reuses it as the
        /// extra parameter next to the id list, so both queries share the placeholder spelling.
        /// </summary>
        internal static IDbDataParameter[] CreateDiscoveredOn(IDbController dbController, DateTime discoveredOn)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("discoveredOn", discoveredOn)
            };
        }

        internal static IDbDataParameterForList CreateGetDeviceDiscoveredAfterTime(IDbController dbController, string[] deviceIds, DateTime discoveredOn, string query)
        {
            // The discoveredOn array is passed as the trailing argument of CreateListParams, so
            // the result carries the "@deviceIds" list and the date parameter together. The query
            // must hold both placeholders.
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, CreateDiscoveredOn(dbController, discoveredOn));
        }

        internal static IDbDataParameterForList CreateUpdateTimePredictionInfo(IDbController dbController, IEnumerable<int> ids, string query)
        {
            // Cast<object> boxes each int, so the list helper receives an object array rather than
            // an int array. An empty ids sequence gives an empty array, and the placeholder is
            // "@ids".
            return CreateListParams(dbController, ids.Cast<object>().ToArray(), "@ids", query);
        }

        /// <summary>
        /// Returns IEnumerable instead of an array, so callers that need an array must convert it.
        /// Both names are camelCase, and the operation status goes in as its int value, so an enum
        /// member with value 2 is stored as 2.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateOperationsDbParams(IDbController dbController, string deviceId, OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatus operationStatus)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("operationStatus", (int)operationStatus)
            };
        }

        /// <summary>
        /// Builds a WHERE filter rather than fixed parameters, and query is changed in place
        /// through ref. Each type is turned into the decimal string of its int value, so a type
        /// with value 3 becomes "3". A null types yields a null criterion, which
        /// AddWhereListCriteria skips, so only the device filter applies.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectOptionalFunctionsActivationInfoParams(IDbController dbController, string[] deviceIds, IEnumerable<OptionalFunctionType> types, ref string query)
        {
            // Keys are the column names handed to AddListCriteria. A null or empty value drops
            // that criterion entirely, it does not filter to nothing. If both are null or empty,
            // the query stays unfiltered and matches all rows.
            var criteria = new Dictionary<string, IEnumerable<string>>
            {
                { "device_id", deviceIds },
                { "type", types?.Select(type => ((int)type).ToString()) }
            };
            // The caller has to run the query string it passed by ref after this returns. The
            // returned parameters belong to the clause appended to that string and do not fit the
            // original text.
            return AddWhereListCriteria(dbController, criteria, ref query);
        }

        /// <summary>
        /// Same WHERE-building scheme as the optional-function lookup, keyed by device and
        /// application id. Either list may be null or empty and is then left out of the clause.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectHyPASActivationCacheParams(IDbController dbController, IEnumerable<string> deviceIds, IEnumerable<string> applicationIds, ref string query)
        {
            var criteria = new Dictionary<string, IEnumerable<string>>
            {
                { "device_id", deviceIds },
                { "application_id", applicationIds }
            };
            // The ref query gains " WHERE " and then the list parts for each criterion that has
            // values. With no non-empty criterion it comes back unchanged, together with an empty
            // parameter array.
            return AddWhereListCriteria(dbController, criteria, ref query);
        }

        /// <summary>
        /// The key or product id is encrypted before it is stored under "activation_key". A reader
        /// of this column gets the encrypted text and has to decrypt it. The type is stored as its
        /// int value.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateOptionalFunctionActivationInfoParams(IDbController dbController, string deviceId, OptionalFunctionType type, string keyOrProductId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", (int)type),
                dbController.CreateParameter("activation_key", EncryptWithRijndaelAlgorithm.Encrypt(keyOrProductId))
            };
        }

        /// <summary>
        /// The activation key is encrypted exactly as in the optional-function update.
        /// is_official_license_type is passed as a bool, unlike "registered_to_dordalix", which the
        /// status builders map to 1 or 0.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateHyPASActivationCacheParams(IDbController dbController, string deviceId, string applicationId, string activationKey, bool isOfficialLicenseType)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("application_id", applicationId),
                dbController.CreateParameter("activation_key", EncryptWithRijndaelAlgorithm.Encrypt(activationKey)),
                dbController.CreateParameter("is_official_license_type", isOfficialLicenseType)
            };
        }

        /// <summary>
        /// days_shift is the number of days the range reaches back from today.
        /// </summary>
        internal static IDbDataParameter[] CreateTonersSpecificPeriodParams(IDbController dbController, string deviceId, DataRange range)
        {
            // Midnight UTC of the current day, so the shift counts whole days. Both the start and
            // today carry no time part.
            var today = DateTime.UtcNow.Date;
            // Assigned on every switch path, including default, so the shift below is always
            // defined.
            DateTime start;
            switch (range)
            {
                // AddMonths works in calendar months, so Past12Months gives 365 or 366 days
                // depending on whether a 29 February falls in the span.
                case DataRange.Past12Months:
                    start = today.AddMonths(-12);
                    break;
                // Six calendar months back, which gives between 181 and 184 days depending on the
                // month lengths crossed.
                case DataRange.Past6Months:
                    start = today.AddMonths(-6);
                    break;
                // Three calendar months back, which is between 89 and 92 days. Going back from the
                // first of May crosses February, March and April, which makes 89 days.
                case DataRange.Past3Months:
                    start = today.AddMonths(-3);
                    break;
                // Fixed day counts are used for the short ranges: Past30Days gives exactly 30 and
                // Past7Days exactly 7.
                case DataRange.Past30Days:
                    start = today.AddDays(-30);
                    break;
                case DataRange.Past7Days:
                    start = today.AddDays(-7);
                    break;
                // Any other range, including unknown enum values, starts at DateTime.MinValue. The
                // shift then spans every representable date back to year 1, so nothing is cut off
                // by date. That count is several hundred thousand days and still fits in an int.
                default:
                    start = DateTime.MinValue.Date;
                    break;
            }

            // Only the device and the day count are passed. The query itself reaches back
            // days_shift days from its own idea of today.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("days_shift", (int)(today - start).TotalDays)
            };
        }

        /// <summary>
        /// The day is passed as given, time part included. Any truncation to a calendar day is up
        /// to the caller or the query.
        /// </summary>
        internal static IDbDataParameter[] CreateCountersForDayParams(IDbController dbController, string deviceId, DateTime day)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("for_day", day)
            };
        }

        /// <summary>
        /// The status is stored as its int value. Only the status column changes here, and the
        /// registration flag is left to CreateUpdateStatusesParams.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusParams(IDbController dbController, string deviceId, DeviceStatus status)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("status", (int)status),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Sets the status and the registration flag together. The bool becomes 1 or 0 for
        /// "registered_to_dordalix", so true is stored as 1.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusesParams(IDbController dbController, string deviceId, DeviceStatus status, bool isRegistered)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("status", (int)status),
                dbController.CreateParameter("registered_to_dordalix", isRegistered ? 1 : 0),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Targets devices by the "ipAddress" placeholder, not by device id. The status is stored
        /// as its int value.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusByIpAddress(IDbController dbController, string ipAddress, DeviceStatus status)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("status", (int)status),
                dbController.CreateParameter("ipAddress", ipAddress)
            };
        }

        /// <summary>
        /// The bool argument named status is the registration flag, not a DeviceStatus. It is
        /// written as 1 or 0 into "registered_to_dordalix".
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceManagementStatusParams(IDbController dbController, string deviceId, bool status)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("registered_to_dordalix", status ? 1 : 0),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// The authentication mode is stored as its int value, the same as the "authenticate_mode"
        /// parameter in the base-info and extraction builders.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateAuthenticationModeParameters(IDbController dbController, string deviceId, AuthenticateMode mode)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("authenticate_mode", (int)mode),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// A single-field update keyed by device id. The description is passed as given.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDescriptionParams(IDbController dbController, string deviceId, string description)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("description", description),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Writes the location under "sys_location", the same name the base-info insert uses for
        /// device.Location.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceSysLocationParams(IDbController dbController, string deviceId, string location)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("sys_location", location),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Writes only the asset number, keyed by device id.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceAssetNumberParams(IDbController dbController, string deviceId, string assetNumber)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("asset_number", assetNumber),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Writes only the domain name, keyed by device id.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceDomainNameParameters(IDbController dbController, string deviceId, string domainName)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("domain_name", domainName),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Both IP columns come from the same IPAddress object, so the text form and the sortable
        /// form cannot disagree. A null ipAddress throws NullReferenceException at ToString, before
        /// any parameter exists.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceIpAddressParameters(IDbController dbController, string deviceId, IPAddress ipAddress)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("ip_address", ipAddress.ToString()),
                dbController.CreateParameter("sortable_ip", IpHelper.GetConvertedIpAddress(ipAddress)),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Pairs a device with one tag string, for the tag insert or lookup queries.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceTagDbParams(IDbController dbController, string deviceId, string tag)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("tag", tag)
            };
        }

        /// <summary>
        /// The offline time is taken when the array is built. The reason is stored as its int
        /// value.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceOflineLog(IDbController dbController, string deviceId, OfflineReason reason)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("time", DateTime.UtcNow),
                dbController.CreateParameter("reason", (int)reason)
            };
        }

        /// <summary>
        /// Serves both the insert and the update of a device; the update uses a subset of the names.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceBaseInfoQueryParams(IDbController dbController, DeviceModel device)
        {
            // Serves both the insert and the update of a device, as its summary says.
            // discovered_on is always DateTime.UtcNow at build time and ignores any value on the
            // model. The status and the authentication mode are stored as their int values. Unlike
            // CreateUpdateDeviceIpAddressParameters, the sortable IP is read from the model rather
            // than computed from the address.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("serial_number", device.SerialNumber),
                dbController.CreateParameter("device_id", device.DeviceId),
                dbController.CreateParameter("status", (int)device.Status),
                dbController.CreateParameter("model_name", device.ModelName),
                dbController.CreateParameter("base_model_name", device.BaseModelName),
                dbController.CreateParameter("ip_address", device.IpAddress),
                dbController.CreateParameter("subnet_mask", device.SubnetMask),
                dbController.CreateParameter("host_name", device.HostName),
                dbController.CreateParameter("mac_address", device.MACAddress),
                dbController.CreateParameter("description", device.Description),
                dbController.CreateParameter("discovered_on", DateTime.UtcNow),
                dbController.CreateParameter("brand_name", device.BrandName),
                dbController.CreateParameter("oem_brand_name", device.OemBrandName),
                dbController.CreateParameter("sys_location", device.Location),
                dbController.CreateParameter("print_speed", device.PrintSpeed),
                dbController.CreateParameter("sortable_ip", device.SortableIpAddress),
                dbController.CreateParameter("server_url", device.ServerUrl),
                dbController.CreateParameter("is_lda", device.IsConnectedViaLocalDeviceAgent),
                dbController.CreateParameter("is_scan_extension_activated", device.IsScanExtensionActivated),
                dbController.CreateParameter("is_pdf_searchable", device.IsPdfSearchable),
                dbController.CreateParameter("authenticate_mode", (int)device.AuthenticationMode),
                dbController.CreateParameter("equipment_id", device.EquipmentId),
                dbController.CreateParameter("support_hdd_ssd", device.IsHddSsdSupported),
                dbController.CreateParameter("support_fax", device.IsFaxSupported),
                dbController.CreateParameter("is_optional_hdd_installed", device.IsOptionalHddInstalled),
                dbController.CreateParameter("time_zone", device.TimeZone),
                dbController.CreateParameter("support_duplexer", device.IsDuplexSupported),
                dbController.CreateParameter("color_mono", device.IsColorSupported),
                dbController.CreateParameter("is_location_writable", device.IsLocationWritable),
                dbController.CreateParameter("is_asset_number_writable", device.IsAssetNumberWritable)
            };
        }

        /// <summary>
        /// Passwords are stored encrypted, as the converters decrypt them on reading.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateConnSettParams(IDbController dbController, string deviceId, DeviceConnectionParams connectionParams)
        {
            // Three secrets are encrypted before storing: the login password, the SNMPv3 password
            // and the command-center password. The community strings and user names are stored as
            // given. The authentication type, the v3 authentication method and the encryption type
            // are stored as their int values, while v3_authentication and v3_is_encription are
            // passed as they are.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("tcp_ip_port", connectionParams.TcpPort),
                dbController.CreateParameter("snmp_timeout", connectionParams.SnmpTimeout),
                dbController.CreateParameter("snmp_retries", connectionParams.SnmpRetries),
                dbController.CreateParameter("use_snmpv1_v2", connectionParams.IsUseSnmpv1v2),
                dbController.CreateParameter("use_snmpv3", connectionParams.IsUseSnmpv3),
                dbController.CreateParameter("is_use_ssl", connectionParams.IsUseSSL),
                dbController.CreateParameter("login_type", (int)connectionParams.AuthenticationType),
                dbController.CreateParameter("read_community", connectionParams.ReadCommunity),
                dbController.CreateParameter("write_community", connectionParams.WriteCommunity),
                dbController.CreateParameter("username", connectionParams.LoginUserName),
                dbController.CreateParameter("password", EncryptWithRijndaelAlgorithm.Encrypt(connectionParams.LoginPassword)),
                dbController.CreateParameter("v3_username", connectionParams.SnmpV3UserName),
                dbController.CreateParameter("v3_password", EncryptWithRijndaelAlgorithm.Encrypt(connectionParams.SnmpV3Password)),
                dbController.CreateParameter("v3_authentication", connectionParams.SnmpV3Authentycation),
                dbController.CreateParameter("v3_authentication_method", (int)connectionParams.SnmpV3AuthentycationMethod),
                dbController.CreateParameter("v3_is_encription", connectionParams.SnmpV3IsEncryption),
                dbController.CreateParameter("v3_encription_type", (int)connectionParams.SnmpV3EncryptionType),
                dbController.CreateParameter("command_center_password", EncryptWithRijndaelAlgorithm.Encrypt(connectionParams.CommandCenterPassword)),
                dbController.CreateParameter("v3_context_name", connectionParams.SnmpV3ContextName)
            };
        }

        /// <summary>
        /// This overload updates only the login pair. Its password goes through the same Encrypt
        /// call as the full overload, so both writes can be decrypted the same way.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateConnSettParams(IDbController dbController, string deviceId, string login, string password)
        {
            // Encrypt is applied to the password alone, and the user name stays plain, the same as
            // in the full connection-settings overload.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("username", login),
                dbController.CreateParameter("password", EncryptWithRijndaelAlgorithm.Encrypt(password)),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Upserts the firmware row. Each DeviceFirmware property maps to one parameter passed as
        /// given, so adding a firmware field means adding a parameter here with the exact
        /// placeholder name the query uses.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateOrInsertFirmwareParams(IDbController dbController, string deviceId, DeviceFirmware firmware)
        {
            // Some names do not follow their property names, for example
            // "panel_optional_language_fw" and "maintenance_app". Copy the spelling from the query
            // text, not from the model.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("system_firmware", firmware.SystemFirmware),
                dbController.CreateParameter("scanner_firmware", firmware.ScannerFirmware),
                dbController.CreateParameter("fax_firmware_port1", firmware.FaxFirmwarePort1),
                dbController.CreateParameter("fax_firmware_port2", firmware.FaxFirmwarePort2),
                dbController.CreateParameter("panel_firmware", firmware.PanelFirmware),
                dbController.CreateParameter("nic_firmware", firmware.NicFirmware),
                dbController.CreateParameter("hypas_emd_firmware", firmware.HyPasFirmware),
                dbController.CreateParameter("browser_firmware", firmware.BrowserFirmware),
                dbController.CreateParameter("engine_firmware", firmware.EngineFirmware),
                dbController.CreateParameter("enhancement_package", firmware.EnhancementPackage),
                dbController.CreateParameter("color1_firmware", firmware.ColorFirmware1),
                dbController.CreateParameter("color2_firmware", firmware.ColorFirmware2),
                dbController.CreateParameter("fax_system_firmware", firmware.FaxSystemFirmware),
                dbController.CreateParameter("motor_firmware", firmware.MotorFirmware),
                dbController.CreateParameter("highvolt_firmware", firmware.HighVoltFirmware),
                dbController.CreateParameter("mailbox3000_firmware", firmware.Mailbox3000Firmware),
                dbController.CreateParameter("finisher1000_firmware", firmware.Finisher1000Firmware),
                dbController.CreateParameter("finisher3000_mainframe_firmware", firmware.Finisher3000MainframeFirmware),
                dbController.CreateParameter("feeder3000_firmware", firmware.Feeder3000Firmware),
                dbController.CreateParameter("sleep_firmware", firmware.SleepFirmware),
                dbController.CreateParameter("panel_optional_language_fw", firmware.PanelOptionalLanguageFirmware),
                dbController.CreateParameter("optional_languages_firmware", firmware.OptionalLanguagesFirmware),
                dbController.CreateParameter("panel_dictionary_firmware", firmware.PanelDictionaryFirmware),
                dbController.CreateParameter("feeder500_firmware", firmware.Feeder500Firmware),
                dbController.CreateParameter("finisher3000_middle_firmware", firmware.Finisher3000MiddleFirmware),
                dbController.CreateParameter("color_table1_for_copy_firmware", firmware.ColorTable1ForCopyFirmware),
                dbController.CreateParameter("color_table2_for_copy_firmware", firmware.ColorTable2ForCopyFirmware),
                dbController.CreateParameter("solution_firmware", firmware.SolutionFirmware),
                dbController.CreateParameter("document_processor_firmware", firmware.DocumentProcessorFirmware),
                dbController.CreateParameter("feeder500_ex_firmware", firmware.Feeder500ExFirmware),
                dbController.CreateParameter("subpanel_firmware", firmware.SubPanelFirmware),
                dbController.CreateParameter("ocr_firmware", firmware.OCRFirmware),
                dbController.CreateParameter("ecm_firmware", firmware.ECMFirmware),
                dbController.CreateParameter("finisher300_inner_firmware", firmware.Finisher300InnerFirmware),
                dbController.CreateParameter("feeder_common_firmware", firmware.FeederCommonFirmware),
                dbController.CreateParameter("finisher10003000_main_firmware", firmware.Finisher10003000MainFirmware),
                dbController.CreateParameter("optional_cassette2_firmware", firmware.OptionalCassette2Firmware),
                dbController.CreateParameter("optional_cassette3_firmware", firmware.OptionalCassette3Firmware),
                dbController.CreateParameter("optional_cassette4_firmware", firmware.OptionalCassette4Firmware),
                dbController.CreateParameter("product_line_platform", firmware.ProductLinePlatform),
                dbController.CreateParameter("extension_service_platform", firmware.ExtensionServicePlatform),
                dbController.CreateParameter("common_basic_app", firmware.CommonBasicApp),
                dbController.CreateParameter("system_setting_app", firmware.SystemSettingApp),
                dbController.CreateParameter("maintenance_app", firmware.MaintenaceApp),
                dbController.CreateParameter("copy_app", firmware.CopyApp),
                dbController.CreateParameter("print_app", firmware.PrintApp),
                dbController.CreateParameter("send_app", firmware.SendApp),
                dbController.CreateParameter("box_app", firmware.BoxApp),
                dbController.CreateParameter("fax_app", firmware.FaxApp),
                dbController.CreateParameter("web_page_app", firmware.WebPageApp),
                dbController.CreateParameter("auth_app", firmware.AUTHApp),
                dbController.CreateParameter("panel_control_system_app", firmware.PanelControlSystemApp),
                dbController.CreateParameter("service_cooperation_app", firmware.ServiceCooperationApp),
                dbController.CreateParameter("package_version_info", firmware.PackageVersionInfo),
                dbController.CreateParameter("firmware_fromtable", firmware.FirmwareFromTable),
                dbController.CreateParameter("firmware_details_fromtable", firmware.FirmwareDetailsFromTable)
            };
        }

        /// <summary>
        /// Inserts one toner-level row per call. added_time is the build time, and the waste level
        /// is stored next to the four colours.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceTonersParams(IDbController dbController, string deviceId, Toners toners)
        {
            // device_id and added_time come first here. The update overload keyed by id puts its
            // key last, so the two arrays differ in order as well as in content.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("toner_level_black", toners.Black),
                dbController.CreateParameter("toner_level_cyan", toners.Cyan),
                dbController.CreateParameter("toner_level_yellow", toners.Yellow),
                dbController.CreateParameter("toner_level_magenta", toners.Magenta),
                dbController.CreateParameter("toner_level_waste", toners.Waste)
            };
        }

        /// <summary>
        /// Updates the toner row with the given id.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonersParams(IDbController dbController, int id, Toners toners)
        {
            // The row id is the last parameter, and no device_id is passed, so the update is bound
            // to the single row with that id.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("toner_level_black", toners.Black),
                dbController.CreateParameter("toner_level_cyan", toners.Cyan),
                dbController.CreateParameter("toner_level_yellow", toners.Yellow),
                dbController.CreateParameter("toner_level_magenta", toners.Magenta),
                dbController.CreateParameter("toner_level_waste", toners.Waste),
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("id", id)
            };
        }

        /// <summary>
        /// Updates the toner names and predicted exchange dates kept on the device row.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonersParams(IDbController dbController, string deviceId, Toners toners)
        {
            // Four predicted exchange dates are written, for black, cyan, yellow and magenta, but
            // five container names, waste included.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("toner_container_name_black", toners.BlackTonerName),
                dbController.CreateParameter("toner_container_name_cyan", toners.CyanTonerName),
                dbController.CreateParameter("toner_container_name_yellow", toners.YellowTonerName),
                dbController.CreateParameter("toner_container_name_magenta", toners.MagentaTonerName),
                dbController.CreateParameter("toner_container_name_waste", toners.WasteTonerName),
                dbController.CreateParameter("toner_exch_perd_black", toners.BlackExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_cyan", toners.CyanExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_yellow", toners.YellowExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_magenta", toners.MagentaExchangePredictedDate),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Gateway toners insert. A null valueUpdated falls back to DateTime.UtcNow. added_time
        /// also comes from UtcNow inside the shared value builder, and the two calls can differ by
        /// a few ticks.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertTonersGatewayParams(IDbController dbController, string deviceId, TonersGateway toners, DateTime? valueUpdated)
        {
            // The device id and value_updated come first, and Concat then appends every shared
            // toner value. ToArray materialises the joined sequence into the parameter array.
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("value_updated", valueUpdated ?? DateTime.UtcNow)
            }.Concat(CreateTonersGatewayValueParams(dbController, toners)).ToArray();
        }

        /// <summary>
        /// Update by row id. It reuses the shared toner values, so each column is refreshed,
        /// added_time included. No value_updated parameter is supplied on this path.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonersGatewayParams(IDbController dbController, int id, TonersGateway toners)
        {
            // The id is appended after the shared values, so the update query must use "id" as its
            // key placeholder.
            return CreateTonersGatewayValueParams(dbController, toners).Concat(new[] { dbController.CreateParameter("id", id) }).ToArray();
        }

        /// <summary>
        /// The toner values shared by the gateway toners insert and update.
        /// </summary>
        private static IDbDataParameter[] CreateTonersGatewayValueParams(IDbController dbController, TonersGateway toners)
        {
            // The levels, usage figures, unknown flags and toner indexes are passed as given. The
            // max capacities are looked up per colorant in GeneralConsumables. Black, cyan, yellow
            // and magenta each get a capacity, but waste does not.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("toner_level_black", toners.Black),
                dbController.CreateParameter("toner_level_cyan", toners.Cyan),
                dbController.CreateParameter("toner_level_yellow", toners.Yellow),
                dbController.CreateParameter("toner_level_magenta", toners.Magenta),
                dbController.CreateParameter("toner_level_waste", toners.Waste),
                dbController.CreateParameter("period_start_date", toners.PeriodStartDate),
                dbController.CreateParameter("period_end_date", toners.PeriodEndDate),
                dbController.CreateParameter("total_black_total_avg", toners.TotalBlackTotalAvg),
                dbController.CreateParameter("total_black_total_usage", toners.TotalBlackTotalUsage),
                dbController.CreateParameter("total_black_color_avg", toners.TotalBlackColorAvg),
                dbController.CreateParameter("total_black_color_usage", toners.TotalBlackColorUsage),
                dbController.CreateParameter("total_black_monochrome_avg", toners.TotalBlackMonochromeAvg),
                dbController.CreateParameter("total_black_monochrome_usage", toners.TotalBlackMonochromeUsage),
                dbController.CreateParameter("total_cyan_avg", toners.TotalCyanAvg),
                dbController.CreateParameter("total_cyan_usage", toners.TotalCyanUsage),
                dbController.CreateParameter("total_magenta_avg", toners.TotalMagentaAvg),
                dbController.CreateParameter("total_magenta_usage", toners.TotalMagentaUsage),
                dbController.CreateParameter("total_yellow_avg", toners.TotalYellowAvg),
                dbController.CreateParameter("total_yellow_usage", toners.TotalYellowUsage),
                dbController.CreateParameter("copy_black_total_avg", toners.CopyBlackTotalAvg),
                dbController.CreateParameter("copy_black_total_usage", toners.CopyBlackTotalUsage),
                dbController.CreateParameter("copy_black_color_avg", toners.CopyBlackColorAvg),
                dbController.CreateParameter("copy_black_color_usage", toners.CopyBlackColorUsage),
                dbController.CreateParameter("copy_black_monochrome_avg", toners.CopyBlackMonochromeAvg),
                dbController.CreateParameter("copy_black_monochrome_usage", toners.CopyBlackMonochromeUsage),
                dbController.CreateParameter("copy_cyan_avg", toners.CopyCyanAvg),
                dbController.CreateParameter("copy_cyan_usage", toners.CopyCyanUsage),
                dbController.CreateParameter("copy_magenta_avg", toners.CopyMagentaAvg),
                dbController.CreateParameter("copy_magenta_usage", toners.CopyMagentaUsage),
                dbController.CreateParameter("copy_yellow_avg", toners.CopyYellowAvg),
                dbController.CreateParameter("copy_yellow_usage", toners.CopyYellowUsage),
                dbController.CreateParameter("printer_black_total_avg", toners.PrinterBlackTotalAvg),
                dbController.CreateParameter("printer_black_total_usage", toners.PrinterBlackTotalUsage),
                dbController.CreateParameter("printer_black_color_avg", toners.PrinterBlackColorAvg),
                dbController.CreateParameter("printer_black_color_usage", toners.PrinterBlackColorUsage),
                dbController.CreateParameter("printer_black_monochrome_avg", toners.PrinterBlackMonochromeAvg),
                dbController.CreateParameter("printer_black_monochrome_usage", toners.PrinterBlackMonochromeUsage),
                dbController.CreateParameter("printer_cyan_avg", toners.PrinterCyanAvg),
                dbController.CreateParameter("printer_cyan_usage", toners.PrinterCyanUsage),
                dbController.CreateParameter("printer_magenta_avg", toners.PrinterMagentaAvg),
                dbController.CreateParameter("printer_magenta_usage", toners.PrinterMagentaUsage),
                dbController.CreateParameter("printer_yellow_avg", toners.PrinterYellowAvg),
                dbController.CreateParameter("printer_yellow_usage", toners.PrinterYellowUsage),
                dbController.CreateParameter("fax_black_total_avg", toners.FaxBlackTotalAvg),
                dbController.CreateParameter("fax_black_total_usage", toners.FaxBlackTotalUsage),
                dbController.CreateParameter("fax_black_color_avg", toners.FaxBlackColorAvg),
                dbController.CreateParameter("fax_black_color_usage", toners.FaxBlackColorUsage),
                dbController.CreateParameter("fax_black_monochrome_avg", toners.FaxBlackMonochromeAvg),
                dbController.CreateParameter("fax_black_monochrome_usage", toners.FaxBlackMonochromeUsage),
                dbController.CreateParameter("fax_cyan_avg", toners.FaxCyanAvg),
                dbController.CreateParameter("fax_cyan_usage", toners.FaxCyanUsage),
                dbController.CreateParameter("fax_magenta_avg", toners.FaxMagentaAvg),
                dbController.CreateParameter("fax_magenta_usage", toners.FaxMagentaUsage),
                dbController.CreateParameter("fax_yellow_avg", toners.FaxYellowAvg),
                dbController.CreateParameter("fax_yellow_usage", toners.FaxYellowUsage),
                dbController.CreateParameter("max_capacity_black", GetTonerMaxCapacity(toners, TonerColorant.Black)),
                dbController.CreateParameter("max_capacity_cyan", GetTonerMaxCapacity(toners, TonerColorant.Cyan)),
                dbController.CreateParameter("max_capacity_yellow", GetTonerMaxCapacity(toners, TonerColorant.Yellow)),
                dbController.CreateParameter("max_capacity_magenta", GetTonerMaxCapacity(toners, TonerColorant.Magenta)),
                dbController.CreateParameter("is_toner_unknown_black", toners.IsTonerUnknownBlack),
                dbController.CreateParameter("is_toner_unknown_cyan", toners.IsTonerUnknownCyan),
                dbController.CreateParameter("is_toner_unknown_yellow", toners.IsTonerUnknownYellow),
                dbController.CreateParameter("is_toner_unknown_magenta", toners.IsTonerUnknownMagenta),
                dbController.CreateParameter("toner_index_black", toners.BlackTonerIndex),
                dbController.CreateParameter("toner_index_cyan", toners.CyanTonerIndex),
                dbController.CreateParameter("toner_index_yellow", toners.YellowTonerIndex),
                dbController.CreateParameter("toner_index_magenta", toners.MagentaTonerIndex)
            };
        }

        /// <summary>
        /// The consumable type and colorant are stored as their int values. The capacity and level
        /// are passed as given.
        /// </summary>
        internal static IDbDataParameter[] CreateGeneralConsumableDbParams(IDbController dbController, string deviceId, GeneralConsumable consumable)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", (int)consumable.Type),
                dbController.CreateParameter("name", consumable.Name),
                dbController.CreateParameter("max_capacity", consumable.MaxCapacity),
                dbController.CreateParameter("level", consumable.Level),
                dbController.CreateParameter("colorant", (int)consumable.Colorant)
            };
        }

        /// <summary>
        /// Unlike most inserts here, addedTime comes from the prediction rather than
        /// DateTime.UtcNow. The names are camelCase ("emptyDate", "lowDate", "pagesToEmpty"), and
        /// the colour is stored as its int value.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertTonerPredictionInfo(IDbController dbController, string deviceId, DeviceTonerPrediction prediction)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("color", (int)prediction.TonerColor),
                dbController.CreateParameter("level", prediction.TonerLevel),
                dbController.CreateParameter("emptyDate", prediction.DateOfEmpty),
                dbController.CreateParameter("lowDate", prediction.DateOfLow),
                dbController.CreateParameter("pagesToEmpty", prediction.PagesToEmpty),
                dbController.CreateParameter("addedTime", prediction.AddedTime)
            };
        }

        /// <summary>
        /// Insert for a counters row: the device id and a build-time added_time, followed by all
        /// shared counter values.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCountersParams(IDbController dbController, string deviceId, DeviceCounters counters)
        {
            // Concat keeps the order: the two leading parameters come first, then the values in
            // the order CreateCounterValueParams lists them.
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("added_time", DateTime.UtcNow)
            }.Concat(CreateCounterValueParams(dbController, counters)).ToArray();
        }

        /// <summary>
        /// Update by row id. The values come first, then a refreshed added_time and the id, so the
        /// row's time shows the latest write.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateCountersParams(IDbController dbController, string deviceId, int id, DeviceCounters counters)
        {
            // The trailing array holds added_time and id. The update query needs "id" as its key
            // placeholder.
            return CreateCounterValueParams(dbController, counters).Concat(new[]
            {
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("id", id)
            }).ToArray();
        }

        /// <summary>
        /// The counter values shared by the counters and gateway counters inserts and updates.
        /// </summary>
        private static IDbDataParameter[] CreateCounterValueParams(IDbController dbController, DeviceCounters counters)
        {
            // Plain and gateway counter builders both call this. The gateway callers pass a
            // DeviceCountersGateway, so both tables use the same placeholder names for these
            // values. Every value is passed as given, so the nullability and range of each column
            // follow the DeviceCounters properties.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("copier_black_and_white", counters.CopierBlackAndWhite),
                dbController.CreateParameter("copier_full_color", counters.CopierFullColor),
                dbController.CreateParameter("copier_full_color_low", counters.CopierFullColorLow),
                dbController.CreateParameter("copier_full_color_middle", counters.CopierFullColorMiddle),
                dbController.CreateParameter("copier_full_color_high", counters.CopierFullColorHigh),
                dbController.CreateParameter("copier_single_color", counters.CopierSingleColor),
                dbController.CreateParameter("printer_black_and_white", counters.PrinterBlackAndWhite),
                dbController.CreateParameter("printer_full_color", counters.PrinterFullColor),
                dbController.CreateParameter("printer_full_color_low", counters.PrinterFullColorLow),
                dbController.CreateParameter("printer_full_color_middle", counters.PrinterFullColorMiddle),
                dbController.CreateParameter("printer_full_color_high", counters.PrinterFullColorHigh),
                dbController.CreateParameter("fax_black_and_white", counters.FaxBlackAndWhite),
                dbController.CreateParameter("total_total", counters.TotalTotal),
                dbController.CreateParameter("a3_black_and_white", counters.A3BlackAndWhite),
                dbController.CreateParameter("a3_full_color", counters.A3FullColor),
                dbController.CreateParameter("a3_full_color_low", counters.A3FullColorLow),
                dbController.CreateParameter("a3_full_color_middle", counters.A3FullColorMiddle),
                dbController.CreateParameter("a3_full_color_high", counters.A3FullColorHigh),
                dbController.CreateParameter("a3_single_color", counters.A3SingleColor),
                dbController.CreateParameter("b4_black_and_white", counters.B4BlackAndWhite),
                dbController.CreateParameter("b4_full_color", counters.B4FullColor),
                dbController.CreateParameter("b4_full_color_low", counters.B4FullColorLow),
                dbController.CreateParameter("b4_full_color_middle", counters.B4FullColorMiddle),
                dbController.CreateParameter("b4_full_color_high", counters.B4FullColorHigh),
                dbController.CreateParameter("b4_single_color", counters.B4SingleColor),
                dbController.CreateParameter("a4_black_and_white", counters.A4BlackAndWhite),
                dbController.CreateParameter("a4_full_color", counters.A4FullColor),
                dbController.CreateParameter("a4_full_color_low", counters.A4FullColorLow),
                dbController.CreateParameter("a4_full_color_middle", counters.A4FullColorMiddle),
                dbController.CreateParameter("a4_full_color_high", counters.A4FullColorHigh),
                dbController.CreateParameter("a4_single_color", counters.A4SingleColor),
                dbController.CreateParameter("b5_black_and_white", counters.B5BlackAndWhite),
                dbController.CreateParameter("b5_full_color", counters.B5FullColor),
                dbController.CreateParameter("b5_full_color_low", counters.B5FullColorLow),
                dbController.CreateParameter("b5_full_color_middle", counters.B5FullColorMiddle),
                dbController.CreateParameter("b5_full_color_high", counters.B5FullColorHigh),
                dbController.CreateParameter("b5_single_color", counters.B5SingleColor),
                dbController.CreateParameter("a5_black_and_white", counters.A5BlackAndWhite),
                dbController.CreateParameter("a5_full_color", counters.A5FullColor),
                dbController.CreateParameter("a5_full_color_low", counters.A5FullColorLow),
                dbController.CreateParameter("a5_full_color_middle", counters.A5FullColorMiddle),
                dbController.CreateParameter("a5_full_color_high", counters.A5FullColorHigh),
                dbController.CreateParameter("a5_single_color", counters.A5SingleColor),
                dbController.CreateParameter("folio_black_and_white", counters.FolioBlackAndWhite),
                dbController.CreateParameter("folio_full_color", counters.FolioFullColor),
                dbController.CreateParameter("folio_full_color_low", counters.FolioFullColorLow),
                dbController.CreateParameter("folio_full_color_middle", counters.FolioFullColorMiddle),
                dbController.CreateParameter("folio_full_color_high", counters.FolioFullColorHigh),
                dbController.CreateParameter("folio_single_color", counters.FolioSingleColor),
                dbController.CreateParameter("ledger_black_and_white", counters.LedgerBlackAndWhite),
                dbController.CreateParameter("ledger_full_color", counters.LedgerFullColor),
                dbController.CreateParameter("ledger_full_color_low", counters.LedgerFullColorLow),
                dbController.CreateParameter("ledger_full_color_middle", counters.LedgerFullColorMiddle),
                dbController.CreateParameter("ledger_full_color_high", counters.LedgerFullColorHigh),
                dbController.CreateParameter("ledger_single_color", counters.LedgerSingleColor),
                dbController.CreateParameter("legal_black_and_white", counters.LegalBlackAndWhite),
                dbController.CreateParameter("legal_full_color", counters.LegalFullColor),
                dbController.CreateParameter("legal_full_color_low", counters.LegalFullColorLow),
                dbController.CreateParameter("legal_full_color_middle", counters.LegalFullColorMiddle),
                dbController.CreateParameter("legal_full_color_high", counters.LegalFullColorHigh),
                dbController.CreateParameter("legal_single_color", counters.LegalSingleColor),
                dbController.CreateParameter("letter_black_and_white", counters.LetterBlackAndWhite),
                dbController.CreateParameter("letter_full_color", counters.LetterFullColor),
                dbController.CreateParameter("letter_full_color_low", counters.LetterFullColorLow),
                dbController.CreateParameter("letter_full_color_middle", counters.LetterFullColorMiddle),
                dbController.CreateParameter("letter_full_color_high", counters.LetterFullColorHigh),
                dbController.CreateParameter("letter_single_color", counters.LetterSingleColor),
                dbController.CreateParameter("statement_black_and_white", counters.StatementBlackAndWhite),
                dbController.CreateParameter("statement_full_color", counters.StatementFullColor),
                dbController.CreateParameter("statement_full_color_low", counters.StatementFullColorLow),
                dbController.CreateParameter("statement_full_color_middle", counters.StatementFullColorMiddle),
                dbController.CreateParameter("statement_full_color_high", counters.StatementFullColorHigh),
                dbController.CreateParameter("statement_single_color", counters.StatementSingleColor),
                dbController.CreateParameter("banner1_black_and_white", counters.Banner1BlackAndWhite),
                dbController.CreateParameter("banner1_full_color", counters.Banner1FullColor),
                dbController.CreateParameter("banner1_full_color_low", counters.Banner1FullColorLow),
                dbController.CreateParameter("banner1_full_color_middle", counters.Banner1FullColorMiddle),
                dbController.CreateParameter("banner1_full_color_high", counters.Banner1FullColorHigh),
                dbController.CreateParameter("banner1_single_color", counters.Banner1SingleColor),
                dbController.CreateParameter("banner2_black_and_white", counters.Banner2BlackAndWhite),
                dbController.CreateParameter("banner2_full_color", counters.Banner2FullColor),
                dbController.CreateParameter("banner2_full_color_low", counters.Banner2FullColorLow),
                dbController.CreateParameter("banner2_full_color_middle", counters.Banner2FullColorMiddle),
                dbController.CreateParameter("banner2_full_color_high", counters.Banner2FullColorHigh),
                dbController.CreateParameter("banner2_single_color", counters.Banner2SingleColor),
                dbController.CreateParameter("other1_black_and_white", counters.Other1BlackAndWhite),
                dbController.CreateParameter("other1_full_color", counters.Other1FullColor),
                dbController.CreateParameter("other1_full_color_low", counters.Other1FullColorLow),
                dbController.CreateParameter("other1_full_color_middle", counters.Other1FullColorMiddle),
                dbController.CreateParameter("other1_full_color_high", counters.Other1FullColorHigh),
                dbController.CreateParameter("other1_single_color", counters.Other1SingleColor),
                dbController.CreateParameter("other2_black_and_white", counters.Other2BlackAndWhite),
                dbController.CreateParameter("other2_full_color", counters.Other2FullColor),
                dbController.CreateParameter("other2_full_color_low", counters.Other2FullColorLow),
                dbController.CreateParameter("other2_full_color_middle", counters.Other2FullColorMiddle),
                dbController.CreateParameter("other2_full_color_high", counters.Other2FullColorHigh),
                dbController.CreateParameter("other2_single_color", counters.Other2SingleColor),
                dbController.CreateParameter("simplex_total", counters.SimplexTotal),
                dbController.CreateParameter("duplex_total", counters.DuplexTotal),
                dbController.CreateParameter("duplex_one_side", counters.DuplexOneSided),
                dbController.CreateParameter("duplex_two_side", counters.DuplexTwoSided),
                dbController.CreateParameter("oneinone_total", counters.OneInOneTotal),
                dbController.CreateParameter("twoinone_total", counters.TwoInOneTotal),
                dbController.CreateParameter("fourinone_total", counters.FourInOneTotal),
                dbController.CreateParameter("copier_total_scaned", counters.CopierTotalScaned),
                dbController.CreateParameter("fax_total_scaned", counters.FaxTotalScaned),
                dbController.CreateParameter("other_total_scaned", counters.OtherTotalScaned),
                dbController.CreateParameter("total_copier", counters.TotalCopierPagesResult),
                dbController.CreateParameter("total_black_white", counters.TotalBlackWhiteResult),
                dbController.CreateParameter("total_full_color", counters.TotalFullColorResult),
                dbController.CreateParameter("full_color_level1", counters.FullColorPrintedPagesLevel1),
                dbController.CreateParameter("full_color_level2", counters.FullColorPrintedPagesLevel2),
                dbController.CreateParameter("full_color_level3", counters.FullColorPrintedPagesLevel3),
                dbController.CreateParameter("total_single_color", counters.TotalSingleColorResult),
                dbController.CreateParameter("total_printed", counters.TotalPrintedPagesResult),
                dbController.CreateParameter("total_scanned", counters.TotalScannedPagesResult),
                dbController.CreateParameter("a3_total", counters.A3Total),
                dbController.CreateParameter("b4_total", counters.B4Total),
                dbController.CreateParameter("a4_total", counters.A4Total),
                dbController.CreateParameter("b5_total", counters.B5Total),
                dbController.CreateParameter("a5_total", counters.A5Total),
                dbController.CreateParameter("folio_total", counters.FolioTotal),
                dbController.CreateParameter("ledger_total", counters.LedgerTotal),
                dbController.CreateParameter("legal_total", counters.LegalTotal),
                dbController.CreateParameter("letter_total", counters.LetterTotal),
                dbController.CreateParameter("statement_total", counters.StatementTotal),
                dbController.CreateParameter("banner1_total", counters.Banner1Total),
                dbController.CreateParameter("banner2_total", counters.Banner2Total),
                dbController.CreateParameter("other1_total", counters.Other1Total),
                dbController.CreateParameter("other2_total", counters.Other2Total)
            };
        }

        /// <summary>
        /// Gateway counters insert. A null valueUpdated falls back to UtcNow, and added_time is
        /// always UtcNow from a separate call. The shared counter values follow, then the
        /// gateway-only values, so the insert query needs placeholders for all three groups.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCountersGatewayParams(IDbController dbController, string deviceId, DeviceCountersGateway counters, DateTime? valueUpdated)
        {
            // The order is: three leading parameters, then CreateCounterValueParams, then
            // CreateGatewayCounterValueParams, each joined by Concat.
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("value_updated", valueUpdated ?? DateTime.UtcNow)
            }.Concat(CreateCounterValueParams(dbController, counters)).Concat(CreateGatewayCounterValueParams(dbController, counters)).ToArray();
        }

        /// <summary>
        /// The update joins the shared and gateway-only values, then appends a fresh added_time and
        /// the row id. value_updated is not included, unlike in the insert.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateCountersGatewayParams(IDbController dbController, string deviceId, int id, DeviceCountersGateway counters)
        {
            // Both value builders receive the same counters object, so the plain and gateway-only
            // columns of one row always come from one reading.
            return CreateCounterValueParams(dbController, counters).Concat(CreateGatewayCounterValueParams(dbController, counters)).Concat(new[]
            {
                dbController.CreateParameter("added_time", DateTime.UtcNow),
                dbController.CreateParameter("id", id)
            }).ToArray();
        }

        /// <summary>
        /// The counter values only the gateway counters carry.
        /// </summary>
        private static IDbDataParameter[] CreateGatewayCounterValueParams(IDbController dbController, DeviceCountersGateway counters)
        {
            // Values present only on the gateway counters. The insert and update for gateway
            // counters both add them after the shared counter values.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("copier_sum", counters.CopierSum),
                dbController.CreateParameter("copier_two_color", counters.CopierTwoColor),
                dbController.CreateParameter("printer_sum", counters.PrinterSum),
                dbController.CreateParameter("printer_two_color", counters.PrinterTwoColor),
                dbController.CreateParameter("printer_single_color", counters.PrinterSingleColor),
                dbController.CreateParameter("fax_total", counters.FaxTotal),
                dbController.CreateParameter("fax_sum", counters.FaxSum),
                dbController.CreateParameter("other_total", counters.OtherTotal),
                dbController.CreateParameter("other_sum", counters.OtherSum),
                dbController.CreateParameter("other_full_color", counters.OtherFullColor),
                dbController.CreateParameter("other_two_color", counters.OtherTwoColor),
                dbController.CreateParameter("other_single_color", counters.OtherSingleColor),
                dbController.CreateParameter("total_sum", counters.TotalSum),
                dbController.CreateParameter("total_two_color", counters.TotalTwoColor),
                dbController.CreateParameter("total_low", counters.TotalLow),
                dbController.CreateParameter("total_middle", counters.TotalMiddle),
                dbController.CreateParameter("total_high", counters.TotalHigh),
                dbController.CreateParameter("large_total", counters.LargeTotal),
                dbController.CreateParameter("large_black_white", counters.LargeBlackAndWhite),
                dbController.CreateParameter("large_sum", counters.LargeSum),
                dbController.CreateParameter("large_full_color", counters.LargeFullColor),
                dbController.CreateParameter("large_two_color", counters.LargeTwoColor),
                dbController.CreateParameter("large_single_color", counters.LargeSingleColor),
                dbController.CreateParameter("duplex_large", counters.DuplexLarge),
                dbController.CreateParameter("duplex_double_click", counters.DuplexDoubleClick),
                dbController.CreateParameter("scanned_copier_black_white", counters.ScannedCopierBlackAndWhite),
                dbController.CreateParameter("scanned_copier_sum", counters.ScannedCopierSum),
                dbController.CreateParameter("scanned_fax_black_white", counters.ScannedFaxBlackAndWhite),
                dbController.CreateParameter("scanned_fax_sum", counters.ScannedFaxSum),
                dbController.CreateParameter("scanned_email_total", counters.ScannedEmailTotal),
                dbController.CreateParameter("scanned_email_black_white", counters.ScannedEmailBlackAndWhite),
                dbController.CreateParameter("scanned_email_sum", counters.ScannedEmailSum),
                dbController.CreateParameter("scanned_net_total", counters.ScannedNetTotal),
                dbController.CreateParameter("scanned_net_black_white", counters.ScannedNetBlackAndWhite),
                dbController.CreateParameter("scanned_net_sum", counters.ScannedNetSum),
                dbController.CreateParameter("scanned_total_black_white", counters.ScannedTotalBlackAndWhite),
                dbController.CreateParameter("scanned_total_sum", counters.ScannedTotalSum),
                dbController.CreateParameter("usage_print_total", counters.UsagePrintTotal),
                dbController.CreateParameter("usage_print_black_white", counters.UsagePrintBlackAndWhite),
                dbController.CreateParameter("usage_print_sum", counters.UsagePrintSum),
                dbController.CreateParameter("usage_print_full_color", counters.UsagePrintFullColor),
                dbController.CreateParameter("usage_print_two_color", counters.UsagePrintTwoColor),
                dbController.CreateParameter("usage_print_single_color", counters.UsagePrintSingleColor),
                dbController.CreateParameter("usage_scan_total", counters.UsageScanTotal),
                dbController.CreateParameter("usage_scan_black_white", counters.UsageScanBlackAndWhite),
                dbController.CreateParameter("usage_scan_sum", counters.UsageScanSum),
                dbController.CreateParameter("usage_professional_total", counters.UsageProfessionalTotal),
                dbController.CreateParameter("usage_professional_accent_total", counters.UsageProfessionalAccentTotal),
                dbController.CreateParameter("usage_office_total", counters.UsageOfficeTotal),
                dbController.CreateParameter("usage_office_accent_total", counters.UsageOfficeAccentTotal),
                dbController.CreateParameter("other_develop_total", counters.OtherDevelopTotal),
                dbController.CreateParameter("other_develop_black_white", counters.OtherDevelopBlackAndWhite),
                dbController.CreateParameter("other_develop_sum", counters.OtherDevelopSum),
                dbController.CreateParameter("other_staple_total", counters.OtherStapleTotal),
                dbController.CreateParameter("other_double_click_total", counters.OtherDoubleClickTotal),
                dbController.CreateParameter("other_double_click_black_white", counters.OtherDoubleClickBlackAndWhite),
                dbController.CreateParameter("other_double_click_sum", counters.OtherDoubleClickSum),
                dbController.CreateParameter("other_double_click_full_color", counters.OtherDoubleClickFullColor),
                dbController.CreateParameter("other_double_click_two_color", counters.OtherDoubleClickTwoColor),
                dbController.CreateParameter("other_double_click_single_color", counters.OtherDoubleClickSingleColor),
                dbController.CreateParameter("other_fax_send_total", counters.OtherFaxSendTotal),
                dbController.CreateParameter("other_fax_receive_total", counters.OtherFaxReceiveTotal),
                dbController.CreateParameter("other_configuration_total", counters.OtherConfigurationTotal),
                dbController.CreateParameter("other_linear_feet_total", counters.OtherLinearFeetTotal),
                dbController.CreateParameter("life_count_total", counters.LifeCountTotal),
                dbController.CreateParameter("color_life_count_total", counters.ColorLifeCountTotal),
                dbController.CreateParameter("other_black_white", counters.OtherBlackAndWhite)
            };
        }

        /// <summary>
        /// Writes the values extracted from a device into its device row. The authentication mode
        /// and import status are stored as their int values, and device_id is last as the key.
        /// </summary>
        internal static IDbDataParameter[] GetUpdateDeviceTableParameters(IDbController dbController, string deviceId, GeneralDeviceExtractionProperties properties)
        {
            // pnp_id, is_tdrs_device, time_zone and display_language are passed as read from the
            // properties, with no conversion.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("sys_location", properties.SysLocation),
                dbController.CreateParameter("print_speed", properties.PrintSpeed),
                dbController.CreateParameter("asset_number", properties.AssetNumber),
                dbController.CreateParameter("authenticate_mode", (int)properties.AuthenticationMode),
                dbController.CreateParameter("equipment_id", properties.EquipmentId),
                dbController.CreateParameter("import_status", (int)properties.ImportStatus),
                dbController.CreateParameter("pnp_id", properties.PnpId),
                dbController.CreateParameter("is_tdrs_device", properties.IsTdrsDevice),
                dbController.CreateParameter("time_zone", properties.TimeZone),
                dbController.CreateParameter("display_language", properties.DisplayLanguage),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// The memory upsert uses a mixed naming style: some names are camelCase ("deviceId",
        /// "totalMemory", "hddSsdFreeSpace", "ramDisk") and others snake_case. Each must match the
        /// query placeholders exactly.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceMemoryParams(IDbController dbController, string deviceId, DeviceMemory memory)
        {
            // "optionRomCapacity" is filled from the OperationRomCapacity property. Keep that
            // pairing when editing either side.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("totalMemory", memory.TotalMemory),
                dbController.CreateParameter("total_memory_used_size", memory.TotalMemoryUsedSize),
                dbController.CreateParameter("total_memory_write_protect", memory.TotalMemoryWriteProtect),
                dbController.CreateParameter("hddSsdFreeSpace", memory.HddssdFreeSpace),
                dbController.CreateParameter("hdd_ssd_capacity", memory.HddssdCapacity),
                dbController.CreateParameter("memoryCardFreeSpace", memory.MemoryCardFreeSpace),
                dbController.CreateParameter("memory_card_capacity", memory.MemoryCardCapacity),
                dbController.CreateParameter("memory_card_used_size", memory.MemoryCardUsedSize),
                dbController.CreateParameter("memory_card_write_protect", memory.MemoryCardWriteProtect),
                dbController.CreateParameter("optionRomCapacity", memory.OperationRomCapacity),
                dbController.CreateParameter("ramDisk", memory.RamDisk),
                dbController.CreateParameter("ramDiskCapacity", memory.RamDiskCapacity),
                dbController.CreateParameter("ram_disk_used_size", memory.RamDiskUsedSize),
                dbController.CreateParameter("ram_disk_write_protect", memory.RamDiskWriteProtect),
                dbController.CreateParameter("sd_card_free_space", memory.SdCardFreeSpace),
                dbController.CreateParameter("sd_card_capacity", memory.SdCardCapacity),
                dbController.CreateParameter("sd_card_used_size", memory.SdCardUsedSize),
                dbController.CreateParameter("sd_card_write_protect", memory.SdCardWriteProtect),
                dbController.CreateParameter("hdd_capacity", memory.HddCapacity),
                dbController.CreateParameter("hdd_used_size", memory.HddUsedSize),
                dbController.CreateParameter("hdd_write_protect", memory.HddWriteProtect),
                dbController.CreateParameter("ssd_capacity", memory.SsdCapacity),
                dbController.CreateParameter("ssd_used_size", memory.SsdUsedSize),
                dbController.CreateParameter("ssd_write_protect", memory.SsdWriteProtect),
                dbController.CreateParameter("usb_capacity", memory.UsbCapacity),
                dbController.CreateParameter("usb_used_size", memory.UsbUsedSize),
                dbController.CreateParameter("usb_write_protect", memory.UsbWriteProtect)
            };
        }

        /// <summary>
        /// The capability flags are passed as given. "color_mono", "support_duplexer",
        /// "support_hdd_ssd", "support_fax" and "is_optional_hdd_installed" reuse the names from
        /// the base-info insert, so both builders feed the same columns.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceCapabilityParams(IDbController dbController, string deviceId, DeviceCapability capability)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("color_mono", capability.IsColor),
                dbController.CreateParameter("support_duplexer", capability.IsSupportDuplex),
                dbController.CreateParameter("support_hdd_ssd", capability.IsSupportHddSsd),
                dbController.CreateParameter("support_scanner", capability.IsSupportScanner),
                dbController.CreateParameter("support_fax", capability.IsSupportFax),
                dbController.CreateParameter("support_staple", capability.IsSupportStaple),
                dbController.CreateParameter("support_punch", capability.IsSupportPunch),
                dbController.CreateParameter("support_address_book", capability.IsSupportAddressBook),
                dbController.CreateParameter("support_document_box", capability.IsSupportDocumentBox),
                dbController.CreateParameter("support_user_list", capability.IsSupportUserList),
                dbController.CreateParameter("support_job_log", capability.IsSupportJobLog),
                dbController.CreateParameter("is_scan_extension_activated", capability.IsScanExtensionActivated),
                dbController.CreateParameter("is_pdf_searchable", capability.IsPdfSearchable),
                dbController.CreateParameter("is_optional_hdd_installed", capability.IsOptionalHddInstalled),
                dbController.CreateParameter("is_ssl_supported", capability.IsSslSupported),
                dbController.CreateParameter("is_ssl_enabled", capability.IsSslEnabled)
            };
        }

        /// <summary>
        /// Updates the wireless fields and host name, keyed by device id. The signal strength is
        /// stored as its int value, and the other wireless properties are passed as they are.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceBaseInfoParams(IDbController dbController, string deviceId, DeviceWirelessProperties wirelessProperties, string hostName)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("wifi_supported", wirelessProperties.WiFiSupported),
                dbController.CreateParameter("connection_status", wirelessProperties.ConnectionStatus),
                dbController.CreateParameter("network_name", wirelessProperties.NetworkName),
                dbController.CreateParameter("signal_strength", (int)wirelessProperties.SignalStrength),
                dbController.CreateParameter("host_name", hostName),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// The IPv6 stateless addresses and their prefix lengths are stored as comma-separated lists.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceNetworkInfoDbParams(IDbController dbController, string deviceId, NetworkInfo networkInfo)
        {
            // Missing IPv4, IPv6, wireless and Wi-Fi sections are replaced with freshly
            // constructed empty objects. Every parameter is then created, and the property reads
            // below do not throw on a null section. A null networkInfo itself still throws at this
            // line.
            var ipV4 = networkInfo.IpV4 ?? new IpV4Info();
            var ipV6 = networkInfo.IpV6 ?? new IpV6Info();
            var wireless = networkInfo.WirelessInfo ?? new WirelessLanInfo();
            var wiFi = networkInfo.WiFiInfo ?? new WiFiInfo();
            // ethernet_mode and the security fields are cast to int?, so an absent value stays
            // null. The stateless address lists are joined with commas: two entries give "a,b", an
            // empty list gives an empty string, and a null list gives a null parameter.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ethernet_mode", (int?)networkInfo.EthernetMode),
                dbController.CreateParameter("ipv4_is_used", ipV4.IsUsed),
                dbController.CreateParameter("ipv4_dhcp", ipV4.Dhcp),
                dbController.CreateParameter("ipv4_auto_ip", ipV4.AutoIp),
                dbController.CreateParameter("ipv4_ip_address", ipV4.IpAddress),
                dbController.CreateParameter("ipv4_subnet_mask", ipV4.SubnetMask),
                dbController.CreateParameter("ipv4_default_gateway", ipV4.DefaultGateway),
                dbController.CreateParameter("ipv4_domain_name", ipV4.DomainName),
                dbController.CreateParameter("ipv4_primary_dns", ipV4.PrimaryDnsServer),
                dbController.CreateParameter("ipv4_secondary_dns", ipV4.SecondaryDnsServer),
                dbController.CreateParameter("ipv6_is_used", ipV6.IsUsed),
                dbController.CreateParameter("ipv6_ra", ipV6.Ra),
                dbController.CreateParameter("ipv6_dhcp", ipV6.Dhcp),
                dbController.CreateParameter("ipv6_manual_ip", ipV6.ManualIpAddress),
                dbController.CreateParameter("ipv6_manual_ip_pref_length", ipV6.ManualIpAddressPrefixLength),
                dbController.CreateParameter("ipv6_linklocal_ip", ipV6.LinkLocalIpAddress),
                dbController.CreateParameter("ipv6_stateless_ip", ipV6.StatelessIpAddress == null ? null : string.Join(",", ipV6.StatelessIpAddress)),
                dbController.CreateParameter("ipv6_stateless_ip_pref_length", ipV6.StatelessIpAddressPrefixLength == null ? null : string.Join(",", ipV6.StatelessIpAddressPrefixLength)),
                dbController.CreateParameter("ipv6_stateful_ip", ipV6.StatefulIpAddress),
                dbController.CreateParameter("ipv6_stateful_ip_pref_length", ipV6.StatefulIpAddressPrefixLength),
                dbController.CreateParameter("ipv6_default_gateway", ipV6.DefaultGateway),
                dbController.CreateParameter("ipv6_domain_name", ipV6.DomainName),
                dbController.CreateParameter("ipv6_primary_dns", ipV6.PrimaryDnsServer),
                dbController.CreateParameter("ipv6_secondary_dns", ipV6.SecondaryDnsServer),
                dbController.CreateParameter("wireless_mode", wireless.WirelessLanMode),
                dbController.CreateParameter("wireless_connection_status", wireless.ConnectionStatus),
                dbController.CreateParameter("wireless_ssid", wireless.Ssid),
                dbController.CreateParameter("wireless_security", (int?)wireless.Security),
                dbController.CreateParameter("wireless_channel", wireless.Channel),
                dbController.CreateParameter("wireless_rssi", wireless.Rssi),
                dbController.CreateParameter("wifi_mode", wiFi.WiFiDirectMode),
                dbController.CreateParameter("wifi_device_name", wiFi.DeviceName),
                dbController.CreateParameter("wifi_ssid", wiFi.Ssid),
                dbController.CreateParameter("wifi_security", (int?)wiFi.Security),
                dbController.CreateParameter("wifi_pre_shared_key", wiFi.PreSharedKey),
                dbController.CreateParameter("wifi_channel", wiFi.Channel),
                dbController.CreateParameter("interface_type", networkInfo.NetworkInterfaceType)
            };
        }

        /// <summary>
        /// One row per Wi-Fi client of a device, holding the client's MAC address and name.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceWiFiClientDbParams(IDbController dbController, string deviceId, WiFiClient client)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("mac_address", client.MacAddress),
                dbController.CreateParameter("wifi_device_name", client.DeviceName)
            };
        }

        /// <summary>
        /// FieryInfo may be null, and then both Fiery parameters are null through ?.. The HyPAS API
        /// version and the app limits are passed as given.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceFunctionalityDbParams(IDbController dbController, string deviceId, GeneralDeviceExtractionProperties properties)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("fiery_name", properties.FieryInfo?.Name),
                dbController.CreateParameter("fiery_absolute_name", properties.FieryInfo?.AbsoluteName),
                dbController.CreateParameter("hypas_api_version", properties.HyPasApiVersion),
                dbController.CreateParameter("hypas_max_apps", properties.MaxHyPasApps),
                dbController.CreateParameter("hypas_max_apps_for_mobile", properties.MaxHyPasAppsForMobile)
            };
        }

        /// <summary>
        /// The function type is an int chosen by the caller, with no enum cast here.
        /// </summary>
        internal static IDbDataParameter[] CreateDevicePolicyManagerFunctionDbParams(IDbController dbController, string deviceId, int functionType)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("function_type", functionType)
            };
        }

        /// <summary>
        /// One emulation entry per call, with its name and number.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceEmulationInfoDbParams(IDbController dbController, string deviceId, EmulationInfo emulation)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("name", emulation.Name),
                dbController.CreateParameter("emulation_number", emulation.EmulationNumber)
            };
        }

        /// <summary>
        /// The option type is passed as given, without an int cast.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceOptionSerialNumberDbParams(IDbController dbController, string deviceId, OptionSnInfo option)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", option.Type),
                dbController.CreateParameter("serial_number", option.SerialNumber)
            };
        }

        /// <summary>
        /// The feature type is an int supplied by the caller.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceRemoteMaintenanceFeatureDbParams(IDbController dbController, string deviceId, int featureType)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("feature_type", featureType)
            };
        }

        /// <summary>
        /// The USB device type is an int supplied by the caller.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceUsbDevicesDbParams(IDbController dbController, string deviceId, int usbDeviceType)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("usb_device_type", usbDeviceType)
            };
        }

        /// <summary>
        /// The default unit type is stored as its int value, next to the unit's serial number.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceDefaultUnitDbParams(IDbController dbController, string deviceId, DefaultUnit defaultUnit)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("unit_type", (int)defaultUnit.DefaultUnitType),
                dbController.CreateParameter("serial_number", defaultUnit.SerialNumber)
            };
        }

        /// <summary>
        /// unit.Type is cast to int?, so a unit without a type stores null instead of failing.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceOptionUnitParams(IDbController dbController, string deviceId, DeviceOptionUnit unit)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("unit_category", unit.Category),
                dbController.CreateParameter("unit_name", unit.Name),
                dbController.CreateParameter("type", (int?)unit.Type),
                dbController.CreateParameter("max_capacity", unit.MaxCapacity)
            };
        }

        /// <summary>
        /// "media_Type" has a capital T, unlike the other names. It must match the query
        /// placeholder as written.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceMediaInputParams(IDbController dbController, string deviceId, DeviceMediaInput mediaInput)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("media_name", mediaInput.MediaName),
                dbController.CreateParameter("media_size", mediaInput.MediaSize),
                dbController.CreateParameter("media_Type", mediaInput.MediaType),
                dbController.CreateParameter("media_capacity", mediaInput.MediaCapacity),
                dbController.CreateParameter("media_level", mediaInput.MediaLevel)
            };
        }

        /// <summary>
        /// Stores one panel message text for a device.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertPanelMessageParams(IDbController dbController, string deviceId, string panelMessage)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("panel_message", panelMessage)
            };
        }

        /// <summary>
        /// The toner install pattern is stored as its int value, and device_id comes last as the
        /// key.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonerInstallPatternInformationParameters(IDbController dbController, string deviceId, DeviceTonerPattern tonerPattern)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("toner_pattern", (int)tonerPattern),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// The assigned protocols are stored as one flag value.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCertificateParams(IDbController dbController, string deviceId, DeviceCertificate certificate)
        {
            // The assigned protocols are folded into one int with bitwise OR. Protocols with
            // values 1 and 4 give 5, and duplicates change nothing. An empty list yields 0 (the
            // Aggregate seed), while a null list yields a null parameter through ?.. The status is
            // stored as its int value.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("certificate_number", certificate.CertificateNumber),
                dbController.CreateParameter("thumbprint", certificate.Thumbprint),
                dbController.CreateParameter("status", (int)certificate.Status),
                dbController.CreateParameter("assigned_protocols", certificate.AssignedProtocols?.Aggregate(0, (flags, protocol) => flags | (int)protocol)),
                dbController.CreateParameter("subject", certificate.Subject),
                dbController.CreateParameter("expiration_date", certificate.Expiration),
                dbController.CreateParameter("content", certificate.CertificateContent)
            };
        }

        /// <summary>
        /// The type, status and license type are stored as their int values. The remaining counts
        /// and the expiration date are passed as given.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertUpdateOptionalFunctionParams(IDbController dbController, string deviceId, OptionalFunction optionalFunction)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", (int)optionalFunction.Type),
                dbController.CreateParameter("status", (int)optionalFunction.Status),
                dbController.CreateParameter("license_type", (int)optionalFunction.LicenseType),
                dbController.CreateParameter("remaining_counts", optionalFunction.RemainingCounts),
                dbController.CreateParameter("expiration_date", optionalFunction.ExpirationDate)
            };
        }

        /// <summary>
        /// The categories are stored as a comma-separated list of their names.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertUpdateHyPASParams(IDbController dbController, string deviceId, HyPASApplication application)
        {
            // The categories are joined with commas, so two categories give "A,B". A null category
            // list becomes an empty string rather than null, unlike the IPv6 lists, which stay
            // null. The status, license, type and application state are stored as their int
            // values.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("application_id", application.Id),
                dbController.CreateParameter("name", application.Name),
                dbController.CreateParameter("status", (int)application.Status),
                dbController.CreateParameter("category", application.Category == null ? string.Empty : string.Join(",", application.Category)),
                dbController.CreateParameter("license", (int)application.LicenseType),
                dbController.CreateParameter("license_date", application.LicenseDate),
                dbController.CreateParameter("type", (int)application.Type),
                dbController.CreateParameter("version", application.Version),
                dbController.CreateParameter("remaining_trial_counts", application.RemainingTrialCounts),
                dbController.CreateParameter("expiration_date_of_trial", application.TrialExpirationDate),
                dbController.CreateParameter("application_state", (int)application.StateType)
            };
        }

        /// <summary>
        /// Pairs the device with the largest number of completed alerts the select should return.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectDeviceAlertParams(IDbController dbController, string deviceId, int maximumCompletedAlerts)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("maximum_completed_alerts", maximumCompletedAlerts)
            };
        }

        /// <summary>
        /// Marks all of a device's alerts completed with the build-time UTC as end time. device_id
        /// comes last.
        /// </summary>
        internal static IDbDataParameter[] CreateSetAllCompletedDeviceAlertsParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("end_time", DateTime.UtcNow),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Completes one alert, matched by its severity, training level, group, group index,
        /// location and code. A null EndTime falls back to the build time, so the stored end time
        /// is never null here.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateToCompletedDeviceAlertParams(IDbController dbController, string deviceId, DeviceAlert alert)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("end_time", alert.EndTime ?? DateTime.UtcNow),
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("severity_level", (int)alert.SeverityLevel),
                dbController.CreateParameter("training_level", (int)alert.TrainingLevel),
                dbController.CreateParameter("group", (int)alert.Group),
                dbController.CreateParameter("group_index", alert.GroupIndex),
                dbController.CreateParameter("location", alert.Location),
                dbController.CreateParameter("code", (int)alert.Code)
            };
        }

        /// <summary>
        /// Unlike the completion update, end_time is passed as is and may be null for an open
        /// alert. is_completed becomes 1 or 0. The code and decoded code are stored as their int
        /// values.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceAlertParams(IDbController dbController, string deviceId, DeviceAlert alert)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("is_completed", alert.IsCompleted ? 1 : 0),
                dbController.CreateParameter("severity_level", (int)alert.SeverityLevel),
                dbController.CreateParameter("training_level", (int)alert.TrainingLevel),
                dbController.CreateParameter("group", (int)alert.Group),
                dbController.CreateParameter("group_index", alert.GroupIndex),
                dbController.CreateParameter("location", alert.Location),
                dbController.CreateParameter("code", (int)alert.Code),
                dbController.CreateParameter("code_decoded", (int)alert.DecodedCode),
                dbController.CreateParameter("decoded_parameter", alert.AlertMessageParameter),
                dbController.CreateParameter("description", alert.Description),
                dbController.CreateParameter("receive_time", alert.ReceiveTime),
                dbController.CreateParameter("end_time", alert.EndTime),
                dbController.CreateParameter("total_pages", alert.TotalPageCount),
                dbController.CreateParameter("sys_up_time", alert.SysUpTime)
            };
        }

        /// <summary>
        /// Adds the device's current life counters, read through the same controller, to the alert.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceAlertWithCountersParams(IDbController dbController, string deviceId, DeviceAlert alert)
        {
            // The life counters are read through the device-id parameter array and
            // DeviceConverter.GetDeviceLifeCounters. If the select yields null, each of the three
            // counter parameters below becomes null through ?..
            var lifeCounters = dbController.Select(
                Queries.SelectDeviceLifeCountersFirebird,
                CreateDeviceIdDbParams(dbController, deviceId),
                DeviceConverter.GetDeviceLifeCounters);
            // The list starts with every alert parameter, and the collection initializer then adds
            // the three counter parameters. The insert query therefore needs the alert
            // placeholders plus "total_total", "life_count_total" and "color_life_count_total".
            var parameters = new List<IDbDataParameter>(CreateInsertDeviceAlertParams(dbController, deviceId, alert))
            {
                dbController.CreateParameter("total_total", lifeCounters?.TotalTotal),
                dbController.CreateParameter("life_count_total", lifeCounters?.LifeCountTotal),
                dbController.CreateParameter("color_life_count_total", lifeCounters?.ColorLifeCountTotal)
            };
            // Returned as an array to match the other builders.
            return parameters.ToArray();
        }

        /// <summary>
        /// Pairs a device with its last posting time, passed as given.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdLastPostTimeParameters(IDbController dbController, string deviceId, DateTime lastPostingTime)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("last_posting_time", lastPostingTime)
            };
        }

        /// <summary>
        /// Appends a WHERE clause with one IN list per non-empty criterion, joined by AND.
        /// </summary>
        private static IDbDataParameter[] AddWhereListCriteria(IDbController dbController, Dictionary<string, IEnumerable<string>> criteria, ref string query)
        {
            // Collects the parameters of every criterion in order, so their sequence follows the
            // clauses appended to the query.
            var parameters = new List<IDbDataParameter>();
            // The first criterion that has values opens the clause with " WHERE ". Each later one
            // is joined with " AND ".
            var separator = " WHERE ";
            // Criteria with a null or empty value are filtered out here. With none left, the query
            // is unchanged and the returned array is empty.
            foreach (var criterion in criteria.Where(c => c.Value != null && c.Value.Any()))
            {
                // The separator is written before AddListCriteria appends its own part. Two
                // non-empty criteria give query + " WHERE " + first part + " AND " + second part.
                query += separator;
                // The values are materialised with ToList, and the key is passed as the column
                // name. AddListCriteria also appends to the query through ref.
                parameters.AddRange(AddListCriteria(dbController, criterion.Value.ToList(), criterion.Key, ref query));
                // From here on every further criterion is joined with AND.
                separator = " AND ";
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Finds the max capacity of one colorant's toner among the general consumables.
        /// </summary>
        private static int? GetTonerMaxCapacity(TonersGateway toners, TonerColorant colorant)
        {
            // Returns null when the consumable list is null or no toner with that colorant exists.
            // If several toners share the colorant, the first in the list wins.
            return toners.GeneralConsumables?
                .FirstOrDefault(consumable => consumable.Type == ConsumableType.Toner && consumable.Colorant == colorant)?
                .MaxCapacity;
        }
    }
}
