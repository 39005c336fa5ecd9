namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract
{
    /// <summary>
    /// Gives the rule checker for a tracked property.
    /// </summary>
    public interface ITrackedPropertyRuleCheckerFactory
    {
        IRuleChecker GetRuleChecker(TrackedProperty property);
    }
}
