namespace OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Which N-in-1 combinations a group may use for copy and print.
    /// </summary>
    public enum PrintCombinationRestriction
    {
        Off,
        Permit_2_1_and_4_1_only,
        Permit_4_1_only
    }
}
