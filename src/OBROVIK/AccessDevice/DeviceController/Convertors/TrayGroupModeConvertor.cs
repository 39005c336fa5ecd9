/*
 * Translates cassette group settings between two forms: the device form, an array of entries that
 * each hold an array of cassette type strings, and the UI form, an ArrayList of ArrayLists of UI
 * names. Initialize fills two lookup dictionaries from pairs of "vo" and "ui" attributes, and both
 * conversions depend on these dictionaries, so Initialize must run first. Each conversion runs
 * inside a try block and returns null, with a log entry, for null or wrongly typed input or for
 * any failed lookup.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using OBROVIK.Utility.Common.Log;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;

    /// <summary>
    /// Convert cassetGroup 
    /// </summary>
    internal class TrayGroupModeConvertor : IPropertyConvertor
    {
        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILogger<TrayGroupModeConvertor> logger = Logger.Create<TrayGroupModeConvertor>();
        #region IPropertyConvertor interface methods
        /// <summary>
        /// Ui to Vo Hash table
        /// </summary>
        private Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();

        /// <summary>
        /// Vo to Ui Hash table 
        /// </summary>
        private Dictionary<string, string> _vo2Ui = new Dictionary<string, string>();

        /// <summary>
        /// Initialize convertor
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // Each node needs both attributes. A node missing one throws, is logged and skipped,
            // and the remaining nodes still load.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    XmlNode node = convertorData[i];
                    string vo = node.Attributes.GetNamedItem("vo").Value;
                    string ui = node.Attributes.GetNamedItem("ui").Value;

                    // fill both hashtables
                    _ui2Vo[ui] = vo;
                    // The indexer overwrites earlier keys. For example, pairs (vo "A", ui "X")
                    // then (vo "A", ui "Y") leave _vo2Ui["A"] = "Y", while _ui2Vo maps both "X"
                    // and "Y" to "A".
                    _vo2Ui[vo] = ui;
                }
                catch (Exception e)
                {
                    logger.LogError("Initialize(): Exception caught while initializing TrayGroupModeConvertor:", e);
                }
            }
        }

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Vo2Ui(object value)
        {
            try
            {
                if (value == null)
                {
                    logger.LogError("Vo2Ui(): Value is null");
                    return null;
                }

                // fail-safe casting
                var cassetteGroups = value as Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_GROUP_SETTING_ENTRY[];
                if (cassetteGroups == null)
                {
                    logger.LogError("Vo2Ui(): Entry is null");
                    return null;
                }

                var cassetGroupList = new System.Collections.ArrayList();

                foreach (var cassetteEntry in cassetteGroups)
                {
                    System.Collections.ArrayList cassettes = new System.Collections.ArrayList();

                    if (cassetteEntry.group_setting != null)
                    {
                        foreach (string cassetteType in cassetteEntry.group_setting)
                        {
                            if (cassetteType != null)
                            {
                                // A device type with no configured mapping throws
                                // KeyNotFoundException, and the outer catch turns the whole
                                // conversion into null.
                                cassettes.Add(_vo2Ui[cassetteType]);
                            }

                            // A null cassette type is only warned about and skipped; it adds
                            // nothing to the inner list.
                            try
                            {
                                if (cassetteType == null)
                                {
                                    logger.LogWarning("TrayGroupModeConvertor.Vo2Ui(): CassetteType is null");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        logger.LogWarning("Vo2Ui(): cassetteEntry.group_setting is null");
                    }

                    // An entry with a null group_setting still adds an empty inner list, so the
                    // outer list keeps one item for each device entry.
                    cassetGroupList.Add(cassettes);
                }

                return cassetGroupList;
            }
            catch (Exception ex)
            {
                logger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            try
            {
                if (value == null)
                {
                    logger.LogError("Ui2Vo(): value is null");
                    return null;
                }

                var cassetGroup = new List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_GROUP_SETTING_ENTRY>();
                var cassetGroups = value as System.Collections.ArrayList;

                if (cassetGroups == null)
                {
                    logger.LogError("Ui2Vo(): Cassettes is null");
                    return null;
                }

                // Any inner item that is not an ArrayList aborts the whole conversion with null
                // rather than being skipped.
                foreach (object cass in cassetGroups)
                {
                    var casses = cass as System.Collections.ArrayList;
                    if (casses == null)
                    {
                        logger.LogError("Ui2Vo(): CassetGroups is null");
                        return null;
                    }

                    var cs_entry = new Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_GROUP_SETTING_ENTRY();
                    var cassType = new List<string>();

                    foreach (object casss in casses)
                    {
                        // Each UI item is looked up by its ToString text. A null item or an
                        // unmapped name throws, and the catch returns null for the entire value.
                        cassType.Add(_ui2Vo[casss.ToString()]);
                    }

                    cs_entry.group_setting = cassType.ToArray();
                    cassetGroup.Add(cs_entry);
                }

                // The result has one device entry for each UI group, in the same order.
                return cassetGroup.ToArray();
            }
            catch (Exception ex)
            {
                logger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }

        #endregion
    }
}
