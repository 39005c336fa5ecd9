/*
 * Fetches a device's optional functions through a controller picked by the device model when the
 * extractor is built. ExtractProperties logs in, reads the option kits and then logs out in a
 * finally block, so a logout is attempted even when the login or the read fails.
 */
namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.OptionalFunctions
{
    using Microsoft.Extensions.Logging;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.OptionalFunctionsController;
    using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
    using System;
    using System.Collections.Generic;

    public class OptionalFunctionsExtractor : IDevicePropertiesExtractor<IEnumerable<OptionalFunction>>
    {
        private readonly Lazy<ILogger<OptionalFunctionsExtractor>> lazyLog = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<OptionalFunctionsExtractor>>();

        private IOptionalFunctionsController optionalFunctionsController;

        public OptionalFunctionsExtractor(DeviceAdaptorParams deviceAdaptorParams)
        {
            // The model name must be known at construction, because it decides which controller
            // handles every later call.
            optionalFunctionsController = BaseOptionalFunctionsController.GetController(deviceAdaptorParams.GetModelName(), new AdaptorParams(deviceAdaptorParams), logger);
        }

        private ILogger<OptionalFunctionsExtractor> logger => lazyLog.Value;

        public IEnumerable<OptionalFunction> ExtractProperties (bool? pollingJobOperation = null)
        {
            // This empty list is only returned if the read succeeds, because any failure is
            // rethrown below.
            IEnumerable<OptionalFunction> optionalFunctions = new List<OptionalFunction>();

            try
            {
                optionalFunctionsController.Login();
                optionalFunctions = optionalFunctionsController.GetOptionKits();
            }
            catch (Exception e)
            {
                logger.LogError($"ExtractProperties(): has failed during retrieving optional functions from device. Exception details: {e}");
                // The bare throw keeps the original stack trace, and the finally block still runs
                // the logout before the exception leaves the method.
                throw;
            }
            finally
            {
                // Logout errors are logged and swallowed, so they neither hide an exception from
                // the read nor turn a successful read into a failure.
                try
                {
                    optionalFunctionsController.Logout();
                }
                catch (Exception e)
                {
                    logger.LogError($"ExtractProperties(): has failed during logout. Exception details: {e}");
                }
            }

            return optionalFunctions;
        }
    }
}
