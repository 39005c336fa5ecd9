namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums
{
    /// <summary>
    /// Kind of a message board entry.
    /// </summary>
    public enum MessageType
    {
        Alert,
        Normal,
        Prohibn
    }
}
