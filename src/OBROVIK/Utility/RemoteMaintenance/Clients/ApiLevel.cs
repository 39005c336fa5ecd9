namespace OBROVIK.Utility.RemoteMaintenance.Clients
{
    /// <summary>
    /// API level of the remote maintenance server, sent in the X-Api-Level header.
    /// </summary>
    public enum ApiLevel
    {
        Two,
        Three,
        Media
    }
}
