/*
 * Writes a custom-paper value as a one-element int array, and reads the first vector element back
 * as text.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
    public class ScanOriginalCustomPaper : IPropertiesConverter
    {
        public object CreateSetValue(object value)
        {
            // The value's text must parse as an int; "12" becomes { 12 }, while other text throws
            // FormatException.
            return new int[] { int.Parse(value.ToString())};
        }

        public string GetProperty(RequestResult result)
        {
            if (result.VectorValue != null && result.VectorValue.Count >= 1)
            {
                return result.VectorValue[0].ToString();
            }
            return null;
        }
    }
}
