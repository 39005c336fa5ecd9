/*
 * Converts a remote-panel password between its device-side and UI-side forms by turning the value
 * into a string and trimming surrounding whitespace in both directions.
 */
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using OBROVIK.AccessDevice.DeviceController.Convertors;
using System;
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    internal class RemotePanelPasswordConvertor : IPropertyConvertor
    {
        private readonly Dictionary<string, string> _vo2UI = new Dictionary<string, string>();
        /// <summary>
        /// Both Initialize overloads do nothing with their arguments.
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {

        }

        public void Initialize(XmlNodeList convertorData, KmwsProperty torlelinProperty)
        {

        }

        public object Vo2Ui(object value)
        {
            // A null value is passed through as null.
            return value?.ToString().Trim();
        }

        public object Ui2Vo(object value)
        {
            // Unlike Vo2Ui there is no null check, so value must be non-null; any object is
            // accepted and its ToString result trimmed.
            return value.ToString().Trim();
        }
    }
}
