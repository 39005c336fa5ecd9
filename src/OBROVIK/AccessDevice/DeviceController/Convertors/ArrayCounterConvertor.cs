namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Extensions;

    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Converts a set of simple COPY_ACCOUNTING_UNIT_COUNT and TOTAL_COUNT to the ARRAYLIST value. Used to get cost counter information.
    /// <example>
    /// <code>
    /// &lt;property 
    ///  name="copy_bw_color_color"
    ///  type="System.Collections.ArrayList"
    ///  device_type="array/flag-list"
    ///  getter_id="1073939613"
    ///  setter_id=""
    ///  convertor="ArrayCounterConvertor">&lt;convertor-data>
    ///    &lt;convertor-data property="color_copy_count.total_count"/>
    ///    &lt;convertor-data property="color_copy_count.copy_accounting_unit_count" convertor="ConstPowerConvertor">&lt;convertor-data value="0.1"/>&lt;/convertor-data>
    ///    &lt;convertor-data property="trials_copy_count.total_count"/>
    ///    &lt;convertor-data property="trials_copy_count.copy_accounting_unit_count" convertor="ConstPowerConvertor">&lt;convertor-data value="0.1"/>&lt;/convertor-data>
    ///  &lt;/convertor-data>
    ///&lt;/property>
    /// </code>
    /// </example> 
    /// </summary>
    /// <remarks>Related parameter name of convertor: convertor: "ArrayCounterConvertor"</remarks>
    internal class ArrayCounterConvertor : IPropertyConvertor
    {
        private const string SPECIFIED = "Specified";

        private static readonly ILogger<ArrayCounterConvertor> logger = Logger.Create<ArrayCounterConvertor>();

        /// <summary>
        /// Property names in order. Their positions set the order of the ArrayList that is
        /// produced.
        /// </summary>
        private List<string> _properties = new List<string>();
        /// <summary>
        /// Additional converter that is applied to the entire array.
        /// </summary>
        private IPropertyConvertor _convertor;

        #region IPropertyConvertor Members

        /// <summary>
        /// Initializes the converter. If the convertor name is specified in the property description, an additional converter is initiated.
        /// </summary>
        /// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
        /// <param name="torlelinProperty">SMS parameter desription. Used to determine the parameter type</param>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
        {
            // A node naming a convertor sets the single element converter. Any other node adds a
            // property name. A failing node is logged and skipped.
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    XmlNode convertorNode = convertorData[i];
                    XmlNode convertorNameNode = convertorNode.Attributes.GetNamedItem("convertor");
                    if (convertorNameNode != null) // means this is convertor item
                    {
                        string convertorName = convertorNameNode.Value;
                        Type convertorType = Type.GetType("OBROVIK.AccessDevice.DeviceController.Convertors." + convertorName);
                        _convertor = (IPropertyConvertor)Activator.CreateInstance(convertorType);
                        _convertor.Initialize(convertorNode.SelectNodes("convertor-data").Cast<XmlNode>().ToList(), torlelinProperty);
                    }
                    else // means this is convertor-data item
                    {
                        string propertyName = convertorNode.Attributes.GetNamedItem("property").Value;
                        _properties.Add(propertyName);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("Initialize(): Exception caught while initializing ArrayCounterConvertor:", e);
                }
            }
        }
        /// <summary>
        /// Converts the object from the core format to the ui format. 
        /// </summary>
        /// <example>
        /// Core model:
        /// <code>new [] {new COLOR_COPY_COUNT  {total_count = 1, color_accounting_unit_count = 2},
        /// new TRIALS_COPY_COUNT{total_count = 3, trials_accounting_unit_count = 4}
        ///  }
        /// </code>
        /// UI model:
        /// <code>new ArrayList  {1, 2*0.1, 3, 4*0.1}; </code>
        ///</example>
        /// <param name="value">object in core format</param>
        /// <returns>properly converted object value</returns>
        public object Vo2Ui(object value)
        {
            // Lookups follow dotted names, as in the example above, through nested properties.
            // A step that finds no property or a null value adds null.
            try
            {
                if (value == null)
                {
                    return null;
                }

                ArrayList result = new ArrayList();
                foreach (string propertyName in _properties)
                {
                    string[] nameParts = propertyName.Split('.');
                    object source = value;
                    for (int j = 0; j < nameParts.Length - 1 && source != null; j++)
                    {
                        var partInfo = source.GetType().GetTypeInfo().GetProperty(nameParts[j]);
                        source = partInfo == null ? null : partInfo.GetValue(source, null);
                    }
                    if (source == null)
                    {
                        result.Add(null);
                        continue;
                    }
                    string leafName = nameParts[nameParts.Length - 1];
                    string specifiedPropertyName = leafName + SPECIFIED;
                    var sourcePropertyInfo = source.GetType().GetTypeInfo().GetProperty(leafName);
                    var sourceSpecifiedPropertyInfo = source.GetType().GetTypeInfo().GetProperty(specifiedPropertyName);

                    // A Specified flag that is false or cannot be read gives null at this
                    // position, so the positions stay aligned with the configured names.
                    if (sourceSpecifiedPropertyInfo != null)
                    {
                        try
                        {
                            if (!Boolean.Parse(sourceSpecifiedPropertyInfo.GetValue(source, null).ToString()))
                            {
                                result.Add(null);
                                continue;
                            }
                        }
                        catch
                        {
                            result.Add(null);
                            continue;
                        }
                    }
                    if (sourcePropertyInfo == null)
                    {
                        result.Add(null);
                    }
                    else
                    {
                        object propertyValue = sourcePropertyInfo.GetValue(source, null);
                        if (_convertor != null)
                        {
                            // The element converter, such as a scaling converter, is applied to
                            // every present value, not only to the unit counts.
                            propertyValue = _convertor.Vo2Ui(propertyValue);
                        }
                        result.Add(propertyValue);
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }

        }
        /// <summary>
        /// Converts the object from the ui format to the core
        /// </summary>
        /// <param name="value">object in ui format</param>
        /// <returns>value</returns>
        public object Ui2Vo(object value)
        {
            // The values are read-only counters, so nothing is converted back.
            return value;
        }
        #endregion
    }
}
