namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Kind of value a message argument holds.
    /// </summary>
    public enum MessageArgKind
    {
    }
}
