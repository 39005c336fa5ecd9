/*
 * Qualifies when the new status equals the target status; the old value is ignored.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;


namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class StatusRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var converter = new StatusConverter();
            // Both operands must already be DeviceStatus values; a string is not parsed here, and
            // the cast fails.
            var n = (DeviceStatus)newVal;
            var t = (DeviceStatus)target;

            return n == t;
        }
    }
}
