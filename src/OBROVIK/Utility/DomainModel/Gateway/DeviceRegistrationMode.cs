/*
 * Full or partial device registration; Partial is an alias of PARTIAL (1).
 */
namespace OBROVIK.Utility.DomainModel.Gateway
{
    public enum DeviceRegistrationMode
    {
        FULL,
        PARTIAL,
        Partial = PARTIAL
    }

}
