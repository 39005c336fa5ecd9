/*
 * Translates device alert lists into the TrackedDeviceAlert value that rules work with, and
 * converts that value to and from text. ConvertToString folds a whole list into one combined value
 * by OR-ing in a flag for each recognised alert code. ConvertToTrackedDeviceAlert maps a single
 * alert to a single value, using the same code-to-value table. ConvertFromString reverses the text
 * form with Enum.Parse, which throws for text that names no member.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    public class AlertConverter : IPropertyValueConverter
    {
        public object ConvertFromString(string value)
        {
            return Enum.Parse(typeof(TrackedDeviceAlert), value);
        }

        public string ConvertToString(object value)
        {
            // An already tracked value passes through as its enum text, so converting twice gives
            // the same result.
            if (value is TrackedDeviceAlert)
            {
                return value.ToString();
            }
            else if (value is IEnumerable<DeviceAlert> deviceAlerts)
            {
                // Starting from None means that a list with no recognised codes, or an empty list,
                // yields None.
                var alert = TrackedDeviceAlert.None;
                foreach (var deviceAlert in deviceAlerts)
                {
                    // Codes not listed here add nothing, and a repeated code sets the same flag
                    // again without effect. For example, Jam plus CoverOpen plus Jam gives
                    // PaperJam | CoverOpen.
                    switch (deviceAlert.Code)
                    {
                        case AlertCode.Jam:
                            alert |= TrackedDeviceAlert.PaperJam;
                            break;
                        case AlertCode.CoverOpen:
                            alert |= TrackedDeviceAlert.CoverOpen;
                            break;
                        case AlertCode.MarkerTonerAlmostEmpty:
                            alert |= TrackedDeviceAlert.TonerLow;
                            break;
                        case AlertCode.MarkerTonerEmpty:
                            alert |= TrackedDeviceAlert.TonerEmpty;
                            break;
                        case AlertCode.InputMediaSupplyLow:
                            alert |= TrackedDeviceAlert.PaperLow;
                            break;
                        case AlertCode.InputMediaSupplyEmpty:
                            alert |= TrackedDeviceAlert.NoPaper;
                            break;
                        case AlertCode.SubunitUnrecoverableFailure:
                            alert |= TrackedDeviceAlert.CallForService;
                            break;
                        // Both Opc life codes share one tracked value, so either one or both of
                        // them set the same flag.
                        case AlertCode.MarkerOpcLifeAlmostOver:
                        case AlertCode.MarkerOpcLifeOver:
                            alert |= TrackedDeviceAlert.TimeForMaintance;
                            break;
                        case AlertCode.MarkerWasteTonerReceptacleAlmostFull:
                            alert |= TrackedDeviceAlert.WasteTonerBoxAlmostFull;
                            break;
                        case AlertCode.MarkerWasteTonerReceptacleFull:
                            alert |= TrackedDeviceAlert.WasteTonerBoxFull;
                            break;
                    }
                }
                // The combined value is returned as enum text, which ConvertFromString can parse
                // back into the same combined value.
                return alert.ToString();
            }
            else
            {
                // Any other input, including null, becomes None rather than throwing.
                return TrackedDeviceAlert.None.ToString();
            }
            
        }

        /// <summary>
        /// Maps one alert with no combining. Keep this table in step with the switch in
        /// ConvertToString, because both decide which codes are tracked.
        /// </summary>
        public TrackedDeviceAlert ConvertToTrackedDeviceAlert(DeviceAlert deviceAlert)
        {
            switch (deviceAlert.Code)
            {
                case AlertCode.Jam:
                    return TrackedDeviceAlert.PaperJam;
                case AlertCode.CoverOpen:
                    return TrackedDeviceAlert.CoverOpen;
                case AlertCode.MarkerTonerAlmostEmpty:
                    return TrackedDeviceAlert.TonerLow;
                case AlertCode.MarkerTonerEmpty:
                    return TrackedDeviceAlert.TonerEmpty;
                case AlertCode.InputMediaSupplyLow:
                    return TrackedDeviceAlert.PaperLow;
                case AlertCode.InputMediaSupplyEmpty:
                    return TrackedDeviceAlert.NoPaper;
                case AlertCode.SubunitUnrecoverableFailure:
                    return TrackedDeviceAlert.CallForService;
                case AlertCode.MarkerOpcLifeAlmostOver:
                case AlertCode.MarkerOpcLifeOver:
                    return TrackedDeviceAlert.TimeForMaintance;
                case AlertCode.MarkerWasteTonerReceptacleAlmostFull:
                    return TrackedDeviceAlert.WasteTonerBoxAlmostFull;
                case AlertCode.MarkerWasteTonerReceptacleFull:
                    return TrackedDeviceAlert.WasteTonerBoxFull;
                // Untracked codes map to None instead of throwing.
                default:
                    return TrackedDeviceAlert.None;
            }
        }
    }
}
