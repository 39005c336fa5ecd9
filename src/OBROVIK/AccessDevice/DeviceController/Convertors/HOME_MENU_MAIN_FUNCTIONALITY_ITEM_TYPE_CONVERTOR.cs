/*
 * Maps home-menu function types between the UI-side enumeration and the panel-settings
 * enumeration, with one table entry per type. Values go in and come out as object, so callers such
 * as HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR cast the results back. Ui2Vo is a
 * dictionary lookup. Vo2Ui searches the table's values for the matching key, which works because
 * no panel-settings value is listed twice. The single instance is built and filled on the first
 * GetInstance call and shared afterwards.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    public sealed class HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR
    {
        private static HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR _instance;

        /// <summary>
        /// Most pairs share a name, but CUSTOM_BOX maps to USER_BOX and REMOVABLE_MEMORY maps to
        /// EASY_BOX. A type added to either enumeration converts only after a pair for it is added
        /// here.
        /// </summary>
        private readonly Dictionary<Types.HomeMenuMainFunctionalityAreaItemType, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE>
            _map = new Dictionary<Types.HomeMenuMainFunctionalityAreaItemType,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE>();

        private HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR()
        {
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.COPY, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.COPY);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.SEND, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.SEND);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.CUSTOM_BOX,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.USER_BOX);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.JOB_BOX,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.JOB_BOX);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.REMOVABLE_MEMORY,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.EASY_BOX);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX_BOX,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_BOX);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.PROGRAM,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.PROGRAM);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.APPLICATION,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.APPLICATION);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.INTERNET,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.INTERNET);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FIERY,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FIERY);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.PULL_PRINT,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.PULL_PRINT);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_EMAIL,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.SCAN_TO_ME_EMAIL);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_SMB,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.SCAN_TO_ME_SMB);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_EMAIL,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.BOX_TO_ME_EMAIL);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_SMB,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.BOX_TO_ME_SMB);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_POLLING_BOX);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.WIZARD,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.WIZARD);
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX_SERVER,
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_SERVER);
        }

        public static HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR GetInstance()
        {
            return _instance ?? (_instance = new HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR());
        }

        public object Ui2Vo(object value)
        {
            object returnedValue = null;
            // This unboxing cast requires a boxed UI-side item type; anything else, null included,
            // throws before the lookup runs.
            var valuex = (Types.HomeMenuMainFunctionalityAreaItemType) value;
            // The result is the boxed panel-settings value; a type with no entry gives null
            // instead.
            if (_map.ContainsKey(valuex))
            {
                returnedValue = _map[valuex];
            }
            return returnedValue;
        }

        public object Vo2Ui(object value)
        {
            object returnedValue = null;
            // The same unboxing rule as in Ui2Vo applies, here for the panel-settings type.
            var valuex = (HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE) value;

            // This is a linear scan over the 19 entries. Equals on the boxed enum value matches
            // both type and value, and the first hit ends the loop. For example, USER_BOX returns
            // CUSTOM_BOX, and a value not in the table returns null.
            foreach (Types.HomeMenuMainFunctionalityAreaItemType key in _map.Keys)
            {
                if (_map[key].Equals(valuex))
                {
                    returnedValue = key;
                    break;
                }
            }

            return returnedValue;
        }
    }
}
