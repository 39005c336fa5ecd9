/*
 * Translates application states between the model enum and the SOAP enum through one static
 * dictionary, which is read in both directions. The forward conversion throws for a state missing
 * from the map, while the reverse conversion falls back to Ready.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    using System;
    using System.Collections.Generic;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
    using Models;

    internal sealed class ApplicationStateTypeConverter
    {
        /// <summary>
        /// Pairs must stay one-to-one: the reverse lookup returns the first key found for a value,
        /// so a duplicated SOAP value would make the result depend on enumeration order.
        /// </summary>
        private static readonly Dictionary<ApplicationStateType, APPLICATION_STATE_TYPE> Map =
            new Dictionary<ApplicationStateType, APPLICATION_STATE_TYPE>
            {
                {
                    ApplicationStateType.Ready,
                    APPLICATION_STATE_TYPE.APPLICATION_STATE_READY
                },
                {
                    ApplicationStateType.Running,
                    APPLICATION_STATE_TYPE.APPLICATION_STATE_RUNNING
                },
                {
                    ApplicationStateType.Error,
                    APPLICATION_STATE_TYPE.APPLICATION_STATE_ERROR
                }
            };

        public APPLICATION_STATE_TYPE Convert(ApplicationStateType applicationStateType)
        {
            APPLICATION_STATE_TYPE soapResult;

            if (Map.ContainsKey(applicationStateType))
            {
                soapResult = Map[applicationStateType];
            }
            else
            {
                throw new ArgumentException("applicationStateType");
            }

            return soapResult;
        }

        public ApplicationStateType Convert(APPLICATION_STATE_TYPE applicationStateType)
        {
            ApplicationStateType result = ApplicationStateType.Ready;

            // An unmapped SOAP value skips the scan and comes back as Ready, so it cannot be told
            // apart from a real Ready state.
            if (Map.ContainsValue(applicationStateType))
            {
                foreach (var key in Map.Keys)
                {
                    if (Map[key] == applicationStateType)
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
