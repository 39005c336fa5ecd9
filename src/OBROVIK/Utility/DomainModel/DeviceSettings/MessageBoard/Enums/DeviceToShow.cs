namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums
{
    /// <summary>
    /// Where a message board entry is shown on the device.
    /// </summary>
    public enum DeviceToShow
    {
        None,
        OperationPanel,
        OperationPanelAndWebServer,
        WebServer
    }
}
