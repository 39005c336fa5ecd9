using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Columns of the e-mail report grid as its extractor fills them: the ids its setter reads back.
    /// </summary>
    public enum EMailSettings
    {
        ToAddress = (int)DeviceSettingsPropertyId.EmailAddressToNotify,
        Subject = (int)DeviceSettingsPropertyId.SubjectForNotifyBySentEmail,
        Interval = (int)DeviceSettingsPropertyId.ReportEmailInterval
    }

    /// <summary>
    /// Device property ids of the media type lists the media type grid reads; each is also the column
    /// under which the grid shows it and its setter reads it back.
    /// </summary>
    public enum PaperParameters
    {
        MediaConfig = (int)DeviceSettingsPropertyId.PapersGridMediaType,
        MediaWeightValues = (int)DeviceSettingsPropertyId.PapersGridMediaWeight,
        MediaDuplexType = (int)DeviceSettingsPropertyId.PapersGridDuplex
    }

    /// <summary>
    /// Device property ids of the paper inputs the media input grid reads (free numbers; a model supports
    /// them only when its tables list them); each is also the column under which the grid shows it.
    /// </summary>
    public enum DeviceConfiguration
    {
        ModelName = 2106201,
        Type,
        Media
    }
}
