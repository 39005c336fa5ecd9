namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums
{
    /// <summary>
    /// Screen on which a message board entry is shown.
    /// </summary>
    public enum PlaceToShow
    {
        HomeScreenOnly,
        HomeScreenWithLogin,
        LoginScreenOnly
    }
}
