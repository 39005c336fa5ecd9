/*
 * Numbers the drum units 0–3 and developer units 4–7 with the same suffix order, then intermediate
 * transfer 8 and fuser 9.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum DefaultUnitType
    {
        DRUM_K = 0,
        DRUM_C = 1,
        DRUM_M = 2,
        DRUM_Y = 3,

        DEVELOPER_K = 4,
        DEVELOPER_C = 5,
        DEVELOPER_M = 6,
        DEVELOPER_Y = 7,

        INTERMEDIATE_TRANSFER = 8,

        FUSER = 9
    }

}
