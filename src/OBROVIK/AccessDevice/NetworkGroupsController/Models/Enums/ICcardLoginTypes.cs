namespace OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Password login offered together with an IC card login.
    /// </summary>
    public enum ICcardLoginTypes
    {
        False,
        True,
        OFF,
        ON,
        USE_PASSWORD,
        USE_PIN
    }
}
