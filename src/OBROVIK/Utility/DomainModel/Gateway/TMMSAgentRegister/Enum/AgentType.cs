namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum
{
    /// <summary>
    /// Indicate agent type.
    /// </summary>
    public enum AgentType
    {
        /// <summary>
        /// The trailing numbers hold only while the order is kept, since the values are implicit.
        /// </summary>
        DEVICE_AGENT, // 0: Device Agent
        MASTER_AGENT, // 1: Master Agent
        PC_AGENT, // 2: PC Agent
        MOBILE_AGENT, // 3: Mobile Agent
        EXTERNAL_SERVICE // 4: 3rd End Device Servise
    }

}
