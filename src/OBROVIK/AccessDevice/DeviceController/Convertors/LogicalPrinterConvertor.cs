/*
 * Converts logical printer lists between the SOAP array of LOGICAL_PRINTER_ENTRY and
 * LogicalPrinter objects, returning an array in both directions. The on/off bidirectional mode
 * maps to the strings "On" and "Off", and the port number maps to its decimal text. Optional SOAP
 * fields are read and written through their Specified flags. There is no padding and no exception
 * handling, and Initialize keeps no state.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Logical Printer Convertor
    /// </summary>
    internal class LogicalPrinterConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="convertorData">convertor values</param>
        /// <param name="kmwsProperty">Value Object</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
        }

        /// <summary>
        /// Converts the specifid Vo to UI
        /// </summary>
        /// <param name="value">The Vo</param>
        /// <returns>Instance of Ui</returns>
        public object Vo2Ui(object value)
        {
            // Null, or anything that is not enumerable, gives null.
            if (value == null)
            {
                return null;
            }
            IEnumerable valueVal = value as IEnumerable;
            if (valueVal == null)
            {
                return null;
            }

            List<LogicalPrinter> uilogicalPrinterList = new List<LogicalPrinter>();
            // Each element is cast to LOGICAL_PRINTER_ENTRY and used without a null check, so
            // elements must be non-null entries.
            foreach (LOGICAL_PRINTER_ENTRY entry in valueVal)
            {
                LogicalPrinter uiLogicalPrinter = new LogicalPrinter();
                // If the mode is unspecified, BidirectionalPrinting is left unset. ON gives "On",
                // and any other value gives "Off".
                if (entry.bi_directional_printing_modeSpecified)
                {
                    uiLogicalPrinter.BidirectionalPrinting =
                        entry.bi_directional_printing_mode == ON_OFF_TYPE.ON ? "On" : "Off";
                }

                uiLogicalPrinter.EndJobString = entry.end_of_job_string;
                if (entry.port_numberSpecified)
                {
                    // The port becomes text only when it is specified, for example 9100 becomes
                    // "9100".
                    uiLogicalPrinter.Port = entry.port_number.ToString();
                }

                uiLogicalPrinter.StartJobString = entry.start_of_job_string;
                uilogicalPrinterList.Add(uiLogicalPrinter);
            }

            return uilogicalPrinterList.ToArray();
        }

        /// <summary>
        /// Converts the soecified UI to Vo
        /// </summary>
        /// <param name="value">The UI</param>
        /// <returns>Instance of Vo</returns>
        public object Ui2Vo(object value)
        {
            // Null or non-enumerable input gives null.
            if (value == null)
            {
                return null;
            }

            IEnumerable valueVal = value as IEnumerable;
            if (valueVal == null)
            {
                return null;
            }

            List<LOGICAL_PRINTER_ENTRY> vologicalPrinterList = new List<LOGICAL_PRINTER_ENTRY>();
            foreach (LogicalPrinter uiLogicalPrinter in valueVal)
            {
                LOGICAL_PRINTER_ENTRY vologicalPrinter = new LOGICAL_PRINTER_ENTRY();
                // Null or empty text leaves the mode unspecified. Exactly "On" (case-sensitive)
                // maps to ON, and any other text, "on" included, maps to OFF.
                if (!string.IsNullOrEmpty(uiLogicalPrinter.BidirectionalPrinting))
                {
                    vologicalPrinter.bi_directional_printing_mode =
                        uiLogicalPrinter.BidirectionalPrinting == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    vologicalPrinter.bi_directional_printing_modeSpecified = true;
                }

                vologicalPrinter.end_of_job_string = uiLogicalPrinter.EndJobString;
                if (!string.IsNullOrEmpty(uiLogicalPrinter.Port))
                {
                    // The port must be integer text. int.Parse throws for input like "abc", and
                    // the exception reaches the caller because nothing here catches it.
                    vologicalPrinter.port_number = int.Parse(uiLogicalPrinter.Port);
                    vologicalPrinter.port_numberSpecified = true;
                }

                vologicalPrinter.start_of_job_string = uiLogicalPrinter.StartJobString;
                vologicalPrinterList.Add(vologicalPrinter);
            }

            // The entries come back in input order, one for each element.
            return vologicalPrinterList.ToArray();
        }
    }
}
