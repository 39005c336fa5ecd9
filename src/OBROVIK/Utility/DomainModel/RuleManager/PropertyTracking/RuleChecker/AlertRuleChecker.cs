/*
 * Qualifies an alert change when the new alert state, normalized through AlertConverter, exactly
 * equals the target; the old value is ignored.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class AlertRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var converter = new AlertConverter();
            var o = (TrackedDeviceAlert)converter.ConvertFromString(converter.ConvertToString(newVal));
            var t = (TrackedDeviceAlert)converter.ConvertFromString(converter.ConvertToString(target));
            // The match must be exact: new alerts PaperJam and CoverOpen against a PaperJam target
            // give false.
            return o == t;
        }
    }
}
