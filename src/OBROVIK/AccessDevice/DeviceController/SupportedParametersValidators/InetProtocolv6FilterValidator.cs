/*
 * Runs the protocol filter check against the list stored under key 0x202743.
 */
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal sealed class InetProtocolv6FilterValidator : InetProtocolFilterValidator
    {
        protected override int SupportedIPFiltersPropertyId => 0x202743;
    }
}
