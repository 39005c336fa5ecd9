namespace OBROVIK.AccessDevice.UserController
{
    /// <summary>
    /// Device property ids the user controllers read through IDeviceController.GetProperty.
    /// </summary>
    public enum PropertyID
    {
        UilanguageVectorValue = 9101,
        Uilanguage = 9102,
        FunctionActivationCheck = 9103,
        FaxboardModelName = 9104,
        HarddiskActivationCheck = 9105,
        RamDiskMode = 9106,
        SdModelName = 9107,
        KeyboardLogin = 9108,
        ChangembMethod = 9109
    }
}
