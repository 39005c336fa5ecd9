namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Ids of the settings grids and of their columns; they share the key space of the property
    /// ids, and 0 stands for no grid.
    /// </summary>
    public enum DeviceSettingsGridId
    {
        AddPaper = 1,
        AddToner,
        AllOtherErrors,
        AlmostFullWasteToners,
        BulkFeeder,
        CassetteSetting,
        CassettesForGroupping,
        CassettesForMediaType_Cassette,
        CassettesForMediaType_MediaType,
        CassettesMediaType,
        CassettesPaperConfirmation,
        CassettesPaperConfirmation_PaperConfirmation,
        CoverOpen,
        DeviceSecurity,
        EmailReport,
        EmailReportGrid,
        Emails,
        EnvelopFeeder,
        FullWasteToners,
        InputMediaType,
        LowToner,
        MediaInput,
        MediaType,
        MediaWeightAndDuplexMode,
        OtherError,
        OtherPaperAttributeGrid,
        PaperJam,
        TrayGroup,
        WasteTonerBox1,
        WasteTonerBox2,
        WeeklyTimer,
        WeeklyTimerGrid,
        CassettesForGrouppingTrayID
    }
}
