namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Agent entry of a GetAgentResponse.
    /// </summary>
    public class AgentResponseEntryType
    {
    }
}
