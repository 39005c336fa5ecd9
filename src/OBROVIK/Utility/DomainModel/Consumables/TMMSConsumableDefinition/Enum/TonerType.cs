namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum
{
    /// <summary>
    /// Toner container type.
    /// </summary>
    public enum TonerType
    {
        Black,
        Cyan,
        Magenta,
        Yellow,
        Waste
    }
}
