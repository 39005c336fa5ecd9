/*
 * Success is zero, so an unset OperationDetails value reads as success.
 */
namespace CALBETIA.Service.Main.Models.Enums
{
    public enum OperationDetails
    {
        Success = 0,
        FailedUnknownError = 1,
        FailedAuthenticationError = 2,
        FailedConnectionError = 3
    }
}
