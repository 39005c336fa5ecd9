namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Kind of an optional unit attached to a device: the units that the unit extractor lists
    /// (document processor, media inputs, network cards, job separator, platen, finisher bridge).
    /// </summary>
    public enum OptionUnitType
    {
        DocumentProcessor,
        MediaInput,
        NetworkCard,
        JobSeparator,
        Platen,
        FinisherBridge
    }
}
