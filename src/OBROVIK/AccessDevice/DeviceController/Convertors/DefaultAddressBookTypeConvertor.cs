/*
 * Converts between the default address book settings of a panel configuration entry and a single
 * display label. Initialize fills two dictionaries from the "vo" and "ui" attributes of the data
 * nodes, and Vo2Ui picks an enum name from the entry and looks it up there. Ui2Vo does not use
 * these dictionaries: it compares the label with this class's constants and builds a new
 * PANEL_CONFIGURATION_ENTRY.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
    using DEFAULT_ADDRESS_BOOK_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DEFAULT_ADDRESS_BOOK_TYPE;
    using DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE;
    using OBROVIK.Utility.Common.Log;

    #endregion

    internal sealed class DefaultAddressBookTypeConvertor : IPropertyConvertor
    {
        // ReSharper disable once InconsistentNaming
        private static readonly ILogger<DefaultAddressBookTypeConvertor> logger = Logger.Create<DefaultAddressBookTypeConvertor>();

        #region const definitions

        public const string MACHINE_ADDRESS_BOOK = "Machine address book";

        public const string EXTERNAL_ADDRESS_BOOK = "External address book";

        public const string ADDRESS_BOOK_1 = "External address book 1";

        public const string ADDRESS_BOOK_2 = "External address book 2";

        public const string ADDRESS_BOOK_3 = "External address book 3";

        public const string ADDRESS_BOOK_4 = "External address book 4";

        #endregion

        private readonly Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _vo2Ui = new Dictionary<string, string>();

        #region IPropertyConvertor implementation

        /// <summary>
        /// A node missing either attribute is logged and skipped. A later node with the same vo or
        /// ui replaces the earlier mapping.
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            for(int i = 0; i < convertorData.Count; ++i)
            {
                try
                {
                    XmlNode node = convertorData[i];

                    string vo = node.Attributes.GetNamedItem("vo").Value;

                    string ui = node.Attributes.GetNamedItem("ui").Value;

                    _ui2Vo[ui] = vo;
                    _vo2Ui[vo] = ui;
                }
                catch(Exception ex)
                {
                    logger.LogError("Initialize(): Exception caught while initializing DefaultAddressBookTypeConvertor:", ex);
                }
            }
        }

        public object Vo2Ui(object value)
        {
            if(value == null)
            {
                return null;
            }
            PANEL_CONFIGURATION_ENTRY entry = value as PANEL_CONFIGURATION_ENTRY;
            if(entry == null)
            {
                return null;
            }
            // The external book number is used only when the default book is not the machine book
            // and the external field is flagged as specified. Otherwise the name of the default
            // book type itself is looked up. For example, EXTERNAL_ADDRESS_BOOK with
            // ADDRESS_BOOK_2 specified looks up "ADDRESS_BOOK_2".
            string vo = entry.default_address_book != DEFAULT_ADDRESS_BOOK_TYPE.MACHINE_ADDRESS_BOOK && entry.default_external_address_bookSpecified
                            ? entry.default_external_address_book.ToString()
                            : entry.default_address_book.ToString();
            // An enum name with no configured "vo" node throws KeyNotFoundException here, and this
            // method has no catch around the lookup.
            return _vo2Ui[vo];
        }

        public object Ui2Vo(object value)
        {
            try
            {
                if(value == null)
                {
                    return null;
                }

                PANEL_CONFIGURATION_ENTRY entry = new PANEL_CONFIGURATION_ENTRY();
                // A value that is not a string makes this cast throw; the catch below logs the
                // exception and returns null.
                string ui = (string)value;

                if(ui.Equals(MACHINE_ADDRESS_BOOK))
                {
                    entry.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.MACHINE_ADDRESS_BOOK;
                    entry.default_address_bookSpecified = true;
                }
                else
                {
                    // Every label other than the machine book lands here, including
                    // EXTERNAL_ADDRESS_BOOK and unknown text. When no case matches, the external
                    // book keeps its default enum value, yet both fields are still flagged as
                    // specified.
                    switch(ui)
                    {
                        case ADDRESS_BOOK_1: entry.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_1; break;
                        case ADDRESS_BOOK_2: entry.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_2; break;
                        case ADDRESS_BOOK_3: entry.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_3; break;
                        case ADDRESS_BOOK_4: entry.default_external_address_book = DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_4; break;
                    }
                    entry.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.EXTERNAL_ADDRESS_BOOK;
                    entry.default_address_bookSpecified = true;
                    entry.default_external_address_bookSpecified = true;
                }

                return entry;
            }
            catch(Exception ex)
            {
                logger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }

        #endregion
    }
}
