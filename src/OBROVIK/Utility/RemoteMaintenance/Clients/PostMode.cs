namespace OBROVIK.Utility.RemoteMaintenance.Clients
{
    /// <summary>
    /// How posted agents or devices change the ones the server keeps, sent as the mode query value.
    /// </summary>
    public enum PostAgentMode
    {
        Update
    }

    public enum PostDeviceMode
    {
        Update
    }
}
