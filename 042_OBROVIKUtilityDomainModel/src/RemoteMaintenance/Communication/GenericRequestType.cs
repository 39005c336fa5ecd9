namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Base of the requests sent to the remote maintenance server.
    /// </summary>
    public class GenericRequestType
    {
    }
}
