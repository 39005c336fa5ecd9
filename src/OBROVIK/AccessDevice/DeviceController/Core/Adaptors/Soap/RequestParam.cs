/*
 * Pairs a SOAP parameter name with its untyped value.
 */
using OBROVIK.AccessDevice.DeviceController.Operators;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    public struct RequestParam
    {
        public string name;
        public object value;
    }
}
