/*
 * Holds fixed string codes that identify particular outcomes, mostly failures, shared across the
 * HyPAS controller code.
 */
namespace OBROVIK.AccessDevice.HyPASController
{
    internal static class ControllerHelper
    {
        /// <summary>
        /// Being const, each value is copied into its callers at compile time, so changing one
        /// means rebuilding those callers.
        /// </summary>
        internal const string RESULT_UNEXPECTED = "exc_unexpected";
        internal const string RESULT_TIMEOUT = "exc_timeout";
        internal const string RESULT_MAX_USERS_ON_DEVICE = "users_max_users_on_device";
        internal const string RESULT_USER_NOT_FOUND = "exc_ctrl_edit_fail_user_not_found";
        internal const string RESULT_USER_EXISTS = "exc_ctrl_user_exists";
        internal const string RESULT_AUTH_FAILED = "auth_fail";
        internal const string RESULT_LOCKED = "exc_ctrl_table_locked";
        internal const string RESULT_MODIFIED_BY_OTHER = "exc_ctrl_modified_by_other";
        internal const string RESULT_CANNOT_REMOVE_DEFAULT_USER = "exc_cannot_remove_default_user";
        internal const string RESULT_CANNOT_REMOVE_CURRENT_LOGIN_USER = "exc_cannot_remove_current_login_user";
        internal const string RESULT_USER_WITH_LOGIN_EXISTS = "exc_ctrl_edit_fail_new_login_already_exists";
        internal const string RESULT_FAILED_TO_SEND_HTTPS = "hypas_result_failed_to_send_data_with_https";
    }
}
