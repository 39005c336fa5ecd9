/*
 * Picks a DeviceTonerPattern from a nullable toner status code and a color flag. A null code gives
 * a SINGLE_ pattern, codes 0, 1 and 3 give DUAL_ patterns, and any other code gives Unknown.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public static class DeviceTonerPatternConverter
    {
        public static DeviceTonerPattern GetDeviceTonerPattern(int? tonerStatus, bool isColorDevice)
        {
            switch (tonerStatus)
            {
                case null:
                    return isColorDevice ? DeviceTonerPattern.SINGLE_CMYK1 : DeviceTonerPattern.SINGLE_K1;
                case 0:
                    return isColorDevice ? DeviceTonerPattern.DUAL_CMYKx1 : DeviceTonerPattern.DUAL_Kx1;
                case 1:
                    return isColorDevice ? DeviceTonerPattern.DUAL_CMYx1Kx2 : DeviceTonerPattern.DUAL_Kx2;
                // Code 3 has a pattern only for color devices, so a monochrome device with code 3
                // gets Unknown, the same as an unlisted code such as 2.
                case 3:
                    return isColorDevice ? DeviceTonerPattern.DUAL_CMYKx2 : DeviceTonerPattern.Unknown;
                default:
                    return DeviceTonerPattern.Unknown;
            }
        }
    }
}
