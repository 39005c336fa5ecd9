namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum
{
    /// <summary>
    /// Indicate version information element type.
    /// </summary>
    public enum AgentVersionInformationType
    {
        /// <summary>
        /// The numbers in the trailing comments are the implicit values; adding an entry anywhere
        /// but the end shifts every later one. The five GW entries are marked optional.
        /// </summary>
        AGENT, // 0: Agent
        AGENT_HW, // 1: Agent Hardware
        COMMUNICATION_ENGINE, // 2: Communication Engine
        DEVICE_MANAGEMENT, // 3: Device Management Module
        HOST_MANAGEMENT, // 4: Host Management Module
        RELAY_SERVER, // 5: Relay Server
        GW_BOOT_LOADER, // 6: GW Boot Loader(option)
        GW_LINUX_KERNEL, // 7: GW Linux Kernel(option)
        GW_LINUX_APT, // 8: GW Linux Apt(option)
        GW_JAVA_VM, // 9:GW JavaVM(option)
        GW_UPDATER // 10:GW Updater(option)
    }
}
