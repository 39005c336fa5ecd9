/*
 * Tests and sets flag bits in long and uint values. Each type has overloads for a BitField or a
 * raw mask. The BitField overloads cast and forward to the raw-mask ones.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
	public class BitFieldHelper
	{
		public const uint Bit0 = 0x1;
		public const uint Bit1 = 0x2;
		public const uint Bit2 = 0x4;
		public const uint Bit3 = 0x8;
		public const uint Bit4 = 0x10;
		public const uint Bit5 = 0x20;
		public const uint Bit6 = 0x40;
		public const uint Bit7 = 0x80;
		
		public static bool IsBitSet(long value, BitField bitField)
		{
			return IsBitSet(value, (long) bitField);
		}
		public static bool IsBitSet(long value, long bitField)
		{
			// This is true only when every bit of the mask is set. Value 0x5 with mask 0x5 gives
			// true; with mask 0x6 it gives false. A zero mask always gives true.
			return (value & bitField) == bitField;
		}
		public static void SetBitFlag(ref long value, BitField bitField)
		{
			SetBitFlag(ref value, (long) bitField);
		}
		public static void SetBitFlag(ref long value, long bitField)
		{
			value |= bitField;
		}
		
		public static bool IsBitSet(uint value, BitField bitField)
		{
			// Both values are widened to long, so this uses the long comparison rather than the
			// uint one.
			return IsBitSet((long) value, (long) bitField);
		}
		public static bool IsBitSet(uint value, uint bitField)
		{
			return (value & bitField) == bitField;
		}
		public static void SetBitFlag(ref uint value, BitField bitField)
		{
			SetBitFlag(ref value, (uint) bitField);
		}
		public static void SetBitFlag(ref uint value, uint bitField)
		{
			value |= bitField;
		}		
	}
}
