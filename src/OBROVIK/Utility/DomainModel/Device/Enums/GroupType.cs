/*
 * Ways devices can be grouped; None is 0, the default value.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum GroupType
    {
        None = 0,
        Firmware = 1,
        DocumentBox = 2,
        ModelGroupId = 3,
        BaseName = 4,
    }
}
