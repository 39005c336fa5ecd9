/*
 * Accepts a value whose text appears in any supported-parameter entry. No entries gives false, and
 * a null value throws.
 */
using System.Linq;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class StringValidator : SupportedParametersBaseValidator
    {
        public override bool IsValid(object value)
        {            
            return SupportedParameters.Any(param => param.Value.Contains(value.ToString()));
        }
    }
}
