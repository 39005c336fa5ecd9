namespace OBROVIK.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// Optional function (option kit) of a device; the kit names match OptionKitType.
    /// </summary>
    public enum OptionalFunctionType
    {
        None,
        FAX,
        Mailbox,
        AutoDuplexingUnitOption,
        InterfaceHeater,
        FilterKit,
        SerialIO,
        HighYieldDeveloper,
        HDD,
        OEM,
        Security,
        Utility,
        XPS_ADOBEPDL,
        PCL_ADOBEPDL,
        AFP,
        Scan_To_Fax,
        IWS,
        HyPasEnterprise2
    }
}
