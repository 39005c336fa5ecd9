/*
 * Checks that each logical printer's numeric Port lies within a min/max range. The range comes
 * from the first two strings under key 0x20274E in SupportedParameters. A value that is not an
 * ArrayList, a missing key, or a range that fails to parse all give true.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class LogicalPrinterValidator : SupportedParametersBaseValidator
    {
        public override bool IsValid(object value)
        {
            var printerData = value as ArrayList;

            if (printerData == null)
                return true;

            foreach (var supportedParameter in SupportedParameters)
            {
                if (supportedParameter.Key == 0x20274E)
                {
                    foreach (var item in supportedParameter.Value)
                    {
                        int min;
                        int max;
                        // Bounds are inclusive: with "1" and "65535", port 0 fails and 9100
                        // passes. Empty or non-numeric ports are skipped rather than rejected.
                        if (supportedParameter.Value != null && supportedParameter.Value.Count >= 2 && int.TryParse(supportedParameter.Value[0], out min) && int.TryParse(supportedParameter.Value[1], out max))
                        {
                            // foreach casts each element to LogicalPrinter and throws on any other
                            // type.
                            foreach (LogicalPrinter lp in printerData)
                            {
                                int port;
                                if (!string.IsNullOrEmpty(lp.Port) && int.TryParse(lp.Port, out port))
                                {
                                    if (port > max || port < min)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
