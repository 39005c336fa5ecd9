namespace OBROVIK.Utility.DomainModel.DeviceList.Enums
{
    /// <summary>
    /// File format of an exported device list.
    /// </summary>
    public enum ExportFormat
    {
        CSV,
        PDF
    }
}
