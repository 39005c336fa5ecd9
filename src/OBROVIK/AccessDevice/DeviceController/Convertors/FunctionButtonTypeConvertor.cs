/*
 * Translates home-menu function types into fixed display labels held in one lookup table, and
 * turns labels back into types. A single instance is built on the first GetInstance call, its
 * constructor fills the table, and every later caller reuses it; nothing changes the table
 * afterwards. Vo2Ui is a direct dictionary lookup, while Ui2Vo scans the same table for a matching
 * label. The two directions stay consistent only while each label appears once.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using Types = OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    public sealed class FunctionButtonTypeConvertor
    {
        private static FunctionButtonTypeConvertor _instance;

        /// <summary>
        /// Each type has one entry, since Dictionary.Add throws on a repeated key. The labels are
        /// also distinct, and Ui2Vo relies on that to find a single type.
        /// </summary>
        private readonly Dictionary<Types.HomeMenuMainFunctionalityAreaItemType, string> _map = new Dictionary<Types.HomeMenuMainFunctionalityAreaItemType, string>();

        private FunctionButtonTypeConvertor()
        {
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.COPY, "Copy");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.SEND, "Send");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX, "FAX");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.CUSTOM_BOX, "Custom box");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.JOB_BOX, "Job box");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.REMOVABLE_MEMORY, "Removable memory");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX_BOX, "FAX box");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.PROGRAM, "Panel program name");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.APPLICATION, "Application name");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.INTERNET, "Internet browser");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FIERY, "Printing system");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.PULL_PRINT, "My print");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_EMAIL,"Send to me (E-mail)");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_SMB, "Send to me (Folder)");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_EMAIL, "Send to me from Box (E-mail)");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_SMB, "Send to me from Box (Folder)");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX, "Polling box");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.WIZARD, "Panel workflow");
            _map.Add(Types.HomeMenuMainFunctionalityAreaItemType.FAX_SERVER, "FAX server");
        }

        public static FunctionButtonTypeConvertor GetInstance()
        {
            return _instance ?? (_instance = new FunctionButtonTypeConvertor());
        }

        public string Vo2Ui(Types.HomeMenuMainFunctionalityAreaItemType data)
        {
            // A type with no entry yields null rather than an exception, so callers can receive a
            // null label.
            string returnedValue = null;
            if (_map.ContainsKey(data))
            {
                returnedValue = _map[data];
            }
            return returnedValue;
        }

        public Types.HomeMenuMainFunctionalityAreaItemType Ui2Vo(string value)
        {
            // COPY is the fallback: a label that matches no entry, including null, comes back as
            // COPY, so an unknown label cannot be told apart from a real "Copy".
            Types.HomeMenuMainFunctionalityAreaItemType returnedValue = Types.HomeMenuMainFunctionalityAreaItemType.COPY;

            foreach (Types.HomeMenuMainFunctionalityAreaItemType key in _map.Keys)
            {
                // string.Compare is case-sensitive here, so "copy" does not match "Copy". For
                // example, "FAX box" returns FAX_BOX.
                if (string.Compare(_map[key], value) == 0)
                {
                    returnedValue = key;
                    break;
                }
            }
            return returnedValue;
        }
    }
}
