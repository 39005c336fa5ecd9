/*
 * Chooses the rule checker for a tracked property by grouping together the properties that share a
 * qualification rule, and builds a new checker on each call. Status and alert use exact-match
 * checkers, firmware and package properties use string equality, and page counters qualify once
 * when they climb past a target. Any property without a case throws a plain Exception that names
 * it.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class TrackedPropertyRuleCheckerFactory : ITrackedPropertyRuleCheckerFactory
    {
        public IRuleChecker GetRuleChecker(TrackedProperty property)
        {
            switch (property)
            {
                case TrackedProperty.DeviceStatus:
                    return new StatusRuleChecker();
                case TrackedProperty.Alert:
                    return new AlertRuleChecker();
                case TrackedProperty.SystemFirmware:
                case TrackedProperty.ScannerFirmware:
                case TrackedProperty.FaxFirmwarePort1:
                case TrackedProperty.FaxFirmwarePort2:
                case TrackedProperty.PanelFirmware:
                case TrackedProperty.NicFirmware:
                case TrackedProperty.HyPasFirmware:
                case TrackedProperty.BrowserFirmware:
                case TrackedProperty.EngineFirmware:
                case TrackedProperty.EnhancementPackage:
                    return new StringRuleChecker();
                // Per-color toner levels qualify when the level drops across the target, or when
                // it is at or below the target after an old value of -1.
                case TrackedProperty.BlackTonerLevel:
                case TrackedProperty.MagentaTonerLevel:
                case TrackedProperty.CyanTonerLevel:
                case TrackedProperty.YellowTonerLevel:
                case TrackedProperty.Black2TonerLevel:
                case TrackedProperty.Magenta2TonerLevel:
                case TrackedProperty.Cyan2TonerLevel:
                case TrackedProperty.Yellow2TonerLevel:
                    return new TonerRuleChecker();
                // The single toner level property qualifies on any change at all, whatever the
                // target.
                case TrackedProperty.TonerLevel:
                    return new ValueChangedRuleChecker();
                case TrackedProperty.TotalPages:
                case TrackedProperty.TotalBlackWhite:
                case TrackedProperty.TotalCopierPages:
                case TrackedProperty.TotalFullColor:
                case TrackedProperty.TotalSingleColor:
                case TrackedProperty.TotalPrintedPages:
                case TrackedProperty.TotalScannedPages:
                    return new IncreasingNumberRuleChecker();
                // Prediction properties qualify on every check while the value stays between 0 and
                // the target, not only once when it crosses.
                case TrackedProperty.BlackTonerLevelPrediction:
                case TrackedProperty.MagentaTonerLevelPrediction:
                case TrackedProperty.CyanTonerLevelPrediction:
                case TrackedProperty.YellowTonerLevelPrediction:
                case TrackedProperty.AnyTonerLevelPrediction:
                case TrackedProperty.Black2TonerLevelPrediction:
                case TrackedProperty.Magenta2TonerLevelPrediction:
                case TrackedProperty.Cyan2TonerLevelPrediction:
                case TrackedProperty.Yellow2TonerLevelPrediction:
                    return new ContinueNonIncreasingNumberRuleChecker();
                // Reaching this point means no rule is defined, and callers get a plain Exception
                // rather than an ArgumentException.
                default:
                    throw new Exception($"No suitable rule checker found for device property = {property}");
            }
        }
    }
}
