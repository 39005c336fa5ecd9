/*
 * Trims a set_system_settingRequest before it is sent by turning off fields the connected device
 * cannot accept, judged from values read through BaseDevicePropertyGetter. InitParameters must be
 * called before Validate, because every check uses the getter it creates and that getter is null
 * until then. Validate runs four checks in turn on the same request object. When a device value
 * rules a field out, the check clears that field's Specified flag and adds a fixed property id to
 * the returned list. The getter returns defaults on failed reads, so a read failure usually causes
 * the field to be skipped.
 */
namespace OBROVIK.AccessDevice.DeviceController.TorlelinValueObjectValidators
{
    using System;
    using System.Collections.Generic;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators;
    using OBROVIK.AccessDevice.DeviceController.SoapDeviceController.TorlelinValueObjectValidators;

    internal class SystemSettingValidator : BaseValidator
    {
        private BaseDevicePropertyGetter _devicePropertyGetter;

        /// <summary>
        /// Returns the ids of the properties taken out of the request; the list is empty when the
        /// request is null, is of another type or has no information.
        /// </summary>
        public override List<int> Validate(object parameter)
        {
            var skippedProperties = new List<int>();

            var request = parameter as set_system_settingRequest;
            if (request?.information != null)
            {
                this.ValidateAdjustmentSetting(request, skippedProperties);
                this.ValidateAfterTreatmentNotificationSetting(request, skippedProperties);
                this.ValidateJobLogSetting(request, skippedProperties);
                this.ValidateFaxBoardDependendProperties(request, skippedProperties);
            }

            return skippedProperties;
        }

        public void InitParameters(IDeviceController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            this._devicePropertyGetter = new BaseDevicePropertyGetter(controller);
        }

        private void ValidateAdjustmentSetting(set_system_settingRequest request, ICollection<int> skippedProperties)
        {
            // This check applies only when the request sets priority_feeder_automatic_change.
            if (request.information.adjustment_setting != null && request.information.adjustment_setting.priority_feeder_automatic_changeSpecified)
            {
                var sizeDefaultInput = this._devicePropertyGetter.GetDefaultInputTrayCapacity();

                var logMessage = $"SystemSettingValidator.ValidateAdjustmentSetting(): Device property [20200]. Default input tray capacity is {sizeDefaultInput}";
                // A capacity of 500 skips the field and 1500 keeps it; a failed read returns 0 and
                // also skips the field.
                if (sizeDefaultInput < 1500)
                {
                    request.information.adjustment_setting.priority_feeder_automatic_changeSpecified = false;
                    skippedProperties.Add(20200);
                    logMessage += "(skip property from request)";
                }
            }
        }

        private void ValidateAfterTreatmentNotificationSetting(set_system_settingRequest request, List<int> skippedProperties)
        {
            if (request.information.after_treatment_notification_setting != null && request.information.after_treatment_notification_setting.offset_each_jobSpecified)
            {
                var attachedFinisher = this._devicePropertyGetter.IsFinisherAttached();

                var logMessage = $"SystemSettingValidator.ValidateAdjustmentSetting(): Device property [20300]. Is finisher attached = {attachedFinisher}";
                // When no finisher is reported, or the read fails, offset_each_job is taken out of
                // the request.
                if (!attachedFinisher)
                {
                    request.information.after_treatment_notification_setting.offset_each_jobSpecified = false;
                    skippedProperties.Add(20300);
                    logMessage += "(skip property from request)";
                }
            }
        }

        private void ValidateJobLogSetting(set_system_settingRequest request, List<int> skippedProperties)
        {
            if (request.information.job_log_setting != null && request.information.job_log_setting.maximum_number_of_job_logSpecified)
            {
                var maxJobLogNumber = this._devicePropertyGetter.GetMaximumNumberJobLog();

                var logMessage =
                    $"ValidateJobLogSetting. Device property [30503]. Maximum number of job log = {maxJobLogNumber}";
                // A device maximum of 1000 skips a requested 2000 and keeps a requested 1000. A
                // failed read yields 0, so any request above 0 is then skipped.
                if (maxJobLogNumber < request.information.job_log_setting.maximum_number_of_job_log)
                {
                    request.information.job_log_setting.maximum_number_of_job_logSpecified = false;
                    skippedProperties.Add(30503);
                    logMessage += "(skip property from request)";
                }
            }
        }

        /// <summary>
        /// Skips both fax/i-fax sending result report fields when the device reports no fax system
        /// firmware version. A null value, an empty value and a failed read all count as no
        /// version. When a version is present, the request is left unchanged.
        /// </summary>
        private void ValidateFaxBoardDependendProperties(set_system_settingRequest request, ICollection<int> skippedProperties)
        {
            if (request == null)
            {
                return;
            }

            // The firmware query runs before the null checks below, so the device is read even
            // when the request carries no report settings.
            var faxSystemFirmwareVersion = this._devicePropertyGetter.GetFaxSystemFirmwareVersion();

            if (!string.IsNullOrEmpty(faxSystemFirmwareVersion))
            {
                return;
            }

            if (request.information == null)
            {
                return;
            }

            if (request.information.report_setting == null)
            {
                return;
            }

            if (request.information.report_setting.sending_result_report_setting == null)
            {
                return;
            }

            var sendingResultReportSetting = request.information.report_setting.sending_result_report_setting;

            if (sendingResultReportSetting.fax_ifax_sending_result_report_setting != null)
            {
                // Both flags are cleared and both ids, 6212 and 6213, are recorded together,
                // whether or not either field was set in the request.
                sendingResultReportSetting.fax_ifax_sending_result_report_setting.result_report_settingSpecified = false;
                skippedProperties.Add(6212);
                sendingResultReportSetting.fax_ifax_sending_result_report_setting.sending_image_attachingSpecified = false;
                skippedProperties.Add(6213);
            }
        }
    }
}
