/*
 * Row model for a task trigger setting; only the property-changed reader fills triggerType.
 */
namespace OBROVIK.DataAccess.Data.Rule.Model
{
    public class TriggerSettingData
    {
        public int taskId { get; set; }
        public int triggerSettingId { get; set; }
        public string triggerEventValue { get; set; }
        public int? uiOccurence { get; set; }
        public long? unresolvedTime { get; set; }
        public int triggerType { get; set; }
    }
}
