/*
 * Values rise with the version range named, from Legacy at 0 to 3.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum DeviceAgentVersionSupport
    {
        Legacy = 0,
        Version1_0_or_1_1 = 1,
        Version1_2_or_1_3 = 2,
        Version1_4_or_newer = 3
    }
}
