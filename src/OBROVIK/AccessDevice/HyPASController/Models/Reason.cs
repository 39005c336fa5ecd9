/*
 * Failure reasons for HyPAS operations. NONE is pinned to zero and the rest count up from one in
 * declaration order, so inserting a member shifts every later value.
 */
namespace OBROVIK.AccessDevice.HyPASController.Models
{
    public enum Reason
    {
        NONE = 0,
        AUTHENTICATION_ERROR,
        FAIL_IPPS,
        DEVICE_STATUS_ERROR,
        UNKNOWN,
        CANCEL,
        TIMEOUT,
        NOT_INSTALLED,
        MAX_APPLICATION_REACHED,
        FAIL_HTTPS,
        CONFLICT_APPLICATION_CATEGORY,
        INVALID_LICENSE_KEY,
        MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT,
        APPLICATION_WORK_MEMORY_ERROR,
        INVALID_PACKAGE_ERROR,
        TRIAL_ACTIVATION_IS_NOT_SUPPORTED,
        EXTERNAL_STORAGE_IS_NOT_INSTALLED
    }
}
