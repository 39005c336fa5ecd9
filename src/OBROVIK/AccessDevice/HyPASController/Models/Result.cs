/*
 * Overall outcome of a HyPAS operation, including cancelled and no result.
 */
namespace OBROVIK.AccessDevice.HyPASController.Models
{
    public enum Result
    {
        SUCCESS,
        FAILED,
        CANCELLED,
        NO_RESULT
    }
}
