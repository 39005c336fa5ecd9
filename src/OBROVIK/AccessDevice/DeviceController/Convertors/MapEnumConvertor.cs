/*
 * Translates between a device-side (VO) enumeration and UI strings, using pairs read from XML
 * nodes. Initialize fills two mirrored dictionaries from each node's "vo" and "ui" attributes and
 * keeps the property description. Ui2Vo later uses that description to find the VO enum type by
 * name. Vo2Ui is a plain reverse lookup on the value's string form, while Ui2Vo turns the mapped
 * name into a constant through reflection. Failures are logged and give a null result instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Xml;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// IPropertyCOnvertor class to use for Enumeration  device items
    /// </summary> 
    internal class MapEnumConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Keyed by UI string. A later node with the same "ui" attribute overwrites the earlier
        /// entry, and _vo2Ui behaves the same way for "vo".
        /// </summary>
        private readonly Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();

        private readonly Dictionary<string, string> _vo2Ui = new Dictionary<string, string>();

        private static readonly ILogger logger = Logger.Create<MapEnumConvertor>();

        private KmwsDeviceController.KmwsProperty _torlelinProperty = null;


        /// <inheritdoc/>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // Each node has its own try, so a bad node is logged and skipped while the rest still
            // load. A node missing "vo" or "ui" makes GetNamedItem return null, and reading .Value
            // on it throws.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    XmlNode r = convertorData[i];
                    // A node with no attribute collection is skipped without any log entry.
                    if (r.Attributes != null)
                    {
                        var valueVo = r.Attributes.GetNamedItem("vo").Value;
                        var valueUi = r.Attributes.GetNamedItem("ui").Value;
                        _ui2Vo[valueUi] = valueVo;
                        _vo2Ui[valueVo] = valueUi;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(0, e, "Exception caught trying to Initialize.");
                }
            }

            // Ui2Vo needs this set first; before Initialize it is null, so Ui2Vo throws inside its
            // try, logs and returns null.
            _torlelinProperty = torlelinProperty;
        }
        
        /// <inheritdoc/>
        public object Vo2Ui(object value)
        {
            object item = null;
            try
            {
                // Lookup goes through value.ToString(), so a boxed enum is matched by its name. An
                // unknown key or a null value throws and ends in a logged null.
                item = _vo2Ui[value.ToString()];
            }
            catch (Exception x)
            {
                logger.LogError(0, x, "Vo2Ui: Exception caught for {value}", value);
            }
            return item;
        }

        /// <inheritdoc/>
        public object Ui2Vo(object value)
        {
            object item = null;
            try
            {
                // Get the name of the enum const in the VO
                var name = _ui2Vo[value.ToString()];

                // Get the constant value of the enum field with that name
                foreach (var fi in typeof(MapEnumConvertor).GetTypeInfo().Assembly.GetType(_torlelinProperty.PropertyTypeName).GetTypeInfo().GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // The type is resolved in the assembly that holds this class. If the name is
                    // not found there, GetType returns null, the next member access throws, and
                    // the call ends in the catch.
                    if (fi.Name.Equals(name))
                    {
                        // GetRawConstantValue gives the field's underlying integral value, not a
                        // boxed enum. If no field name matches, item stays null.
                        item = fi.GetRawConstantValue();
                        break;
                    }
                }
            }
            catch (Exception x)
            {
                logger.LogError(0, x, "Ui2Vo: Exception caught for {value}", value);
            }
            return item;
        }
    }
}
