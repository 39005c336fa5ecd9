namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// A named parameter value of a SOAP operation.
    /// </summary>
    public class SoapValue
    {
        public SoapValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
