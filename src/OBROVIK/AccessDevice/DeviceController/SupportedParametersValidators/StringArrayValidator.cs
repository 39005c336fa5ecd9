/*
 * Accepts a string collection only if at least one supported-parameter entry contains every
 * non-empty string in it. Null and empty strings are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class StringArrayValidator : SupportedParametersBaseValidator
    {
        public override bool IsValid(object value)
        {
            var values = value as IEnumerable;

            // With no entries, Any returns false. A null value makes foreach throw once any entry
            // exists. With entries {A,B} and {C}, [A,B] passes but [A,C] fails.
            return SupportedParameters.Any(supportedParameters =>
                {
                    foreach (string str in values)
                    {
                        if (!string.IsNullOrEmpty(str) && !supportedParameters.Value.Contains(str))
                            return false;
                    }

                    return true;
                });
        }
    }
}
