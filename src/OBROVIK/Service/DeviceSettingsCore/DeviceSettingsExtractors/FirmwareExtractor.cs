/*
 * Reads firmware version strings for one device from a dictionary of property results keyed by id
 * and fills a DeviceFirmware. Most fields come from a single GetStringProperty call on a fixed id,
 * but a few are derived. The document processor value falls back to a second id. Five optional
 * language ids are joined into one semicolon-separated string. A firmware table result is both
 * stored as JSON and used to set Feeder500ExFirmware. PropertiesToExtract lists the ids these
 * reads use.
 */
using System;
using OBROVIK.AccessDevice.DeviceController;
using System.Collections.Concurrent;
using OBROVIK.Utility.DomainModel.Device;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using Microsoft.Extensions.Logging;

using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class FirmwareExtractor : ParallelPropertiesExtractor<DeviceFirmware>
    {
        /// <summary>
        /// Static id set shared by all instances; the trailing comments name the DeviceFirmware
        /// field each id fills, and the table id 5399 is read as a dictionary rather than a string.
        /// </summary>
        private static readonly HashSet<int> propertiesToExtract = new HashSet<int>(){
			5014, //SystemFirmware
			5015, //EngineFirmware
            5048, //ScannerFirmware
            5049, //PanelFirmware
            5019, //NicFirmware
            5020, //FaxSystemFirmware
            5311, //FaxFirmwarePort1
            5312, //FaxFirmwarePort2
            60000, //HyPasFirmware
            5317, //BrowserFirmware
            5315, //ColorFirmware1
            5319, //ColorFirmware2
            5301, //MotorFirmware
            5300, //HighVoltFirmware
            5306, //Mailbox3000Firmware
            5303, //Finisher1000Firmware
            5304, //Finisher3000MainframeFirmware
            5308, //Feeder3000Firmware
            5302, //SleepFirmware
            5313, //PanelOptionalLanguageFirmware
            5314, //PanelDictionaryFirmware
            5307, //Feeder500Firmware
            5305, //Finisher3000MiddleFirmware
            5329, //ColorTable1ForCopyFirmware
            5330, //ColorTable2ForCopyFirmware
            5318, //SolutionFirmware
            5336, //SubPanelFirmware
            5337, //OCRFirmware
            60001, //ECMFirmware
            60002, //Finisher300InnerFirmware
            60003, //FeederCommonFirmware
            60004, //Finisher10003000MainFirmware
            5321, //OptionalCassette2Firmware
            5322, //OptionalCassette3Firmware
            5323, //OptionalCassette4Firmware
            5309,  //DocumentProcessorFirmware
            5310,  //DocumentProcessorFirmware
            5339, //OptionalLanguagesFirmware
            5340, //OptionalLanguagesFirmware
            5341, //OptionalLanguagesFirmware
            5342, //OptionalLanguagesFirmware
            5343, //OptionalLanguagesFirmware
			5399 //FirmwareFromTable
        };

        /// <summary>
        /// Looked up in the container only when the logger is first used.
        /// </summary>
        private readonly Lazy<ILogger<FirmwareExtractor>> lazyLogger = IoC.Instance().GetLazy<ILogger<FirmwareExtractor>>();	

		private ILogger<FirmwareExtractor> logger{ get { return lazyLogger.Value; } }
        public override HashSet<int> PropertiesToExtract { get{return propertiesToExtract;}}

        public FirmwareExtractor(IDeviceController controller, string ipAddress)
            :base(controller, ipAddress)
        {
        }

		/// <summary>
		/// Reads run in a fixed order and share no state beyond the returned object; apart from the
		/// fax ports, an exception from any read is not caught and ends the extraction.
		/// </summary>
		public override DeviceFirmware ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            logger.LogDebug("Start extract firmware. Ip = {0}", ip);

            var firmware = new DeviceFirmware();

            firmware.SystemFirmware = controller.GetStringProperty(hashResult, 5014);
            firmware.EngineFirmware = controller.GetStringProperty(hashResult, 5015);
            firmware.ScannerFirmware = controller.GetStringProperty(hashResult, 5048);
            firmware.PanelFirmware = controller.GetStringProperty(hashResult, 5049);
            firmware.NicFirmware = controller.GetStringProperty(hashResult, 5019);
            // Only the two fax port reads are guarded. An exception is logged and extraction goes
            // on, but if port 1 throws, port 2 is never read and both stay unset.
            try
            {
                firmware.FaxFirmwarePort1 = controller.GetStringProperty(hashResult, 5311);
                firmware.FaxFirmwarePort2 = controller.GetStringProperty(hashResult, 5312);
            }
            catch (Exception ex)
            {
                logger.LogError("ExtractProperties can not get fax 1 or 2 error: {0}", ex);
            }
            firmware.HyPasFirmware = controller.GetStringProperty(hashResult, 60000);
            firmware.BrowserFirmware = controller.GetStringProperty(hashResult, 5317);
            firmware.FaxSystemFirmware = controller.GetStringProperty(hashResult, 5020);
            firmware.ColorFirmware1 = controller.GetStringProperty(hashResult, 5315);
            firmware.ColorFirmware2 = controller.GetStringProperty(hashResult, 5319);
            firmware.MotorFirmware = controller.GetStringProperty(hashResult, 5301);
            firmware.HighVoltFirmware = controller.GetStringProperty(hashResult, 5300);
            firmware.Mailbox3000Firmware = controller.GetStringProperty(hashResult, 5306);
            firmware.Finisher1000Firmware = controller.GetStringProperty(hashResult, 5303);
            firmware.Finisher3000MainframeFirmware = controller.GetStringProperty(hashResult, 5304);
            firmware.Feeder3000Firmware = controller.GetStringProperty(hashResult, 5308);
            firmware.SleepFirmware = controller.GetStringProperty(hashResult, 5302);
            firmware.PanelOptionalLanguageFirmware = controller.GetStringProperty(hashResult, 5313);
            firmware.PanelDictionaryFirmware = controller.GetStringProperty(hashResult, 5314);
            firmware.Feeder500Firmware = controller.GetStringProperty(hashResult, 5307);
            firmware.Finisher3000MiddleFirmware = controller.GetStringProperty(hashResult, 5305);
            firmware.ColorTable1ForCopyFirmware = controller.GetStringProperty(hashResult, 5329);
            firmware.ColorTable2ForCopyFirmware = controller.GetStringProperty(hashResult, 5330);
            firmware.SolutionFirmware = controller.GetStringProperty(hashResult, 5318);
            firmware.SubPanelFirmware = controller.GetStringProperty(hashResult, 5336);
            firmware.OCRFirmware = controller.GetStringProperty(hashResult, 5337);
            firmware.ECMFirmware = controller.GetStringProperty(hashResult, 60001);
            firmware.Finisher300InnerFirmware = controller.GetStringProperty(hashResult, 60002);
            firmware.FeederCommonFirmware = controller.GetStringProperty(hashResult, 60003);
            firmware.Finisher10003000MainFirmware = controller.GetStringProperty(hashResult, 60004);
            firmware.OptionalCassette2Firmware = controller.GetStringProperty(hashResult, 5321);
            firmware.OptionalCassette3Firmware = controller.GetStringProperty(hashResult, 5322);
            firmware.OptionalCassette4Firmware = controller.GetStringProperty(hashResult, 5323);
            // Id 5310 is consulted only when 5309 gives null or an empty string; otherwise 5309
            // wins even if both have values.
            firmware.DocumentProcessorFirmware = controller.GetStringProperty(hashResult, 5309);
            if (string.IsNullOrEmpty(firmware.DocumentProcessorFirmware))
            {
                firmware.DocumentProcessorFirmware = controller.GetStringProperty(hashResult, 5310);
            }

            // Starts from empty rather than null so the appends and the Length check below work
            // when no language id has a value.
            firmware.OptionalLanguagesFirmware = string.Empty;
            string optional_languages_first = controller.GetStringProperty(hashResult, 5339);
            string optional_languages_second = controller.GetStringProperty(hashResult, 5340);
            string optional_languages_third = controller.GetStringProperty(hashResult, 5341);
            string optional_languages_fourth = controller.GetStringProperty(hashResult, 5342);
            string optional_languages_five = controller.GetStringProperty(hashResult, 5343);

            // Each non-empty value is appended with a trailing ';'; null and empty values are
            // skipped without leaving an empty slot.
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(optional_languages_first) ? "" : optional_languages_first + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(optional_languages_second) ? "" : optional_languages_second + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(optional_languages_third) ? "" : optional_languages_third + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(optional_languages_fourth) ? "" : optional_languages_fourth + ";";
            firmware.OptionalLanguagesFirmware += string.IsNullOrEmpty(optional_languages_five) ? "" : optional_languages_five + ";";

            // Drops the final ';'. For example, a first value "A" and a third value "C" with the
            // rest empty build "A;C;", which is trimmed to "A;C"; if all five are empty, the
            // result is "".
            if(firmware.OptionalLanguagesFirmware.Length != 0)
            {
                firmware.OptionalLanguagesFirmware = firmware.OptionalLanguagesFirmware.Substring(0, firmware.OptionalLanguagesFirmware.Length - 1);
            }

            // Stays null unless the table result exists, is not null, has an error code other than
            // 8002, reports no error and holds a Dictionary<int, string>; any other value type
            // leaves it null through the as cast.
            Dictionary<int, string> firmwareTable = null;
            if (hashResult.ContainsKey(5399))
            {
                var firmwareTableResult = hashResult[5399];
				if(firmwareTableResult != null)
				{
                	if (8002 != firmwareTableResult.getError() && !firmwareTableResult.isError())
                	{
                    	firmwareTable = firmwareTableResult.getValue() as Dictionary<int, string>;
                    	if (firmwareTable != null)
                    	{
                        	// The whole table is kept as JSON text, so FirmwareFromTable stays
                        	// unset whenever the table could not be read.
                        	firmware.FirmwareFromTable = JsonConvert.SerializeObject(firmwareTable);
                    	}
                	}
				}
            }

            // Key 12 takes precedence over key 36. Key 36 is used only when its value is
            // non-empty, but key 12 overwrites it whenever present, even with an empty or null
            // value; for example, {36: "X", 12: ""} gives "". Without a table the field keeps its
            // default.
            if (firmwareTable != null)
            {
                if (firmwareTable.ContainsKey(36) && !string.IsNullOrEmpty(firmwareTable[36]))
                {
                	firmware.Feeder500ExFirmware = firmwareTable[36];
                }
                if (firmwareTable.ContainsKey(12))
                {
                    firmware.Feeder500ExFirmware = firmwareTable[12];
                }
            }

			logger.LogDebug("Finished extract firmware. Ip = {0}", ip);

            return firmware;
        }
    }
}
