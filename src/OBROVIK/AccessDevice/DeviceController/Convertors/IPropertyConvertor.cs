/*
 * Declares a converter that is set up from a list of XML nodes and a KmwsProperty, and maps object
 * values both ways through Vo2Ui and Ui2Vo.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    interface IPropertyConvertor
    {
        void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty);
        Object Vo2Ui(Object value);
        Object Ui2Vo(Object value);
    }
}
