namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// One command an agent supports.
    /// </summary>
    public class CommandInfo
    {
    }
}
