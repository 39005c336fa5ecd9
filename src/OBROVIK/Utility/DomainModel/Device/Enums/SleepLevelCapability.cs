/*
 * Whether a sleep level can only be read (0, the default) or also written.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum SleepLevelCapability
    {
        ReadOnly = 0,
        ReadAndWrite = 1
    }
}
