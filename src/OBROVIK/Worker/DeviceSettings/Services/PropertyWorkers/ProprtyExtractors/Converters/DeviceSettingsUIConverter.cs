/*
 * Formats raw device values as strings for the UI. Int32 values become their decimal text at once.
 * Other values go through the converter of the property's map entry, which may need a
 * supported-parameter type taken from a device controller adapter. That adapter is created lazily
 * from the model name on first use.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters
{
    public class DeviceSettingsUIConverter
    {
        /// <summary>
        /// Set only by the model-name constructor. A converter with DependsOnSpType needs an
        /// instance built that way.
        /// </summary>
        private Lazy<IDeviceControllerAdapter> adapter;

        public DeviceSettingsUIConverter()
        {
        }

        public DeviceSettingsUIConverter(string modelName)
        {
            adapter = 
                new Lazy<IDeviceControllerAdapter>(() 
                    => new DeviceControllerAdapter(modelName)
                );
        }

        public string ConvertToUi(
            int id, 
            Dictionary<int, PropertyMapEntry> propFromXml, 
            object value)
        {
            // Integers return before the map lookup, so they need no map entry, and a map
            // converter never reformats them.
            if (value is Int32)
            {
                return value.ToString();
            }

            PropertyMapEntry propInfo;
            // An id with no map entry gives null.
            if (!propFromXml.TryGetValue(id, out propInfo))
            {
                return null;
            }


            // The entry is expected to be a CommonPropertyInfo, because its Converter and
            // SupportedParametersId are read below.
            var commonProperty = propInfo as CommonPropertyInfo;

            string strValue = value.ToString();

            // The adapter is created, and queried, only when the converter depends on the type.
            // Otherwise the type passed is 0.
            var spType = commonProperty.Converter.DependsOnSpType
                ? adapter.Value.GetSupportedParameterType(
                    commonProperty.SupportedParametersId)
                : (byte)0;


            // This overload converts the value to text with ToString before calling MsteToUi.
            string result = commonProperty.Converter.MsteToUi(strValue, spType);
            return result;
        }

        public string ConvertToUi(
            int id,
            CommonPropertyInfo propertyInfo,
            object value)
        {
            if (value is Int32)
            {
                return value.ToString();
            }

            // This overload skips the map lookup, passes the raw object and always uses type 0.
            var result = propertyInfo.Converter.MsteToUi(value, 0) ;

            return result;
        }
    }
}
