/*
 * Numeric result codes for LDA operations, grouped by their second-highest byte: 0x10 holds the
 * not-supported and model-loading codes, 0x20 holds the printer, mailslot, failure and timeout
 * codes, and 0x30 holds the argument and no-printer codes.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// LDA operation result codes
    /// </summary>
    public enum LDAErrors
    {
        KERR_NO_LANG_MON = 0x00200001,
        KERR_INVALID_PRINTER = 0x00200002,
        KERR_CREATING_MAILSLOT = 0x00200004,        
        KERR_GENERIC_FAILURE = 0x00200008,
        KERR_NO_SUCH_NAME = 0x00200016,
        KERR_INVALID_ARGUMENT = 0x00300002,
        KERR_OPERATION_TIMEOUT = 0x00200016,
        KERR_NO_PRINTER = 0x00300004,
        KERR_NOT_SUPPORTED = 0x00100001,
        KERR_PROPERTY_NOT_SUPPORTED = 0x00100002,
        KERR_LOADING_MODEL = 0x00100004,
    }
}
