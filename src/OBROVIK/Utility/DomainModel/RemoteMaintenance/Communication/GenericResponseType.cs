namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Base of the remote maintenance server replies.
    /// </summary>
    public class GenericResponseType
    {
    }
}
