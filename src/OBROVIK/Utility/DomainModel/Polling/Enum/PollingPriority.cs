/*
 * Polling priorities, numbered 1 for High through 3 for Low.
 */
namespace OBROVIK.Utility.DomainModel.Polling.Enum
{
    public enum PollingPriority
    {
        High = 1,
        Medium = 2,
        Low = 3
    }
}
