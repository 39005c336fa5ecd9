namespace OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface.Enum
{
    /// <summary>
    /// Colour of a consumable.
    /// </summary>
    public enum TonerColorant
    {
        Black,
        Cyan,
        Magenta,
        Yellow
    }
}
