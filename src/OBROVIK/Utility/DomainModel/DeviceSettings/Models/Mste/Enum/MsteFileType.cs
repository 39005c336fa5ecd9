namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum
{
    /// <summary>
    /// Form of a settings file: one XML file (EMSTE) or a zip archive of them (MSTE).
    /// </summary>
    public enum MsteFileType
    {
        File = 0,
        Archive = 1,
        Emste = File,
        Xml = File,
        Mste = Archive,
        Zip = Archive
    }
}
