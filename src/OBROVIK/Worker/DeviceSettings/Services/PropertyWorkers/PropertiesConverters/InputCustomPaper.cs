/*
 * Wraps a custom-paper value in a 19-slot string array for writing, and reads it back from the
 * same last slot, index 18.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
    public class InputCustomPaper : IPropertiesConverter
    {
        private const int ARRAY_LENGTH = 19;
        public object CreateSetValue(object value)
        {
            string[] arr = new string[ARRAY_LENGTH];
            // Every other slot stays null; only index 18 carries the value.
            arr[18] = value.ToString();

            return arr;
        }

        public string GetProperty(RequestResult result)
        {
            // Shorter vectors have no index 18, so they give null.
            if (result.VectorValue != null && result.VectorValue.Count >= ARRAY_LENGTH)
            {
                return result.VectorValue[18].ToString();
            }
            return null;
        }
    }
}
