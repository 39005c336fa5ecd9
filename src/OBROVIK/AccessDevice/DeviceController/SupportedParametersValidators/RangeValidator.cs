/*
 * Accepts an integer value only if it falls inside every parseable min/max pair in
 * SupportedParameters. Each pair comes from the first two strings of an entry.
 */
using OBROVIK.Utility.Common;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class RangeValidator : SupportedParametersBaseValidator
    {
        public override bool IsValid(object value)
        {
            int val;
            // Null or non-integer values pass. Entries with fewer than two strings or non-numeric
            // bounds are skipped. With bounds 0 and 100, 100 passes and 101 fails.
            if (value != null && int.TryParse(value.ToString(), out val))
            {
                foreach (var supportedParameter in SupportedParameters)
                {
                    int min;
                    int max;
                    if (supportedParameter.Value != null && supportedParameter.Value.Count >= 2 && int.TryParse(supportedParameter.Value[0], out min) && int.TryParse(supportedParameter.Value[1], out max))
                    {
                        if (val > max || val < min)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }
}
