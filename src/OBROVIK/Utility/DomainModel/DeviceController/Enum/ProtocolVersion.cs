namespace OBROVIK.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMP version used to reach a device: v1/v2c or v3.
    /// </summary>
    public enum ProtocolVersion
    {
        V1 = 0,
        V3 = 1,
        Snmpv1 = V1,
        SNMPV1V2C = V1,
        USE_SNMP_V1_V2c = V1,
        Snmpv3 = V3,
        SNMPV3 = V3,
        USE_SNMP_V3 = V3
    }
}
