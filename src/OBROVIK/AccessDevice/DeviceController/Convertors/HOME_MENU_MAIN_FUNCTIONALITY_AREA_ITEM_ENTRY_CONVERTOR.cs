/*
 * Converts a home-menu function item between the UI-side item object and the panel-settings entry,
 * in both directions. Each direction first maps the item type through
 * HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR, then uses that type to choose which identifier
 * to carry. APPLICATION keeps a string id, PROGRAM and WIZARD keep a numeric program id guarded by
 * a presence flag, and other types carry no id. Vo2Ui also fetches the display label from
 * FunctionButtonTypeConvertor. Input of the wrong type, including null, yields null in either
 * direction.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    public sealed class HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR
    {
        private static HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR _instance;

        private HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR()
        {
        }

        public static HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR GetInstance()
        {
            return _instance ?? (_instance = new HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR());
        }

        public object Ui2Vo(object value)
        {
            object returnedValue = null;
            // The as-cast yields null for anything that is not an area item, and the method then
            // returns null.
            var valuex = value as Types.HomeMenuMainFunctionalityAreaItem;
            if (valuex != null)
            {
                // The type converter returns null for a type missing from its table, and that null
                // cannot be cast to the entry's item type. So only types listed in that table
                // convert.
                var entry = new HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY
                    {
                        item_type =
                            (HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE)
                            HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR.GetInstance().Ui2Vo(
                                valuex.Type)
                    };

                switch (entry.item_type)
                {
                    case HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.APPLICATION:
                    {
                        entry.application_id = valuex.Id;
                        break;
                    }
                    case HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.PROGRAM:
                    case HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.WIZARD:
                    {
                        // An empty or missing id leaves program_idSpecified false, so the entry
                        // carries no program id. Otherwise the id must be an integer string,
                        // because int.Parse throws on anything else; for example, "12" gives
                        // program_id 12.
                        if (!string.IsNullOrEmpty(valuex.Id))
                        {
                            entry.program_id = int.Parse(valuex.Id);
                            entry.program_idSpecified = true;
                        }
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }

                returnedValue = entry;
            }
            return returnedValue;
        }

        public object Vo2Ui(object value)
        {
            object returnedValue = null;
            var valuex = value as HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY;
            if (valuex != null)
            {
                // This is the reverse of the Ui2Vo mapping, and it casts the same way, so an item
                // type missing from the converter's table cannot be converted.
                Types.HomeMenuMainFunctionalityAreaItemType type =
                    (Types.HomeMenuMainFunctionalityAreaItemType)
                    HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR.GetInstance().Vo2Ui(valuex.item_type);

                // The label may be null when the type has no entry in
                // FunctionButtonTypeConvertor's table; the item is built with it regardless.
                string label = FunctionButtonTypeConvertor.GetInstance().Vo2Ui(type);

                Types.HomeMenuMainFunctionalityAreaItem item;
                // Example: an entry of type PROGRAM with program_idSpecified true and program_id
                // 12 produces an item with type PROGRAM, label "Panel program name" and id "12".
                switch (type)
                {
                    case Types.HomeMenuMainFunctionalityAreaItemType.APPLICATION:
                        {
                            // The application id is copied as is, even when null, because it has
                            // no separate presence flag.
                            item = new Types.HomeMenuMainFunctionalityAreaItem(type, label)
                            {
                                Id = valuex.application_id
                            };
                            break;
                        }
                    case Types.HomeMenuMainFunctionalityAreaItemType.PROGRAM:
                    case Types.HomeMenuMainFunctionalityAreaItemType.WIZARD:
                        {
                            // An entry with no program id still holds 0 here, so the id is only
                            // taken when program_idSpecified is set; otherwise it stays null.
                            item =
                                new Types.HomeMenuMainFunctionalityAreaItem(type, label,
                                    valuex.program_idSpecified ? valuex.program_id.ToString() : null);
                            break;
                        }
                    default:
                        {
                            item = new Types.HomeMenuMainFunctionalityAreaItem(type, label);
                            break;
                        }
                }
                returnedValue = item;
            }
            return returnedValue;
        }
    }
}
