namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Per-agent result of a PostAgentsResponse.
    /// </summary>
    public class AgentResType
    {
    }
}
