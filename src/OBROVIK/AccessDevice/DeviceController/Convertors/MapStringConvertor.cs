/*
 * Maps strings both ways between device (VO) and UI forms, using "vo"/"ui" attribute pairs from
 * XML nodes that Initialize stores in two mirrored dictionaries. Unlike the enum mapping, Ui2Vo
 * returns the mapped string as it is. Any failed lookup is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter class to convert an string to a "MapString" enum string value
    /// </summary>
    internal class MapStringConvertor : IPropertyConvertor
    {
        private Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();

        private Dictionary<string, string> _vo2Ui = new Dictionary<string, string>();

        private static readonly ILogger logger = Logger.Create<MapStringConvertor>();

        #region Public methods

        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // Each node is wrapped in its own try. A node without attributes, or missing "vo" or
            // "ui", throws, is logged and is skipped; the nodes around it still load.
            for (Int32 i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    XmlNode r = convertorData[i];
                    String valueVo = r.Attributes.GetNamedItem("vo").Value;
                    String valueUi = r.Attributes.GetNamedItem("ui").Value;
                    // Duplicate keys keep the last node's value. With pairs vo "1"/ui "A" and vo
                    // "2"/ui "A", _ui2Vo["A"] ends as "2".
                    _ui2Vo[valueUi] = valueVo;
                    _vo2Ui[valueVo] = valueUi;
                }
                catch (Exception e)
                {
                    logger.LogError("Initialize(): Exception caught while initializing MapStringConvertor:", e);
                }
            }
        }

        /// <summary>
        /// VO Value -> UI Value
        /// </summary>
        /// <param name="value">VO value</param>
        /// <returns>corresponding UI value</returns>
        public Object Vo2Ui(Object value)
        {
            try
            {
                // A key absent from the map raises KeyNotFoundException, and a null value fails on
                // ToString. Both end in the catch below.
                return _vo2Ui[value.ToString()];
            }
            catch (Exception e)
            {
                logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }
        }

        /// <summary>
        /// UI Value -> VO Value
        /// </summary>
        /// <param name="value">UI value</param>
        /// <returns>corresponding VO value</returns>
        public Object Ui2Vo(Object value)
        {
            try
            {
                // Same lookup rules as Vo2Ui: an unmatched or null UI value gives null, never an
                // exception.
                return _ui2Vo[value.ToString()];
            }
            catch (Exception e)
            {
                logger.LogError("Ui2Vo(): Exception caught:", e);
                return null;
            }
        }

        #endregion
    }
}
