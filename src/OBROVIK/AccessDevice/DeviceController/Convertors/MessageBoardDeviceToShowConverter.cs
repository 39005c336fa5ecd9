using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Message board device to show converter
    /// </summary>
    public sealed class MessageBoardDeviceToShowConverter
    {
        #region Constant declarations

        /// <summary>
        /// None
        /// </summary>
        public const string Hide = "Hide";
        /// <summary>
        /// Panel to show message board
        /// </summary>
        public const string OperationPanel = "Operation panel";
        /// <summary>
        /// Command center to show message board
        /// </summary>
        public const string EmbeddedWebServer = "Embedded Web Server";
        /// <summary>
        /// Panel and  command center to show message board
        /// </summary>
        public const string PanelPlusWebServer = "Panel + Web Server";

        #endregion

        #region Private fields

        /// <summary>
        /// Local data map
        /// </summary>
        private static readonly Dictionary<string, DIGITAL_NOTE_DISPLAY_AREA_TYPE> EnumMap;

        /// <summary>
        /// Instance of <see cref="MessageBoardDeviceToShowConverter"/>
        /// </summary>
        private static MessageBoardDeviceToShowConverter _instance;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Get the instance of <see cref="MessageBoardDeviceToShowConverter"/>
        /// </summary>
        public static MessageBoardDeviceToShowConverter Instance
        {
            // Every instance reads the same static map, so any instance converts the same way.
            get { return _instance ?? (_instance = new MessageBoardDeviceToShowConverter()); }
        }


        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        static MessageBoardDeviceToShowConverter()
        {
            // Dictionary.Add throws on a repeated key, so each label constant must stay distinct.
            // This runs once, before the class is first used.
            EnumMap = new Dictionary<string, DIGITAL_NOTE_DISPLAY_AREA_TYPE>();
            EnumMap.Add(Hide, DIGITAL_NOTE_DISPLAY_AREA_TYPE.NONE);
            EnumMap.Add(OperationPanel, DIGITAL_NOTE_DISPLAY_AREA_TYPE.PANEL);
            EnumMap.Add(EmbeddedWebServer, DIGITAL_NOTE_DISPLAY_AREA_TYPE.COMMAND_CENTER);
            EnumMap.Add(PanelPlusWebServer, DIGITAL_NOTE_DISPLAY_AREA_TYPE.PANEL_AND_COMMAND_CENTER);
        }

        #region PUBLIC METHODS

        /// <summary>
        /// Try to convert string to Enum value
        /// </summary>
        /// <param name="str">String to convert</param>
        /// <returns>Convert result</returns>
        public DIGITAL_NOTE_DISPLAY_AREA_TYPE ToEnum(string str)
        {
            // A label not in the map falls back to NONE and reads back as Hide. This includes a
            // label that differs only in case, because keys are compared exactly. A null label
            // makes ContainsKey throw ArgumentNullException.
            var result = DIGITAL_NOTE_DISPLAY_AREA_TYPE.NONE;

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
        public string ToString(DIGITAL_NOTE_DISPLAY_AREA_TYPE value)
        {
            // Hide is both the label for NONE and the fallback for a value with no entry. Each
            // value appears once in the map, so key order cannot change the result.
            var result = Hide;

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
