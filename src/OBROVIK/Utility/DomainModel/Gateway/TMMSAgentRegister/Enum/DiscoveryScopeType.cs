namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum
{
    /// <summary>
    /// Indicate all discover scope.
    /// </summary>
    public enum DiscoveryScopeType
    {

        /// <summary>
        /// 0
        /// </summary>
        LOCAL_NETWORK, 

        /// <summary>
        /// 1
        /// </summary>
        BY_IP,

        /// <summary>
        /// 2
        /// </summary>
        BY_IP_RANGE
    }
}
