/*
 * Converts utility-button entries between device value objects and the lists of item-type strings
 * the UI uses. Vo2Ui turns each non-null entry into its item_type text, while Ui2Vo builds one
 * entry per string and hands the string-to-type lookup to HomeMenuUtilityButtonTypeConvertor2. The
 * object overloads adapt the interface calls to these typed methods, and Initialize does nothing,
 * so no setup order is needed.
 */
using System.Collections.Generic;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.Utility.Common.Log;
using System;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// ユーティリティボタンのデータ変換(複数用)
    /// </summary>
    internal sealed class HomeMenuUtilityButtonTypeArrayConvertor : IPropertyConvertor
    {
        private static readonly ILogger<HomeMenuUtilityButtonTypeArrayConvertor> logger = Logger.Create<HomeMenuUtilityButtonTypeArrayConvertor>();

        /// <summary>
        /// 管理ツール側　ユーティリティボタン VO→UI変換
        /// </summary>
        /// <param name="value">デバイス値</param>
        /// <returns>画面データ(string型)</returns>
        public object Vo2Ui(HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] value)
        {
            var Items = new List<string>();

            // Null or empty input yields an empty list, never null; null entries are skipped, so
            // the output can be shorter than the input.
            if (value != null && value.Length > 0)
            {
                foreach (var items in value)
                {
                    if (items != null)
                    {
                        Items.Add(items.item_type.ToString());
                    }
                }
            }
            return Items;
        }

        /// <summary>
        /// 管理ツール側　ユーティリティボタン UI→VO変換
        /// </summary>
        /// <param name="items">画面データ(UIのlist文字列)</param>
        /// <returns>デバイス値(デバイスの配置順)</returns>
        public object Ui2Vo(IList<string> items)
        {
            HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] ret = null;
            // Null or empty input returns null rather than an empty array.
            if (items != null && items.Count > 0)
            {
                var utilityItems = new List<HOME_MENU_UTILITY_AREA_ITEM_ENTRY>();
                try
                {
                    foreach (string item in items)
                    {
                        HOME_MENU_UTILITY_ITEM_TYPE itemType = HomeMenuUtilityButtonTypeConvertor2.GetInstance().Vo2Ui(item);

                        var utilityItem = new HOME_MENU_UTILITY_AREA_ITEM_ENTRY();
                        utilityItem.item_type = itemType;
                        utilityItems.Add(utilityItem);
                    }
                    // The array is assigned only after every item converts, so one failed lookup
                    // discards the whole result and null is returned after the error is logged.
                    ret = utilityItems.ToArray();
                }
                catch (Exception e)
                {
                    logger.LogError("Ui2Vo(): Exception while converting utility button from UI to VO:", e);
                }
            }
            return ret;
        }

        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
            //nop
        }

        public object Vo2Ui(object value)
        {
            // Anything that is not an entry array becomes null through the as cast, so the typed
            // overload returns an empty list.
            return Vo2Ui(value as HOME_MENU_UTILITY_AREA_ITEM_ENTRY[]);
        }

        public object Ui2Vo(object value)
        {
            IList<string> item = null;
            if (value != null)
            {
                // The value must implement IList, and the ToString text of each element becomes
                // one item string before the typed overload runs.
                var vo = (System.Collections.IList)value;
                item = new List<string>();
                foreach(var o in vo)
                {
                    item.Add(o.ToString());
                }
            }
            return Ui2Vo(item);
        }

    }
}
