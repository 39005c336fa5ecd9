/*
 * Reads the searchable PDF kit status out of an array of option kit entries for display, and
 * passes UI values back unchanged. Vo2Ui takes the status of the first entry whose type is
 * SEARCHABLE_PDF_KIT and returns it as text; with no match, the status type's default value is
 * what gets converted. Initialize walks the import definition nodes. A node that names a convertor
 * gets a nested convertor created by reflection and initialized with its child data, while every
 * other node adds its type attribute to a property list.
 */
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    ///  OptionKitConvertor
    /// </summary>
    internal class OptionKitConvertor : IPropertyConvertor
    {
        private static readonly ILogger<OptionKitConvertor> logger = Logger.Create<OptionKitConvertor>();

        private IPropertyConvertor _convertor;

        /// <summary>
        ///  properties
        /// </summary>
        private List<string> _properties = new List<string>();
        /// <summary>
        /// 管理ツール側 Vox→画面/設定データ変換
        /// </summary>
        /// <param name="value">デバイス値</param>
        /// <returns>画面データ(string型)</returns>
        public object Vo2Ui(object value)
        {
            /// 指定したオプションキットの値を返却する。
            return (from data in (value as OPTION_KIT_INFORMATION_ENTRY[])
                    where data.type.Equals(OPTION_KIT_TYPE.SEARCHABLE_PDF_KIT)
                    select data.status).FirstOrDefault().ToString();
        }
        /// <summary>
        /// 管理ツール側 画面/設定データ→Vox変換
        /// </summary>
        /// <param name="value">画面データ</param>
        /// <returns>デバイス値</returns>
        public object Ui2Vo(object value)
        {
            return value;
        }

        /// <summary>
        /// 該当種別セッティングに記載された出力用データを取得並び替えをする。
        /// </summary>
        /// <param name="convertorData">インポート定義</param>
        /// <param name="torlelinProperty">プロパティ表示やパーミッション設定するオブジェクト</param>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
            for (int i = 0; i < convertorData.Count; i++)
            {
                // The try wraps a single node, so a failure is logged and the loop moves on to the
                // next node.
                try
                {
                    var currentData = convertorData[i];
                    var convertorTypeNode = currentData.Attributes.GetNamedItem("convertor");
                    if (convertorTypeNode != null)
                    {
                        string str = convertorTypeNode.Value;

                        // The attribute value is a class name resolved inside the Convertors
                        // namespace, so it must match a class there that implements
                        // IPropertyConvertor.
                        Type type = Type.GetType($"OBROVIK.AccessDevice.DeviceController.Convertors.{str}");

                        // Each node with a convertor attribute replaces the previous nested
                        // convertor, so only the last one is kept in _convertor.
                        _convertor = (IPropertyConvertor)Activator.CreateInstance(type);
                        _convertor.Initialize(currentData.SelectNodes("convertor-data").Cast<XmlNode>().ToList(), torlelinProperty);
                    }
                    else if (convertorTypeNode == null)
                    {
                        // A node without a convertor attribute must carry a type attribute, and
                        // its value is appended to _properties in document order.
                        var dataType = currentData.Attributes.GetNamedItem("type").Value;
                        _properties.Add(dataType);
                    }

                }
                catch (Exception e)
                {
                    logger.LogError("Initialize(): Exception while initializing OptionKitConvertor:", e);
                }
            }
        }
    }
}
