/*
 * Names the eight single-bit masks of a byte, 0x0001 through 0x0080, for flag tests.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    public enum BitField
    {
        Bit0 = 0x0001,
        Bit1 = 0x0002,
        Bit2 = 0x0004,
        Bit3 = 0x0008,
        Bit4 = 0x0010,
        Bit5 = 0x0020,
        Bit6 = 0x0040,
        Bit7 = 0x0080,
    }
}
