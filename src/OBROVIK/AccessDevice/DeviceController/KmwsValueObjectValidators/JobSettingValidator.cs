/*
 * Clears the continuous-scan-for-fax setting of a job-setting request when the device reports no
 * fax system firmware, and returns code 20107 in the list of adjusted properties. InitParameters
 * must run before Validate, because the check reads the firmware version through the property
 * getter that InitParameters creates.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Enums;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.SoapDeviceController.TorlelinValueObjectValidators;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators
{
    internal class JobSettingValidator : BaseValidator
    {
        /// <summary>
        /// Фабрика для получения свойств устройства
        /// </summary>
        private BaseDevicePropertyGetter _devicePropertyGetter;

        public void InitParameters(IDeviceController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            _devicePropertyGetter = new BaseDevicePropertyGetter(controller);
        }

        /// <summary>
        /// Any other request type, or a request whose information is null, yields an empty list and
        /// is left unchanged.
        /// </summary>
        public override List<int> Validate(object parameter)
        {
            List<int> skippedProperties = new List<int>();

            if (parameter is set_job_settingRequest && ((set_job_settingRequest) parameter).information != null)
            {
                set_job_settingRequest objectWithParameters = parameter as set_job_settingRequest;
                ValidateFaxBoardDependendProperties(objectWithParameters, skippedProperties);
            }

            return skippedProperties;
        }

        private void ValidateFaxBoardDependendProperties(set_job_settingRequest request, ICollection<int> skippedProperties)
        {
            // A null or empty firmware version counts as no fax system. Clearing the Specified
            // flag keeps the serializer from sending the continuous-scan value.
            if (request != null && string.IsNullOrEmpty(_devicePropertyGetter.GetFaxSystemFirmwareVersion())
                    && request.information != null
                    && request.information.scan_setting_entry != null)
            {
                request.information.scan_setting_entry.continuous_scan_for_faxSpecified = false;
                skippedProperties.Add(20107);
            }
        }
    }
}
