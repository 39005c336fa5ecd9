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
        ExternalProxy,
        // The registration worker's names: its local agent's proxy, and the proxy the user gives.
        VrmAgent = InternalProxy,
        Manual = ExternalProxy
    }
}
