namespace OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface.Enum
{
    /// <summary>
    /// Kind of a consumable other than the toner containers.
    /// </summary>
    public enum ConsumableType
    {
        Toner,
        WasteToner
    }
}
