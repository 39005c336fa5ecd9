namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum
{
    /// <summary>
    /// Fill state of the waste toner box.
    /// </summary>
    public enum WasteTonerStatusType
    {
        Normal,
        AlmostFull,
        Full
    }
}
