namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Property ids of the device settings that the grid setters write and the columns of their grids. No
    /// file names their numbers: the notification columns are the ids under which the e-mail report extractor
    /// stores each event (the grid ids of those events); the others are free numbers from 2106001, which a model
    /// supports only when its tables list them.
    /// </summary>
    public enum DeviceSettingsPropertyId
    {
        EmailReportSetting = 2106001,
        EmailAddressToNotify,
        SubjectForNotifyBySentEmail,
        ReportEmailInterval,
        EnergySavingTimerSetting,
        WeeklyTimerDayOfTheWeek,
        WeeklyTimeronoff,
        WeeklyTimerOnTime,
        WeeklyTimeroffonoff,
        WeeklyTimerOffTime,
        OtherPaperMode1,
        OtherPaperMode2,
        OtherLightPaperMode,
        OtherPlainPaperMode1,
        OtherPlainPaperMode2,
        OtherPlainPaperMode3,
        OtherHeavyPaperMode1,
        OtherHeavyPaperMode2,
        OtherHeavyPaperMode3,
        OtherHeavyPaperMode4,
        OtherHeavyPaperMode5,
        OtherExtraHeavyPaperMode,
        PapersGridMediaType,
        PapersGridMediaWeight,
        PapersGridDuplex,

        NotificationWhenPaperIsEmpty = (int)DeviceSettingsGridId.AddPaper,
        NotificationWhenTonerIsLow = (int)DeviceSettingsGridId.LowToner,
        NotificationWhenNoToner = (int)DeviceSettingsGridId.AddToner,
        NotificationWhenCoverIsOpen = (int)DeviceSettingsGridId.CoverOpen,
        NotificationWhenPaperIsJammed = (int)DeviceSettingsGridId.PaperJam,
        NotificationWhenAnyErrorOccurs = (int)DeviceSettingsGridId.AllOtherErrors,
        NotificationWhenWasteTonerBoxIsAlmostFull = (int)DeviceSettingsGridId.WasteTonerBox1,
        NotificationWhenWasteTonerBoxIsFull = (int)DeviceSettingsGridId.WasteTonerBox2
    }
}
