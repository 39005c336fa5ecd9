/*
 * Maps a boolean trial-license flag to and from the SOAP yes/no enum through a two-entry
 * dictionary. Because both boolean values are keys, the forward conversion never reaches its throw
 * branch.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    using System;
    using System.Collections.Generic;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

    internal sealed class TrialLicenseCanBeEnabledConverter
    {
        private static readonly Dictionary<bool, TRIAL_LICENSE_ENABLED_TYPE> Map =
            new Dictionary<bool, TRIAL_LICENSE_ENABLED_TYPE>
            {
                {
                    true,
                    TRIAL_LICENSE_ENABLED_TYPE.TRIAL_LICENSE_ENABLED_YES
                },
                {
                    false,
                    TRIAL_LICENSE_ENABLED_TYPE.TRIAL_LICENSE_ENABLED_NO
                }
            };

        public TRIAL_LICENSE_ENABLED_TYPE Convert(bool enabled)
        {
            TRIAL_LICENSE_ENABLED_TYPE soapResult;

            if (Map.ContainsKey(enabled))
            {
                soapResult = Map[enabled];
            }
            else
            {
                throw new ArgumentException("enabled");
            }

            return soapResult;
        }

        public bool Convert(TRIAL_LICENSE_ENABLED_TYPE enabled)
        {
            // Any SOAP value other than the two mapped ones leaves the default false, so an
            // unrecognised value reads the same as TRIAL_LICENSE_ENABLED_NO.
            bool result = default(bool);

            if (Map.ContainsValue(enabled))
            {
                foreach (var key in Map.Keys)
                {
                    if (Map[key] == enabled)
                    {
                        result = key;

                        break;
                    }
                }
            }

            return result;
        }
    }
}
