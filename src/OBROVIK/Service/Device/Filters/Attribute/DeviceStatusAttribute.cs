/*
 * Runs before a controller action and rejects the request with 400 Bad Request when its device
 * targets fail IDeviceFilterService.FilterDevices. It first reads the action argument named by
 * paramName and turns it into a list of device ids. It accepts a single id, a string sequence, an
 * automatic-configuration template, restart definitions or application-activation entries. Only a
 * template can report a non-device target type, and in that case the check is skipped entirely. A
 * missing argument or an empty id list is rejected before the service is called, and the three
 * stored flags are passed through to the service unchanged.
 */
namespace OBROVIK.Service.Device.Filters.Attribute
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;

    using OBROVIK.Utility.Ioc;
    using OBROVIK.Utility.DomainModel.Restart;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.DomainModel.AutomaticConfiguration;
    using OBROVIK.Utility.DomainModel.HyPASApplications;

    using Abstract;

    public class DeviceStatusAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Attribute constructors can only take constant arguments, so the filter service comes
        /// from the IoC container and is resolved on first use.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> lazyService = IoC.Instance().GetLazy<IDeviceFilterService>();

        protected string paramName;

        protected bool isOperation;

        protected bool allowNotJalrovik;

        protected bool allowUSBDevices;

        protected IDeviceFilterService service => lazyService.Value;

        /// <summary>
        /// paramName must match the action argument name holding the device id(s). The first three
        /// flags are passed unchanged to IDeviceFilterService.FilterDevices; the device states a
        /// route names as allowed (operating, power saving, service) and the conflict flags are accepted as given.
        /// </summary>
        public DeviceStatusAttribute(string paramName, bool isOperation = false,
            bool allowNotJalrovik = false, bool allowUSBDevices = false,
            bool allowedOperatingState = false, bool allowedPowerState = false, bool allowedServiceState = false,
            bool createConflictOnExecuted = true, bool createConflictOnUnreachable = true, bool createConflictOnPending = true)
        {
            this.paramName = paramName;
            this.isOperation = isOperation;
            this.allowNotJalrovik = allowNotJalrovik;
            this.allowUSBDevices = allowUSBDevices;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Starts as Device so that every argument shape except a template keeps the device
            // check; only GetDeviceIdentifiers can change it.
            TargetType operationTargetType = TargetType.Device;
            var deviceIds = this.GetDeviceIdentifiers(context, ref operationTargetType);

            // If the target is other than device, then passing validation
            if (operationTargetType != TargetType.Device)
                return;

            // A missing argument also ends here, because GetDeviceIdentifiers returns null and the
            // target type stays Device.
            if (deviceIds == null || !deviceIds.Any())
            {
                context.Result = new BadRequestObjectResult("deviceIds is empty");
                return;
            }

            string result = this.service.FilterDevices(deviceIds, this.isOperation,
                this.allowNotJalrovik, this.allowUSBDevices);

            // Null or empty means every device passed; any other text becomes the response body.
            if (!string.IsNullOrEmpty(result))
            {
                context.Result = new BadRequestObjectResult(result);
                return;
            }
        }

        /// <summary>
        /// Returns null when the argument is absent, empty, or of an unrecognised type; the order
        /// of the casts decides which shape wins.
        /// </summary>
        protected IList<string> GetDeviceIdentifiers(
            ActionExecutingContext context,
            ref TargetType operationTargetType)
        {
            if (!context.ActionArguments.ContainsKey(this.paramName))
            {
                return null;
            }

            List<string> deviceIds = null;
            object value = context.ActionArguments[this.paramName];

            // An empty string falls through here and matches no later shape, since a string is not
            // an IEnumerable<string>, so "" ends as null and "deviceIds is empty".
            string deviceId = value as string;
            if (!string.IsNullOrEmpty(deviceId))
            {
                deviceIds = new List<string>() { deviceId };
                return deviceIds;
            }

            // Matches arrays and lists of ids; the values are copied into a new list.
            var values = value as IEnumerable<string>;
            if (values != null)
            {
                deviceIds = values.ToList();
                return deviceIds;
            }

            // A template with no targets returns null, which is then rejected as empty, because
            // the target type stays Device.
            var asmplctmpl = value as AutomaticConfigurationTemplate;
            if (asmplctmpl != null)
            {
                if (asmplctmpl.TaskDefinitionInfo?.TaskDefinition?.Targets != null)
                {
                    deviceIds = asmplctmpl.TaskDefinitionInfo.TaskDefinition.Targets.Select(t => t.Target).ToList();
                    // The target type of the first target governs all of them, so a template whose
                    // first target is a device group skips the device check even if later targets
                    // are devices.
                    operationTargetType = asmplctmpl.TaskDefinitionInfo.TaskDefinition.Targets.FirstOrDefault().TargetType;
                }
                return deviceIds;
            }

            var restarttmpl = value as RestartDevicesDefinitions;
            if (restarttmpl != null)
            {
                if (restarttmpl.DeviceIds != null)
                {
                    deviceIds = restarttmpl.DeviceIds.ToList();
                }

                return deviceIds;
            }

            // Each activation entry contributes its DeviceId, and duplicates are kept.
            var activateApp = value as IEnumerable<ActivateApplicationInfo>;
            if (activateApp != null)
            {
                deviceIds = activateApp.Select(i => i.DeviceId).ToList();
                return deviceIds;
            }

            return deviceIds;
        }
    }
}
