/*
 * Base for extractors that read one settings grid from the device. Subclasses supply
 * ExtractValues, and Extract wraps it so that any exception is logged and becomes null. The
 * controller, the property map and the UI converter are set once in the constructor and shared
 * with subclasses. The ConvertToUi helper binds the map, so subclasses pass only an id and a
 * value.
 */
using System;
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract
{  
    internal abstract class BaseGridExtractor : IGridPropertyExtractor
    {
        protected readonly IDeviceController controller;
        protected readonly Dictionary<int, PropertyMapEntry> propFromXml;
        protected readonly DeviceSettingsUIConverter converter;

        protected abstract List<DeviceSettingsValues> ExtractValues();

        /// <summary>
        /// The logger is resolved from IoC on first use. Its category is BaseGridExtractor for
        /// every subclass.
        /// </summary>
        protected ILogger<BaseGridExtractor> logger { get => lazyLogger.Value; }
        /// <summary>
        /// GetLazy runs as each instance is constructed, but resolution waits until the logger is
        /// first read.
        /// </summary>
        protected readonly Lazy<ILogger<BaseGridExtractor>> lazyLogger =
            IoC.Instance().GetLazy<ILogger<BaseGridExtractor>>();

        public List<DeviceSettingsValues> Extract()
        {
            try
            {
                return ExtractValues();
            }
            catch (Exception ex)
            {
                // Null here cannot be told apart from a null a subclass returns on its own, such
                // as a failed device read.
                logger.LogError("BaseGridExtractor occurred error during extracting values from device ex=<{0}>", ex);
                return null;
            }
        }

        public BaseGridExtractor(
            IDeviceController controller, 
            DeviceSettingsUIConverter converter,
            Dictionary<int, PropertyMapEntry> propFromXml)
        {
            this.controller = controller;
            this.propFromXml = propFromXml;
            this.converter = converter;
        }

        /// <summary>
        /// Uses the map-based ConvertToUi overload, so a value that is not an Int32 and has no map
        /// entry comes back null.
        /// </summary>
        protected string ConvertToUi(int id, object value)
        {
            return converter.ConvertToUi(id, propFromXml, value);
        }
    }
}
