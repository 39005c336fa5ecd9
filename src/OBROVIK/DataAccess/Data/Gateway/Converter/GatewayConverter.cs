/*
 * Turns the rows of an IDataReader into gateway and device objects: agent settings, device
 * registration data, optional functions, option units, HyPAS applications, adaptor parameters,
 * consumables, page counters, current alerts and registered device ids. Two shapes recur: list
 * readers call Read until it returns false and collect one object per row, while single-row
 * readers return the first row or null when there is none. Per-row helpers read the current row by
 * column name and never advance the reader, so a row must already be selected by Read before they
 * run. Null handling varies by column, from IsDBNull guards and the nullable extension readers to
 * plain getters with no guard. Undefined enum numbers fall back to fixed defaults. The reader is
 * neither closed nor disposed here, so it stays with the caller.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.Gateway;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.Gateway.Model;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.DataAccess.Data.DeviceRegistration.Models;
using OBROVIK.DataAccess.Data.Device.Models;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.HyPASApplications;

namespace OBROVIK.DataAccess.Data.Gateway.Converter
{
    /// <summary>
    /// Holds only static members, so the class is used as a set of mapping functions and keeps no
    /// state between calls; each method works only on the reader it is given.
    /// </summary>
    public class GatewayConverter
    {
        /// <summary>
        /// Generic row loop: convertOneRow is called once for each row, after Read has moved to it,
        /// and the results keep the reader's row order. A reader with no rows gives an empty list,
        /// never null. The reader ends up fully consumed, so it cannot be read again afterwards.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var models = new List<T>();

            // Read both advances to the next row and reports whether one exists, so the delegate
            // always sees a valid current row.
            while (dataReader.Read())
            {
                T model = convertOneRow(dataReader);
                models.Add(model);
            }

            return models;
        }

        /// <summary>
        /// Every row is converted before FirstOrDefault picks one, so with several rows only the
        /// first survives and the rest are built and discarded. With no rows the result is null,
        /// which callers have to handle.
        /// </summary>
        internal static AgentSettingsInfo GetAgentSettingsInfo(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, AgentSettings).FirstOrDefault();
        }

        /// <summary>
        /// Maps the current row to agent settings. All columns here use plain GetString and
        /// GetInt32 with no IsDBNull check, unlike getData, so every one of them has to hold a
        /// value in the row.
        /// </summary>
        private static AgentSettingsInfo AgentSettings(IDataReader dataReader)
        {
            // The two mode columns are stored as integers and cast straight to their enums with no
            // Enum.IsDefined check, so a number outside the enum still becomes an enum value
            // rather than a fallback.
            var agentSettingsInfo = new AgentSettingsInfo
            {
                AgentId = dataReader.GetString(dataReader.GetOrdinal("agent_id")),
                DeviceRestURL = dataReader.GetString(dataReader.GetOrdinal("device_rest_url")),
                UserName = dataReader.GetString(dataReader.GetOrdinal("user_name")),
                Password = dataReader.GetString(dataReader.GetOrdinal("password")),
                Description = dataReader.GetString(dataReader.GetOrdinal("description")),
                AccessCode = dataReader.GetString(dataReader.GetOrdinal("access_code")),
                ConnectionMode = (OBROVIK.Utility.DomainModel.Gateway.ConnectionMode)dataReader.GetInt32(dataReader.GetOrdinal("connection_mode")),
                DeviceRegistraionMode = (OBROVIK.Utility.DomainModel.Gateway.DeviceRegistrationMode)dataReader.GetInt32(dataReader.GetOrdinal("device_registration_mode")),
                AccessToken = dataReader.GetString(dataReader.GetOrdinal("access_token")),
                RefreshToken = dataReader.GetString(dataReader.GetOrdinal("refresh_token")),
            };
            return agentSettingsInfo;
        }

        /// <summary>
        /// Null-tolerant string read used by GetDeviceRegistrationModel: a database NULL comes back
        /// as a C# null instead of making GetString fail. GetOrdinal runs twice here, so a missing
        /// column name fails on the first lookup.
        /// </summary>
        private static string getData(IDataReader dataReader, string columnName)
        {
            if (dataReader.IsDBNull(dataReader.GetOrdinal(columnName))) { return null; }
            return dataReader.GetString(dataReader.GetOrdinal(columnName));
        }

        /// <summary>
        /// Boolean counterpart of getData, with one difference: a database NULL becomes false, so
        /// callers cannot tell NULL apart from a stored false.
        /// </summary>
        private static bool getBoolData(IDataReader dataReader, string columnName)
        {
            if (dataReader.IsDBNull(dataReader.GetOrdinal(columnName))) { return false; }
            return dataReader.GetBoolean(dataReader.GetOrdinal(columnName));
        }

        /// <summary>
        /// Reads at most one row. The loop body returns on its first pass, so any later rows are
        /// left unread, and a reader with no rows reaches the final return null.
        /// </summary>
        internal static DeviceRegistrationModel GetDeviceRegistrationModel(IDataReader dataReader)
        {
            while (dataReader.Read())
            {
                var deviceRegistrationModel = new DeviceRegistrationModel();
                // Every string column below goes through getData, so any of these properties can
                // be null when its column is NULL, while a misspelled column name still throws
                // from GetOrdinal.
                deviceRegistrationModel.DeviceId = getData(dataReader, "device_id");
                deviceRegistrationModel.ModelName = getData(dataReader, "model_name");
                deviceRegistrationModel.BaseModelName = getData(dataReader, "base_model_name");
                deviceRegistrationModel.SerialNumber = getData(dataReader, "serial_number");
                deviceRegistrationModel.IPAddress = getData(dataReader, "ip_address");
                deviceRegistrationModel.Desciption = getData(dataReader, "description");
                deviceRegistrationModel.BrandName = getData(dataReader, "brand_name");
                deviceRegistrationModel.OemBrandName = getData(dataReader, "oem_brand_name");
                deviceRegistrationModel.MacAddress = getData(dataReader, "mac_address");
                deviceRegistrationModel.AssetNumber = getData(dataReader, "asset_number");
                deviceRegistrationModel.HostName = getData(dataReader, "host_name");
                deviceRegistrationModel.TonerContainerBlack = getData(dataReader, "toner_container_name_black");
                deviceRegistrationModel.TonerContainerCyan = getData(dataReader, "toner_container_name_cyan");
                deviceRegistrationModel.TonerContainerMagenta = getData(dataReader, "toner_container_name_magenta");
                deviceRegistrationModel.TonerContaineYellow = getData(dataReader, "toner_container_name_yellow");
                deviceRegistrationModel.TonerContainerWaste = getData(dataReader, "toner_container_name_waste");
                // print_speed is the only integer column here, so it is guarded by hand. NULL
                // leaves PrintSpeed null and any other value is read as Int32, for example a
                // stored 45 becomes 45.
                if (dataReader.IsDBNull(dataReader.GetOrdinal("print_speed")))
                {
                    deviceRegistrationModel.PrintSpeed = null;
                }
                else
                {
                    deviceRegistrationModel.PrintSpeed = dataReader.GetInt32(dataReader.GetOrdinal("print_speed"));
                }
                // The two capability flags use getBoolData, so a NULL support_duplexer or
                // color_mono reads as false.
                deviceRegistrationModel.SupportDuplex = getBoolData(dataReader, "support_duplexer");
                deviceRegistrationModel.SupportColorMono = getBoolData(dataReader, "color_mono");
                deviceRegistrationModel.SubnetMask = getData(dataReader, "subnet_mask");
                deviceRegistrationModel.SystemFirmware = getData(dataReader, "system_firmware");
                deviceRegistrationModel.ScannerFirmware = getData(dataReader, "scanner_firmware");
                deviceRegistrationModel.FaxFirmwarePort1 = getData(dataReader, "fax_firmware_port1");
                deviceRegistrationModel.FaxFirmwarePort2 = getData(dataReader, "fax_firmware_port2");
                deviceRegistrationModel.PanelFirmware = getData(dataReader, "panel_firmware");
                deviceRegistrationModel.NicFirmware = getData(dataReader, "nic_firmware");
                deviceRegistrationModel.HyPasFirmware = getData(dataReader, "hypas_emd_firmware");
                deviceRegistrationModel.BrowserFirmware = getData(dataReader, "browser_firmware");
                deviceRegistrationModel.EngineFirmware = getData(dataReader, "engine_firmware");
                deviceRegistrationModel.EnhancementPackage = getData(dataReader, "enhancement_package");
                deviceRegistrationModel.ColorFirmware1 = getData(dataReader, "color1_firmware");
                deviceRegistrationModel.ColorFirmware2 = getData(dataReader, "color2_firmware");
                deviceRegistrationModel.FaxSystemFirmware = getData(dataReader, "fax_system_firmware");
                deviceRegistrationModel.MotorFirmware = getData(dataReader, "motor_firmware");
                deviceRegistrationModel.HighVoltFirmware = getData(dataReader, "highvolt_firmware");
                deviceRegistrationModel.Mailbox3000Firmware = getData(dataReader, "mailbox3000_firmware");
                deviceRegistrationModel.Finisher1000Firmware = getData(dataReader, "finisher1000_firmware");
                deviceRegistrationModel.Finisher3000MainframeFirmware = getData(dataReader, "finisher3000_mainframe_firmware");
                deviceRegistrationModel.Feeder3000Firmware = getData(dataReader, "feeder3000_firmware");
                deviceRegistrationModel.SleepFirmware = getData(dataReader, "sleep_firmware");
                deviceRegistrationModel.PanelOptionalLanguageFirmware = getData(dataReader, "panel_optional_language_fw");
                deviceRegistrationModel.OptionalLanguagesFirmware = getData(dataReader, "optional_languages_firmware");
                deviceRegistrationModel.PanelDictionaryFirmware = getData(dataReader, "panel_dictionary_firmware");
                deviceRegistrationModel.Feeder500Firmware = getData(dataReader, "feeder500_firmware");
                deviceRegistrationModel.Finisher3000MiddleFirmware = getData(dataReader, "finisher3000_middle_firmware");
                deviceRegistrationModel.ColorTable1ForCopyFirmware = getData(dataReader, "color_table1_for_copy_firmware");
                deviceRegistrationModel.ColorTable2ForCopyFirmware = getData(dataReader, "color_table2_for_copy_firmware");
                deviceRegistrationModel.SolutionFirmware = getData(dataReader, "solution_firmware");
                deviceRegistrationModel.DocumentProcessorFirmware = getData(dataReader, "document_processor_firmware");
                deviceRegistrationModel.Feeder500ExFirmware = getData(dataReader, "feeder500_ex_firmware");
                deviceRegistrationModel.SubPanelFirmware = getData(dataReader, "subpanel_firmware");
                deviceRegistrationModel.OCRFirmware = getData(dataReader, "ocr_firmware");
                deviceRegistrationModel.ECMFirmware = getData(dataReader, "ecm_firmware");
                deviceRegistrationModel.Finisher300InnerFirmware = getData(dataReader, "finisher300_inner_firmware");
                deviceRegistrationModel.FeederCommonFirmware = getData(dataReader, "feeder_common_firmware");
                deviceRegistrationModel.Finisher10003000MainFirmware = getData(dataReader, "finisher10003000_main_firmware");
                deviceRegistrationModel.OptionalCassette2Firmware = getData(dataReader, "optional_cassette2_firmware");
                deviceRegistrationModel.OptionalCassette3Firmware = getData(dataReader, "optional_cassette3_firmware");
                deviceRegistrationModel.OptionalCassette4Firmware = getData(dataReader, "optional_cassette4_firmware");

                // Returning inside the while means this statement decides the single-row
                // behaviour; moving it out of the loop would overwrite the model with each later
                // row.
                return deviceRegistrationModel;
            }
            return null;
        }

        /// <summary>
        /// List reader for optional functions: one OptionalFunction per row in reader order, and an
        /// empty list when there are no rows.
        /// </summary>
        internal static List<OptionalFunction> OptionalFunctionsFrom(IDataReader dataReader)
        {
            var optionalFunctions = new List<OptionalFunction>();
         
            while (dataReader.Read())
            {
                optionalFunctions.Add(OneOptionalFunctionFrom(dataReader));
            }

            return optionalFunctions;
        }

        /// <summary>
        /// Builds an OptionalFunction from the current row only and does not call Read, so it is
        /// valid only after the caller has advanced to a row. Both trailing constructor arguments
        /// are passed as the literal false for every row.
        /// </summary>
        internal static OptionalFunction OneOptionalFunctionFrom(IDataReader dataReader)
        {
            return new OptionalFunction(GetOptionalFunctionType(dataReader), 
                                        GetOptionalFunctionStatus(dataReader),
                                        GetOptionalFunctionLicenseType(dataReader),
                                        dataReader.GetIntNullable("remaining_counts"),
                                        dataReader.GetDateTimeNullable("expiration_date"),
                                        false,
                                        false);
        }

        /// <summary>
        /// Converts the integer type column. Enum.IsDefined turns any number with no named member
        /// into OptionalFunctionType.None, so an unknown type never reaches callers as an unnamed
        /// cast value.
        /// </summary>
        private static OptionalFunctionType GetOptionalFunctionType(IDataReader dataReader)
        {
            var typeAsInt = dataReader.GetInt32(dataReader.GetOrdinal("type"));

            if (!Enum.IsDefined(typeof(OptionalFunctionType), typeAsInt))
            {
                return OptionalFunctionType.None;
            }

            return (OptionalFunctionType)typeAsInt;
        }

        /// <summary>
        /// Same guard as the type column, but an undefined license_type number falls back to
        /// LicenseType.Permanent rather than a none value.
        /// </summary>
        private static LicenseType GetOptionalFunctionLicenseType(IDataReader dataReader)
        {
            var typeAsInt = dataReader.GetInt32(dataReader.GetOrdinal("license_type"));

            if (!Enum.IsDefined(typeof(LicenseType), typeAsInt))
            {
                return LicenseType.Permanent;
            }

            return (LicenseType)typeAsInt;
        }

        /// <summary>
        /// An undefined status number falls back to StatusType.Available; for example, a stored
        /// value with no matching member is reported as available, not as an error.
        /// </summary>
        private static StatusType GetOptionalFunctionStatus(IDataReader dataReader)
        {
            var statusAsInt = dataReader.GetInt32(dataReader.GetOrdinal("status"));

            if (!Enum.IsDefined(typeof(StatusType), statusAsInt))
            {
                return StatusType.Available;
            }

            return (StatusType)statusAsInt;
        }

        /// <summary>
        /// Collects one DeviceOptionUnit per row through GetSingleUnit, keeping reader order and
        /// returning an empty list when no rows exist.
        /// </summary>
        internal static List<DeviceOptionUnit> GetDeviceUnits(IDataReader unitsDataReader)
        {
            var deviceUnits = new List<DeviceOptionUnit>();

            while (unitsDataReader.Read())
            {
                var result = GetSingleUnit(unitsDataReader);
                deviceUnits.Add(result);
            }

            return deviceUnits;
        }

        #region HyPASApplications

        /// <summary>
        /// List reader for HyPAS applications; every row becomes one application through
        /// GetSingleHyPAS, and no rows gives an empty list.
        /// </summary>
        internal static List<HyPASApplication> GetHyPASApplications(IDataReader dataReader)
        {
            var result = new List<HyPASApplication>();
            while (dataReader.Read())
            {
                var hyPAS = GetSingleHyPAS(dataReader);
                result.Add(hyPAS);
            }

            return result;
        }

        /// <summary>
        /// Maps the current row to a HyPASApplication. Plain GetString and GetInt32 calls need
        /// their columns to be non-NULL, while dates go through GetDateTimeNullable and enum
        /// columns through the GetEnum extension.
        /// </summary>
        private static HyPASApplication GetSingleHyPAS(IDataReader dataReader)
        {
            var hyPasApplication = new HyPASApplication();

            hyPasApplication.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            hyPasApplication.Id = dataReader.GetString(dataReader.GetOrdinal("application_id"));
            // The category list is created before parsing, so it is empty rather than null when
            // the category column is empty or nothing in it parses.
            hyPasApplication.Category = new List<HyPASCategory>();
            hyPasApplication.Name = dataReader.GetString(dataReader.GetOrdinal("name"));
            hyPasApplication.Status = dataReader.GetEnum<HyPASStatus>("status");
            // The category column holds a comma-separated list of enum names that is parsed into
            // the list below.
            string categoriesString = dataReader.GetString(dataReader.GetOrdinal("category"));
            if (!string.IsNullOrEmpty(categoriesString))
            {
                // RemoveEmptyEntries drops blanks made by doubled or trailing commas, so a value
                // of "A,,B," gives the two entries "A" and "B".
                var categories = categoriesString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var category in categories)
                {
                    HyPASCategory cat;
                    // Entries that Enum.TryParse rejects are skipped without any error, so only
                    // recognised categories are added. TryParse also accepts a numeric string,
                    // which yields a HyPASCategory even when no member has that number.
                    if (Enum.TryParse(category, out cat))
                    {
                        hyPasApplication.Category.Add(cat);
                    }
                }
            }

            hyPasApplication.LicenseType = dataReader.GetEnum<HyPASLicenseType>("license");
            hyPasApplication.LicenseDate = dataReader.GetDateTimeNullable("license_date");
            hyPasApplication.Type = dataReader.GetEnum<HyPASProgramType>("type");
            hyPasApplication.Version = dataReader.GetString(dataReader.GetOrdinal("version"));
            // remaining_trial_counts is read with GetInt32 and no null guard, unlike the trial
            // expiration date beside it, which uses the nullable date reader.
            hyPasApplication.RemainingTrialCounts = dataReader.GetInt32(dataReader.GetOrdinal("remaining_trial_counts"));
            hyPasApplication.TrialExpirationDate = dataReader.GetDateTimeNullable("expiration_date_of_trial");
            hyPasApplication.StateType = dataReader.GetEnum<HyPASStateType>("application_state");
            return hyPasApplication;
        }

        #endregion

        /// <summary>
        /// Maps the current row to a DeviceOptionUnit with category and name, both read as plain
        /// strings with no null check.
        /// </summary>
        private static DeviceOptionUnit GetSingleUnit(IDataReader dataReader)
        {
            return new DeviceOptionUnit
            {
                Category = dataReader.GetString(dataReader.GetOrdinal("unit_category")),
                Name = dataReader.GetString(dataReader.GetOrdinal("unit_name"))
            };
        }

        /// <summary>
        /// Single-row reader: the first Read selects the row, and no row means a null result. Later
        /// rows are ignored.
        /// </summary>
        internal static DeviceAdaptorParams GetAdaptorParams(IDataReader dataReader)
        {
            if (!dataReader.Read()) { return null; }

            // Connection settings are built by DeviceConverter from the same current row and
            // passed to the constructor; the remaining properties are then filled from this row.
            // The base model and brand names use the nullable string reader, while ip_address,
            // model_name and serial_number use GetString and must be present.
            var result = new DeviceAdaptorParams(DeviceConverter.GetDeviceConnectionParamsFrom(dataReader))
            {
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                BrandName = dataReader.GetStringNullable("brand_name"),
                IpAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address")),
                ModelName = dataReader.GetString(dataReader.GetOrdinal("model_name")),
                SerialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"))
            };
            ((DeviceConnectionParams)result).IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"));

            // When system_firmware is NULL or empty, SystemFirmwareVersion is not assigned here.
            // When the text has no dot, IndexOf returns -1, the start becomes 0 and the whole
            // string is kept; ".5" has its dot at index 0 and becomes "5".
            var systemFirmware = dataReader.GetStringNullable("system_firmware");
            // Exclude the first digit (e.g. reformat 06.06.11 into 06.11)
            if (!string.IsNullOrEmpty(systemFirmware))
            {
                ((DeviceConnectionParams)result).SystemFirmwareVersion = systemFirmware.Substring(systemFirmware.IndexOf('.') + 1);
            }

            return result;
        }

        /// <summary>
        /// Reads the first row's toner levels and container names, or returns null when there is no
        /// row. Levels go through GetIntNullable and names through GetStringNullable.
        /// </summary>
        internal static DeviceConsumables ConvertDeviceConsumables(IDataReader dataReader)
        {
            if (!dataReader.Read()) { return null; }

            // DateAdded is read with plain GetDateTime and its Kind is left as the provider
            // returns it, unlike Added in GetOneGeneralCounterFrom, which is marked as UTC.
            return new DeviceConsumables
            {
                Black = dataReader.GetIntNullable("toner_level_black"),
                Cyan = dataReader.GetIntNullable("toner_level_cyan"),
                Magenta = dataReader.GetIntNullable("toner_level_magenta"),
                Yellow = dataReader.GetIntNullable("toner_level_yellow"),
                Waste = dataReader.GetIntNullable("toner_level_waste"),
                BlackTonerName = dataReader.GetStringNullable("toner_container_name_black"),
                CyanTonerName = dataReader.GetStringNullable("toner_container_name_cyan"),
                MagentaTonerName = dataReader.GetStringNullable("toner_container_name_magenta"),
                YellowTonerName = dataReader.GetStringNullable("toner_container_name_yellow"),
                WasteTonerName = dataReader.GetStringNullable("toner_container_name_waste"),
                DateAdded = dataReader.GetDateTime(dataReader.GetOrdinal("added_time"))
            };
        }

        /// <summary>
        /// Builds counters for every row through GetAllCountersFrom and keeps the first, so the
        /// caller's query order decides which row wins; no rows gives null.
        /// </summary>
        internal static DeviceCounters GetCountersFrom(IDataReader dataReader)
        {
            return GetAllCountersFrom(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// One counter object per row, in reader order; an empty reader gives an empty list.
        /// </summary>
        internal static List<DeviceCounters> GetAllCountersFrom(IDataReader dataReader)
        {
            var result = new List<DeviceCounters>();

            while (dataReader.Read())
            {
                // GetOneCounterFrom returns a CounterModel, which is stored here as
                // DeviceCounters, so callers of these list methods see the DeviceCounters type.
                DeviceCounters counter = GetOneCounterFrom(dataReader);
                result.Add(counter);
            }

            return result;
        }

        /// <summary>
        /// Two-step build: the general totals and timestamp come from GetOneGeneralCounterFrom, and
        /// the per-paper-size, duplex, combine and colour breakdown columns are then set on the
        /// same object. Every column is read with GetLongNullable, so each counter is a nullable
        /// long and a missing column name fails on lookup.
        /// </summary>
        private static CounterModel GetOneCounterFrom(IDataReader dataReader)
        {
            // This call must come first, because it creates the object that every assignment below
            // fills in.
            var generalCounter = GetOneGeneralCounterFrom(dataReader);

            generalCounter.A3BlackAndWhite = dataReader.GetLongNullable("a3_black_and_white");
            generalCounter.A3FullColor = dataReader.GetLongNullable("a3_full_color");
            generalCounter.A3FullColorHigh = dataReader.GetLongNullable("a3_full_color_high");
            generalCounter.A3FullColorLow = dataReader.GetLongNullable("a3_full_color_low");
            generalCounter.A3FullColorMiddle = dataReader.GetLongNullable("a3_full_color_middle");
            generalCounter.A3SingleColor = dataReader.GetLongNullable("a3_single_color");
            generalCounter.A4BlackAndWhite = dataReader.GetLongNullable("a4_black_and_white");
            generalCounter.A4FullColor = dataReader.GetLongNullable("a4_full_color");
            generalCounter.A4FullColorHigh = dataReader.GetLongNullable("a4_full_color_high");
            generalCounter.A4FullColorLow = dataReader.GetLongNullable("a4_full_color_low");
            generalCounter.A4FullColorMiddle = dataReader.GetLongNullable("a4_full_color_middle");
            generalCounter.A4SingleColor = dataReader.GetLongNullable("a4_single_color");
            generalCounter.A5BlackAndWhite = dataReader.GetLongNullable("a5_black_and_white");
            generalCounter.A5FullColor = dataReader.GetLongNullable("a5_full_color");
            generalCounter.A5FullColorHigh = dataReader.GetLongNullable("a5_full_color_high");
            generalCounter.A5FullColorLow = dataReader.GetLongNullable("a5_full_color_low");
            generalCounter.A5FullColorMiddle = dataReader.GetLongNullable("a5_full_color_middle");
            generalCounter.A5SingleColor = dataReader.GetLongNullable("a5_single_color");
            generalCounter.B4BlackAndWhite = dataReader.GetLongNullable("b4_black_and_white");
            generalCounter.B4FullColor = dataReader.GetLongNullable("b4_full_color");
            generalCounter.B4FullColorHigh = dataReader.GetLongNullable("b4_full_color_high");
            generalCounter.B4FullColorLow = dataReader.GetLongNullable("b4_full_color_low");
            generalCounter.B4FullColorMiddle = dataReader.GetLongNullable("b4_full_color_middle");
            generalCounter.B4SingleColor = dataReader.GetLongNullable("b4_single_color");
            generalCounter.B5BlackAndWhite = dataReader.GetLongNullable("b5_black_and_white");
            generalCounter.B5FullColor = dataReader.GetLongNullable("b5_full_color");
            generalCounter.B5FullColorHigh = dataReader.GetLongNullable("b5_full_color_high");
            generalCounter.B5FullColorLow = dataReader.GetLongNullable("b5_full_color_low");
            generalCounter.B5FullColorMiddle = dataReader.GetLongNullable("b5_full_color_middle");
            generalCounter.B5SingleColor = dataReader.GetLongNullable("b5_single_color");
            generalCounter.Banner1BlackAndWhite = dataReader.GetLongNullable("banner1_black_and_white");
            generalCounter.Banner1FullColor = dataReader.GetLongNullable("banner1_full_color");
            generalCounter.Banner1FullColorHigh = dataReader.GetLongNullable("banner1_full_color_high");
            generalCounter.Banner1FullColorLow = dataReader.GetLongNullable("banner1_full_color_low");
            generalCounter.Banner1FullColorMiddle = dataReader.GetLongNullable("banner1_full_color_middle");
            generalCounter.Banner1SingleColor = dataReader.GetLongNullable("banner1_single_color");
            generalCounter.Banner2BlackAndWhite = dataReader.GetLongNullable("banner2_black_and_white");
            generalCounter.Banner2FullColor = dataReader.GetLongNullable("banner2_full_color");
            generalCounter.Banner2FullColorHigh = dataReader.GetLongNullable("banner2_full_color_high");
            generalCounter.Banner2FullColorLow = dataReader.GetLongNullable("banner2_full_color_low");
            generalCounter.Banner2FullColorMiddle = dataReader.GetLongNullable("banner2_full_color_middle");
            generalCounter.Banner2SingleColor = dataReader.GetLongNullable("banner2_single_color");
            generalCounter.CopierFullColor = dataReader.GetLongNullable("copier_full_color");
            generalCounter.CopierFullColorHigh = dataReader.GetLongNullable("copier_full_color_high");
            generalCounter.CopierFullColorLow = dataReader.GetLongNullable("copier_full_color_low");
            generalCounter.CopierFullColorMiddle = dataReader.GetLongNullable("copier_full_color_middle");
            generalCounter.CopierSingleColor = dataReader.GetLongNullable("copier_single_color");
            generalCounter.DuplexOneSided = dataReader.GetLongNullable("duplex_one_side");
            generalCounter.DuplexTwoSided = dataReader.GetLongNullable("duplex_two_side");
            generalCounter.DuplexTotal = dataReader.GetLongNullable("duplex_total");
            generalCounter.FolioBlackAndWhite = dataReader.GetLongNullable("folio_black_and_white");
            generalCounter.FolioFullColor = dataReader.GetLongNullable("folio_full_color");
            generalCounter.FolioFullColorHigh = dataReader.GetLongNullable("folio_full_color_high");
            generalCounter.FolioFullColorLow = dataReader.GetLongNullable("folio_full_color_low");
            generalCounter.FolioFullColorMiddle = dataReader.GetLongNullable("folio_full_color_middle");
            generalCounter.FolioSingleColor = dataReader.GetLongNullable("folio_single_color");
            generalCounter.FourInOneTotal = dataReader.GetLongNullable("fourinone_total");
            generalCounter.LedgerBlackAndWhite = dataReader.GetLongNullable("ledger_black_and_white");
            generalCounter.LedgerFullColor = dataReader.GetLongNullable("ledger_full_color");
            generalCounter.LedgerFullColorHigh = dataReader.GetLongNullable("ledger_full_color_high");
            generalCounter.LedgerFullColorLow = dataReader.GetLongNullable("ledger_full_color_low");
            generalCounter.LedgerFullColorMiddle = dataReader.GetLongNullable("ledger_full_color_middle");
            generalCounter.LedgerSingleColor = dataReader.GetLongNullable("ledger_single_color");
            generalCounter.LegalBlackAndWhite = dataReader.GetLongNullable("legal_black_and_white");
            generalCounter.LegalFullColor = dataReader.GetLongNullable("legal_full_color");
            generalCounter.LegalFullColorHigh = dataReader.GetLongNullable("legal_full_color_high");
            generalCounter.LegalFullColorLow = dataReader.GetLongNullable("legal_full_color_low");
            generalCounter.LegalFullColorMiddle = dataReader.GetLongNullable("legal_full_color_middle");
            generalCounter.LegalSingleColor = dataReader.GetLongNullable("legal_single_color");
            generalCounter.LetterBlackAndWhite = dataReader.GetLongNullable("letter_black_and_white");
            generalCounter.LetterFullColor = dataReader.GetLongNullable("letter_full_color");
            generalCounter.LetterFullColorHigh = dataReader.GetLongNullable("letter_full_color_high");
            generalCounter.LetterFullColorLow = dataReader.GetLongNullable("letter_full_color_low");
            generalCounter.LetterFullColorMiddle = dataReader.GetLongNullable("letter_full_color_middle");
            generalCounter.LetterSingleColor = dataReader.GetLongNullable("letter_single_color");
            generalCounter.OneInOneTotal = dataReader.GetLongNullable("oneinone_total");
            generalCounter.Other1BlackAndWhite = dataReader.GetLongNullable("other1_black_and_white");
            generalCounter.Other1FullColor = dataReader.GetLongNullable("other1_full_color");
            generalCounter.Other1FullColorHigh = dataReader.GetLongNullable("other1_full_color_high");
            generalCounter.Other1FullColorLow = dataReader.GetLongNullable("other1_full_color_low");
            generalCounter.Other1FullColorMiddle = dataReader.GetLongNullable("other1_full_color_middle");
            generalCounter.Other1SingleColor = dataReader.GetLongNullable("other1_single_color");
            generalCounter.Other2BlackAndWhite = dataReader.GetLongNullable("other2_black_and_white");
            generalCounter.Other2FullColor = dataReader.GetLongNullable("other2_full_color");
            generalCounter.Other2FullColorHigh = dataReader.GetLongNullable("other2_full_color_high");
            generalCounter.Other2FullColorLow = dataReader.GetLongNullable("other2_full_color_low");
            generalCounter.Other2FullColorMiddle = dataReader.GetLongNullable("other2_full_color_middle");
            generalCounter.Other2SingleColor = dataReader.GetLongNullable("other2_single_color");
            generalCounter.PrinterFullColor = dataReader.GetLongNullable("printer_full_color");
            generalCounter.PrinterFullColorHigh = dataReader.GetLongNullable("printer_full_color_high");
            generalCounter.PrinterFullColorLow = dataReader.GetLongNullable("printer_full_color_low");
            generalCounter.PrinterFullColorMiddle = dataReader.GetLongNullable("printer_full_color_middle");
            generalCounter.SimplexTotal = dataReader.GetLongNullable("simplex_total");
            generalCounter.StatementBlackAndWhite = dataReader.GetLongNullable("statement_black_and_white");
            generalCounter.StatementFullColor = dataReader.GetLongNullable("statement_full_color");
            generalCounter.StatementFullColorHigh = dataReader.GetLongNullable("statement_full_color_high");
            generalCounter.StatementFullColorLow = dataReader.GetLongNullable("statement_full_color_low");
            generalCounter.StatementFullColorMiddle = dataReader.GetLongNullable("statement_full_color_middle");
            generalCounter.StatementSingleColor = dataReader.GetLongNullable("statement_single_color");
            // Per-size totals are read as separate columns rather than added up from the colour
            // counters above, so they come straight from the stored row.
            generalCounter.A3Total = dataReader.GetLongNullable("a3_total");
            generalCounter.B4Total = dataReader.GetLongNullable("b4_total");
            generalCounter.A4Total = dataReader.GetLongNullable("a4_total");
            generalCounter.B5Total = dataReader.GetLongNullable("b5_total");
            generalCounter.A5Total = dataReader.GetLongNullable("a5_total");
            generalCounter.FolioTotal = dataReader.GetLongNullable("folio_total");
            generalCounter.LedgerTotal = dataReader.GetLongNullable("ledger_total");
            generalCounter.LegalTotal = dataReader.GetLongNullable("legal_total");
            generalCounter.LetterTotal = dataReader.GetLongNullable("letter_total");
            generalCounter.StatementTotal = dataReader.GetLongNullable("statement_total");
            generalCounter.Banner1Total = dataReader.GetLongNullable("banner1_total");
            generalCounter.Banner2Total = dataReader.GetLongNullable("banner2_total");
            generalCounter.Other1Total = dataReader.GetLongNullable("other1_total");
            generalCounter.Other2Total = dataReader.GetLongNullable("other2_total");
            generalCounter.TwoInOneTotal = dataReader.GetLongNullable("twoinone_total");

            // The object returned is the one created by GetOneGeneralCounterFrom, with both the
            // general and the detailed counters set on the same row.
            return generalCounter;
        }

        /// <summary>
        /// Creates the CounterModel with the overall print, copy, scan, fax and colour-level totals
        /// from the current row. Only added_time is required, since it is read with plain
        /// GetDateTime.
        /// </summary>
        private static CounterModel GetOneGeneralCounterFrom(IDataReader dataReader)
        {
            // DateTime.SpecifyKind only labels the stored value as UTC and does not shift it, so a
            // stored 10:00 stays 10:00 with Kind set to Utc.
            return new CounterModel
            {
                TotalBlackWhiteResult = dataReader.GetLongNullable("total_black_white"),
                TotalCopierPagesResult = dataReader.GetLongNullable("total_copier"),
                FaxBlackAndWhite = dataReader.GetLongNullable("fax_black_and_white"),
                TotalPrintedPagesResult = dataReader.GetLongNullable("total_printed"),
                TotalTotal = dataReader.GetLongNullable("total_total"),
                TotalScannedPagesResult = dataReader.GetLongNullable("total_scanned"),
                TotalFullColorResult = dataReader.GetLongNullable("total_full_color"),
                FullColorPrintedPagesLevel1 = dataReader.GetLongNullable("full_color_level1"),
                FullColorPrintedPagesLevel2 = dataReader.GetLongNullable("full_color_level2"),
                FullColorPrintedPagesLevel3 = dataReader.GetLongNullable("full_color_level3"),
                TotalSingleColorResult = dataReader.GetLongNullable("total_single_color"),
                CopierTotalScaned = dataReader.GetLongNullable("copier_total_scaned"),
                FaxTotalScaned = dataReader.GetLongNullable("fax_total_scaned"),
                OtherTotalScaned = dataReader.GetLongNullable("other_total_scaned"),
                CopierBlackAndWhite = dataReader.GetLongNullable("copier_black_and_white"),
                PrinterBlackAndWhite = dataReader.GetLongNullable("printer_black_and_white"),
                Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc)
            };
        }

        /// <summary>
        /// Builds the full list before returning, so the IEnumerable is already materialised and
        /// stays usable after the reader is closed. An empty reader gives an empty sequence.
        /// </summary>
        internal static IEnumerable<CurrentDeviceAlert> ConvertCurrentDeviceAlerts(IDataReader dataReader)
        {
            var alerts = new List<CurrentDeviceAlert>();

            while (dataReader.Read())
            {
                var alert = new CurrentDeviceAlert();
                // Code, group, severity and training level come through the GetEnum extension. The
                // plain integer and string columns have no null guard, and ReceiveTime keeps
                // whatever Kind the provider returns.
                alert.Code = dataReader.GetEnum<AlertCode>("code");
                alert.Description = dataReader.GetString(dataReader.GetOrdinal("description"));
                alert.Group = dataReader.GetEnum<AlertGroup>("group");
                alert.GroupIndex = dataReader.GetInt32(dataReader.GetOrdinal("group_index"));
                alert.Location = dataReader.GetInt32(dataReader.GetOrdinal("location"));
                alert.SeverityLevel = dataReader.GetEnum<AlertSeverityLevel>("severity_level");
                alert.TrainingLevel = dataReader.GetEnum<AlertTrainingLevel>("training_level");
                alert.ReceiveTime = dataReader.GetDateTime(dataReader.GetOrdinal("receive_time"));
                alerts.Add(alert);
            }

            return alerts;
        }

        /// <summary>
        /// Returns the device_id of every row in reader order. Duplicates are kept as they appear,
        /// and no rows gives an empty list.
        /// </summary>
        internal static List<string> GetOBROVIKRegisteredDevices(IDataReader dataReader)
        {
            // The initial empty string is never used, because each pass of the loop assigns
            // deviceId before it is added.
            string deviceId = string.Empty;
            List<string> deviceIds = new List<string>();

            while (dataReader.Read())
            {
                // device_id is read with plain GetString, so every row has to hold a non-NULL id.
                deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                deviceIds.Add(deviceId);
            }

            return deviceIds;
        }
    }
}
