/*
 * Turns the device's array of option serial-number entries into a Hashtable. Each key is a display
 * name for an option device type, and each value is that option's serial number. Entries whose
 * type has no display name are dropped. The reverse direction returns its input unchanged.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// SerialConvertor
    /// </summary>
    internal class SerialConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initializes the convertor
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Converts the input value from VO format to UI format
        /// </summary>
        public object Vo2Ui(object value)
        {
            // Only an OPTION_SERIAL_NUMBER_INFORMATION_ENTRY array is accepted; any other type, or
            // null, gives null.
            OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[] entries = value as OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[];
            if (entries == null)
                return null;

            Hashtable serialNumbers = new Hashtable();

            foreach (OPTION_SERIAL_NUMBER_INFORMATION_ENTRY item in entries)
            {
                string optionType = "";
                string serialNumber = "";

                optionType = optionDeviceToString(item.type);

                    // A null serial number is stored as a null value, so the option still appears
                    // as a key in the table.
                    if(item.serial_number != null)
                    {
                        if (item.serial_number != null)
                        {
                            serialNumber = item.serial_number;

                        }
                        else
                        {
                            serialNumber = null;
                        }
                    }
                    else
                    {
                        serialNumber = null;
                    }

                // Types that optionDeviceToString does not name are left out of the table.
                if (optionType == null)
                {
                    continue;
                }

                // Hashtable.Add throws ArgumentException when two entries share a type, because
                // both would produce the same key.
                serialNumbers.Add(optionType, serialNumber);
            }

            return serialNumbers;
        }

        /// <summary>
        /// Converts the input value from UI format to VO format
        /// </summary>
        public object Ui2Vo(object value)
        {
            // No conversion in this direction: the value is returned exactly as given.
            return value;
        }

        /// <summary>
        /// Gets the display name of the option device type
        /// </summary>
        private string optionDeviceToString(OPTION_DEVICE_TYPE type)
        {
            // Any type without a case here returns null, which Vo2Ui uses to skip the entry.
            switch (type)
            {
                case OPTION_DEVICE_TYPE.DOCUMENT_PROCESSOR:
                    return "Document Processor";
                case OPTION_DEVICE_TYPE.DOCUMENT_FINISHER:
                    return "Document Finisher";
                case OPTION_DEVICE_TYPE.BOOKLET:
                    return "Booklet";
                case OPTION_DEVICE_TYPE.SMT:
                    return "SMT";
                case OPTION_DEVICE_TYPE.FEEDER_1500_X_2:
                    return "Feeder 1500 X 2";
                case OPTION_DEVICE_TYPE.FEEDER_3000:
                    return "Feeder 3000";
                case OPTION_DEVICE_TYPE.FEEDER_500_X_2:
                    return "Feeder 500 X 2";
                case OPTION_DEVICE_TYPE.FEEDER_500:
                    return "Feeder 500";
                case OPTION_DEVICE_TYPE.FEEDER_2000:
                    return "Feeder 2000";
                default:
                    return null;
            }
        }
    }
}
