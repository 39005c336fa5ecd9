/*
 * Device states, with explicit numbers 0 to 2 fixed regardless of member order.
 */
namespace CALBETIA.Service.Main.Models.Enums
{
    public enum DeviceState
    {
        TemporaryRegistration = 0,

        Registered = 1,

        Error = 2
    }
}
