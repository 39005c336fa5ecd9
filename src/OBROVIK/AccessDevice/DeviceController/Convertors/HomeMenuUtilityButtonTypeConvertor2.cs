/*
 * Maps utility-button type names to the panel-settings utility item type and back. The names are
 * the same strings that HomeMenuUtilityButtonTypeConvertor yields, so an index can be turned into
 * a name there and into an item type here. For example, 30316 gives "PROGRAM", which then gives
 * HOME_MENU_UTILITY_ITEM_TYPE.PROGRAM. The table is filled once, when the shared instance is first
 * requested.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    public sealed class HomeMenuUtilityButtonTypeConvertor2
    {
        private static HomeMenuUtilityButtonTypeConvertor2 _instance;

        private readonly Dictionary<string, HOME_MENU_UTILITY_ITEM_TYPE> _map = new Dictionary<string, HOME_MENU_UTILITY_ITEM_TYPE>();

        private HomeMenuUtilityButtonTypeConvertor2()
        {
            _map.Add("STATUS", HOME_MENU_UTILITY_ITEM_TYPE.STATUS);
            _map.Add("HELP", HOME_MENU_UTILITY_ITEM_TYPE.HELP);
            _map.Add("LANGUAGE", HOME_MENU_UTILITY_ITEM_TYPE.LANGUAGE);
            _map.Add("ACCESSIBILITY", HOME_MENU_UTILITY_ITEM_TYPE.ACCESSIBILITY);
            _map.Add("PROGRAM", HOME_MENU_UTILITY_ITEM_TYPE.PROGRAM);
            _map.Add("DIGITAL_NOTE", HOME_MENU_UTILITY_ITEM_TYPE.DIGITAL_NOTE);
            _map.Add("SYSTEM", HOME_MENU_UTILITY_ITEM_TYPE.SYSTEM);
            _map.Add("REFERENCE", HOME_MENU_UTILITY_ITEM_TYPE.REFERENCE);
            _map.Add("PAPER_CONFIRMATION", HOME_MENU_UTILITY_ITEM_TYPE.PAPER_CONFIRMATION);
            _map.Add("WIFI_DIRECT", HOME_MENU_UTILITY_ITEM_TYPE.WIFI_DIRECT);
        }

        public static HomeMenuUtilityButtonTypeConvertor2 GetInstance()
        {
            return _instance ?? (_instance = new HomeMenuUtilityButtonTypeConvertor2());
        }

        public HOME_MENU_UTILITY_ITEM_TYPE Vo2Ui(string utilityButton)
        {
            HOME_MENU_UTILITY_ITEM_TYPE returnedValue;

            // The lookup is case-sensitive. An unknown name throws, and a null name makes
            // ContainsKey throw ArgumentNullException.
            if (_map.ContainsKey(utilityButton))
            {
                returnedValue = _map[utilityButton];
            }
            else
            {
                throw new Exception($"Value was not found for {utilityButton}");
            }
            return returnedValue;
        }

        public string Ui2Vo(HOME_MENU_UTILITY_ITEM_TYPE value)
        {
            string returnedValue = null;
            // This reverse search relies on each item type being listed once, so at most one name
            // matches; a type with no entry returns null.
            foreach (string key in _map.Keys)
            {
                if (_map[key].Equals(value))
                {
                    returnedValue = key;
                    break;
                }
            }
            return returnedValue;
        }
    }
}
