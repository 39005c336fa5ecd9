namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums
{
    /// <summary>
    /// Which page combining (N-up) a user or group may print with.
    /// </summary>
    public enum CombineRestriction
    {
        Off = 0,
        Permit2in1and4in1only,
        Permit4in1only
    }
}
