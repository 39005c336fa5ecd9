namespace OBROVIK.Utility.DomainModel.DeviceList.Deprecated
{
    /// <summary>
    /// Search fields of the deprecated device-list requests; SearchColumnTypesExtensions maps each
    /// onto the current column and search enums.
    /// </summary>
    public enum SearchColumnTypes
    {
        AllColumns,
        AssetNumber,
        Description,
        Hostname,
        IPAddress,
        Location,
        Modelname,
        SerialNumber,
        Tags,
        SystemFirmware,
        EngineFirmware,
        ScannerFirmware,
        PanelFirmware,
    }
}
