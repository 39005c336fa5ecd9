namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum
{
    /// <summary>
    /// Whether the toner container is installed.
    /// </summary>
    public enum TonerExistType
    {
        No,
        Yes
    }
}
