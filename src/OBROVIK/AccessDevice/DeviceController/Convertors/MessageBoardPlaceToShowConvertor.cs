using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Message board device to show in panel convertor
    /// </summary>
    public sealed class MessageBoardPlaceToShowConvertor
    {
        #region Constant declarations

        /// <summary>
        /// Home screen
        /// </summary>
        public const string HomeScreen = "Home screen";
        /// <summary>
        /// Login screen
        /// </summary>
        public const string LoginScreen = "Login screen";
        /// <summary>
        /// Login screen + Home screen
        /// </summary>
        public const string LoginScreenPlusHomeScreen = "Login screen + Home screen";

        #endregion

        #region Private fields

        /// <summary>
        /// Local data map
        /// </summary>
        private static readonly Dictionary<string, DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[]> EnumMap;

        /// <summary>
        /// Instance of <see cref="MessageBoardPlaceToShowConvertor"/>
        /// </summary>
        private static MessageBoardPlaceToShowConvertor _instance;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Get the instance of <see cref="MessageBoardPlaceToShowConvertor"/>
        /// </summary>
        public static MessageBoardPlaceToShowConvertor Instance
        {
            // Every instance reads the same static map, so any instance converts the same way.
            get { return _instance ?? (_instance = new MessageBoardPlaceToShowConvertor()); }
        }


        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        static MessageBoardPlaceToShowConvertor()
        {
            // Each label maps to an array of panel targets. The combined label lists both targets,
            // MAIN_MENU first.
            EnumMap = new Dictionary<string, DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[]>();
            EnumMap.Add(HomeScreen, new DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] { DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.MAIN_MENU });
            EnumMap.Add(LoginScreen, new DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] { DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.LOGIN_SCREEN });
            EnumMap.Add(LoginScreenPlusHomeScreen, new DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] { DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.MAIN_MENU, DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.LOGIN_SCREEN });
        }

        #region PUBLIC METHODS

        /// <summary>
        /// Try to convert string to Enum value
        /// </summary>
        /// <param name="str">String to convert</param>
        /// <returns>Convert result</returns>
        public DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] ToEnum(string str)
        {
            // An unknown label yields null here rather than a default value. The array returned is
            // the one stored in the map, not a copy. Changing its elements changes later lookups
            // and reverse matches.
            DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] result = null;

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
        public string ToString(DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] value)
        {
            // Null input, or an array that matches no entry, returns null.
            string result = null;
            if (value != null)
            {
                foreach (var key in EnumMap.Keys)
                {
                    var source = EnumMap[key];
                    // Arrays match by length and by the sum of their members' integer values, so
                    // element order is ignored. For example, { LOGIN_SCREEN, MAIN_MENU } matches
                    // the combined label just as the map's own order does.
                    if (source.Length == value.Length)
                    {
                        var comparer1 = source.Sum(item => ((int)item));
                        var comparer2 = value.Sum(item => ((int)item));
                        if (comparer1.Equals(comparer2))
                        {
                            result = key;
                            break;
                        }
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
