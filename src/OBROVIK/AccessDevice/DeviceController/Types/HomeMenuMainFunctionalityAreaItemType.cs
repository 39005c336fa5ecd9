namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Kind of a function button in the main functionality area of the home menu.
    /// </summary>
    public enum HomeMenuMainFunctionalityAreaItemType
    {
        COPY,
        SEND,
        FAX,
        CUSTOM_BOX,
        JOB_BOX,
        REMOVABLE_MEMORY,
        FAX_BOX,
        PROGRAM,
        APPLICATION,
        INTERNET,
        FIERY,
        PULL_PRINT,
        SCAN_TO_ME_EMAIL,
        SCAN_TO_ME_SMB,
        BOX_TO_ME_EMAIL,
        BOX_TO_ME_SMB,
        FAX_POLLING_BOX,
        WIZARD,
        FAX_SERVER
    }
}
