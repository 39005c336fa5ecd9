namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    /// How a model's settings are reached, as numbered by the pacController attribute of the
    /// configuration files.
    /// </summary>
    public enum PACControllerType
    {
        SNMP,
        WSDL
    }
}
