/*
 * Steps of twenty from 0 to 100, with None = -1 outside that range.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum OperationProgress    
    {
        None = -1,
        Zero = 0,
        Twenty = 20,
        Forty = 40,
        Sixty = 60,
        Eighty = 80,
        Hundred = 100
    }
}
