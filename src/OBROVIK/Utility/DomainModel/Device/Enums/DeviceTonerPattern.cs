namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// How the toner containers of a device are laid out: single or dual, monochrome or colour.
    /// </summary>
    public enum DeviceTonerPattern
    {
        Unknown,
        SINGLE_K1,
        SINGLE_CMYK1,
        DUAL_Kx1,
        DUAL_CMYKx1,
        DUAL_Kx2,
        DUAL_CMYx1Kx2,
        DUAL_CMYKx2
    }
}
