namespace OBROVIK.Utility.DomainModel.TcpSendData.Enum
{
    /// <summary>Specifies the type of transmission which is used to communicate with the device.</summary>
    public enum TransmissionType
    {
        /// <summary>
        /// Default is 0, the value when no transmission type is set.
        /// </summary>
        Default = 0,
        SpecifiedPort = 1,
        IPPS = 2
    }
}
