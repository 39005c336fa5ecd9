/*
 * Values for IC card login: Off (0), UsePassword (1), UsePin (2).
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums
{
    public enum IntegratedCircuitCardLoginMethod
    {
        Off = 0,
        UsePassword,
        UsePin,
    }
}
