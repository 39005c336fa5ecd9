/*
 * Operator result codes, where 0 means no error. OPER_ERR_INIT and OPER_ERR_NO_AUTH alias
 * NOT_INITIALIZED and AUTHENTICATION_ERROR, so one switch cannot hold case labels for both names
 * of the same value.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Original values sent by MC product
    /// </summary>
    public enum OperatorResponce
    {
        NO_ERROR = 0x0000,
        NOT_SUPPORTED = 0x02022004,
        INVALID_PARAMETER = 0x02024005,
        NOT_INITIALIZED = 0x02020006,
        AUTHENTICATION_ERROR = 0x02028007,
        TIMEOUT = 0x01021008,
        UNEXPECTED_RESPONSE = 0x02020009,
        FILE_NOT_FOUND = 0x0102000A,
        INSTANCE_NOT_FOUND = 0x0102000B,
        READ_ONLY = 0x0202000C,
        OPER_ERR_INIT = NOT_INITIALIZED,
        OPER_ERR_NO_AUTH = AUTHENTICATION_ERROR
    }
}
