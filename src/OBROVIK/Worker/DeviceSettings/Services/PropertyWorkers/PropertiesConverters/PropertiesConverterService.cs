/*
 * Routes property ids to converters: ids 5405 and 5406 share one InputCustomPaper, and 5407 and
 * 5408 share one ScanOriginalCustomPaper. GetValue and CreateSetValue both return null for ids
 * without a converter, so callers can use ContainsConverter first to tell a missing converter from
 * a null result.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
    public class PropertiesConverterService
    {
        private Dictionary<int, IPropertiesConverter> converters = 
            new Dictionary<int, IPropertiesConverter>();
        public PropertiesConverterService()
        {
            var input = new InputCustomPaper();
            // Neither converter keeps instance state, so one instance can serve two ids.
            converters.Add(5405, input);
            converters.Add(5406, input);

            var original = new ScanOriginalCustomPaper();
            converters.Add(5407, original);
            converters.Add(5408, original);
        }

        public bool ContainsConverter(int id)
        {
            return converters.ContainsKey(id);
        }

        public object GetValue(int id, RequestResult result)
        {
            if (converters.ContainsKey(id))
            {
                return converters[id].GetProperty(result);
            }
            return null;
        }

        public object CreateSetValue(KeyValuePair<int, object> setProperty)
        {
            if (converters.ContainsKey(setProperty.Key))
            {
                return converters[setProperty.Key].CreateSetValue(setProperty.Value);
            }
            return null;
        }
    }
}
