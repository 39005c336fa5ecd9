/*
 * Outcome of a registration update, with Success as 0 and three failure reasons.
 */
namespace CALBETIA.Service.Main.Models.Enums
{
    public enum DrsUpdateDeviceRegistrationState
    {
        Success = 0,
        FailedRegisterInDordalix = 1,
        FailedDifferentUrl = 2,
        FailedUpdateStatusInDrs = 3
    }
}
