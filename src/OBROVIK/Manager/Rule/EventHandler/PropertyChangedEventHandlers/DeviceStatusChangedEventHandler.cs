/*
 * Turns a device status change into an alert change and hands it to the alert handler, so
 * tracking, alert details and trigger matching all run on alert flags. Convert parses both status
 * strings, maps each one through ConvertToAlert and builds a new model holding the alert names as
 * strings. The base HandleEvent parses those strings back with Enum.Parse, and it is the converted
 * model, not the status model, that it serializes and stores.
 */
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System;

namespace OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    /// <summary>
    /// Maps device status to alert flags and reuses the alert bit logic.
    /// </summary>
    public class DeviceStatusChangedEventHandler : AlertChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // Conversion runs before anything is tracked, so a NewValue that is empty or not a
            // DeviceStatus makes Enum.Parse throw here and no event is recorded.
            var converted = Convert(model);
            base.HandleEvent(converted, ruleService);
        }

        private PropertyChangedModel Convert(PropertyChangedModel model)
        {
            // The variable names are swapped. This reads NewValue into oldStatus, and oldStatus is
            // then turned into newAlert, so NewValue still ends up as the new alert.
            var oldStatus = (DeviceStatus)Enum.Parse(typeof(DeviceStatus), model.NewValue);
            // Unlike NewValue, an empty or whitespace OldValue is accepted and becomes null.
            var newStatus = string.IsNullOrWhiteSpace(model.OldValue)
                ? (DeviceStatus?)null
                : (DeviceStatus)Enum.Parse(typeof(DeviceStatus), model.OldValue);

            var newAlert = ConvertToAlert(oldStatus);
            // A missing old status becomes the default alert, so with a zero default every bit of
            // the new alert counts as flipped when the base class XORs the two values.
            var oldAlert = newStatus.HasValue ? ConvertToAlert(newStatus.Value) : default(TrackedDeviceAlert);

            // Fields not set here keep their defaults in the converted model.
            return new PropertyChangedModel()
            {
                DeviceId = model.DeviceId,
                Timestamp = model.Timestamp,
                NewValue = newAlert.ToString(),
                OldValue = oldAlert.ToString(),
                Property = model.Property
            };
        }

        /// <summary>
        /// Statuses with no case fall back to the default alert value, so an unmapped status looks
        /// the same as an empty value.
        /// </summary>
        private TrackedDeviceAlert ConvertToAlert(DeviceStatus status)
        {
            // The mapping goes case by case, not by numeric value, so the two enums' numbers do
            // not need to line up.
            switch (status)
            {
                case DeviceStatus.Ready:
                    return TrackedDeviceAlert.Ready;
                case DeviceStatus.DeviceError:
                    return TrackedDeviceAlert.DeviceError;
                case DeviceStatus.Warming:
                    return TrackedDeviceAlert.Warming;
                case DeviceStatus.LumpedaMaintenance:
                    return TrackedDeviceAlert.LampMaintenance;
                case DeviceStatus.Cooling:
                    return TrackedDeviceAlert.Cooling;
                case DeviceStatus.Refurbished:
                    return TrackedDeviceAlert.Refurbished;
                case DeviceStatus.PrintLate:
                    return TrackedDeviceAlert.PrintLate;
                case DeviceStatus.OffLine:
                    return TrackedDeviceAlert.OffLine;
                case DeviceStatus.Sleep:
                    return TrackedDeviceAlert.Sleep;
                case DeviceStatus.BudgetThresholdExceeded:
                    return TrackedDeviceAlert.BudgetThresholdExceeded;
                case DeviceStatus.PaperJam:
                    return TrackedDeviceAlert.PaperJam;
                case DeviceStatus.Scanning:
                    return TrackedDeviceAlert.Scanning;
                case DeviceStatus.Faxing:
                    return TrackedDeviceAlert.Faxing;
                case DeviceStatus.Copying:
                    return TrackedDeviceAlert.Copying;
                case DeviceStatus.Printing:
                    return TrackedDeviceAlert.Printing;
                case DeviceStatus.Processing:
                    return TrackedDeviceAlert.Processing;
                default:
                    return default(TrackedDeviceAlert);
            }
        }
    }
}
