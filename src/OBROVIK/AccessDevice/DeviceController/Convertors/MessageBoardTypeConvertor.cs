using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Message board type to show convertor
    /// </summary>
    public sealed class MessageBoardTypeConvertor
    {
        #region Constant declarations

        /// <summary>
        /// Normal message
        /// </summary>
        public const string Normal = "Normal";
        /// <summary>
        /// Alert 
        /// </summary>
        public const string Alert = "Alert";
        /// <summary>
        /// Prohibition 
        /// </summary>
        public const string Prohibition = "Prohibition";

        #endregion

        #region Private fields

        /// <summary>
        /// Local data map
        /// </summary>
        private static readonly Dictionary<string, DIGITAL_NOTE_DATA_TYPE> EnumMap;

        /// <summary>
        /// Instance of <see cref="MessageBoardTypeConvertor"/>
        /// </summary>
        private static MessageBoardTypeConvertor _instance;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Get the instance of <see cref="MessageBoardTypeConvertor"/>
        /// </summary>
        public static MessageBoardTypeConvertor Instance
        {
            // Every instance reads the same static map, so any instance converts the same way.
            get { return _instance ?? (_instance = new MessageBoardTypeConvertor()); }
        }


        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        static MessageBoardTypeConvertor()
        {
            // The label Alert maps to WARNING, so label and enum name differ here. Labels must
            // stay distinct because Add throws on a repeated key.
            EnumMap = new Dictionary<string, DIGITAL_NOTE_DATA_TYPE>();
            EnumMap.Add(Normal, DIGITAL_NOTE_DATA_TYPE.NORMAL);
            EnumMap.Add(Alert, DIGITAL_NOTE_DATA_TYPE.WARNING);
            EnumMap.Add(Prohibition, DIGITAL_NOTE_DATA_TYPE.PROHIBITION);
        }

        #region PUBLIC METHODS

        /// <summary>
        /// Try to convert string to Enum value
        /// </summary>
        /// <param name="str">String to convert</param>
        /// <returns>Convert result</returns>
        public DIGITAL_NOTE_DATA_TYPE ToEnum(string str)
        {
            // Unknown labels fall back to NORMAL, the same value the Normal label gives. A null
            // label makes ContainsKey throw ArgumentNullException.
            var result = DIGITAL_NOTE_DATA_TYPE.NORMAL;

            if (EnumMap.ContainsKey(str))
            {
                result = EnumMap[str];
            }

            return result;
        }

        /// <summary>
        /// Try to convert Enum value to string
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>Convert result</returns>
        public string ToString(DIGITAL_NOTE_DATA_TYPE value)
        {
            // Normal is returned for any value without an entry. Each value has one label, so the
            // first match is the only match.
            var result = Normal;

            foreach (var key in EnumMap.Keys)
            {
                if (EnumMap[key].Equals(value))
                {
                    result = key;
                    break;
                }
            }

            return result;
        }
        #endregion
    }
}
