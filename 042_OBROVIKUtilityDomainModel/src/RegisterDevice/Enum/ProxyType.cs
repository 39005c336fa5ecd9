namespace OBROVIK.Utility.DomainModel.RegisterDevice.Enum
{
    /// <summary>
    /// ProxyType
    /// </summary>
    public enum ProxyType
    {
        /// <summary>
        /// NoProxy
        /// </summary>
        NoProxy,

        /// <summary>
        /// InternalProxy
        /// </summary>
        InternalProxy,

        /// <summary>
        /// ExternalProxy
        /// </summary>
        ExternalProxy
    }
}
