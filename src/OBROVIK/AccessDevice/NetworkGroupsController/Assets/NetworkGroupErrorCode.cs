/*
 * Numbers the failures reported by the network group and authentication settings controllers in
 * three ranges. The 100s cover device communication and configuration problems, the 200s group
 * table errors, and the 300s authentication settings errors.
 */
namespace OBROVIK.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// Error codes of the network group and authentication settings controllers; the message of
    /// each is given by NetworkGroupErrorStringConverter.
    /// </summary>
    public enum NetworkGroupErrorCode
    {
        /// <summary>
        /// Each value is set explicitly, so inserting a member leaves the other codes unchanged.
        /// </summary>
        MaxGroupCountHasBeenReached = 100,
        TimeoutError = 101,
        UnexpectedDeviceResponse = 102,
        ConnectionProblem = 103,
        SystemIsBusy = 104,
        DeepSleepMode = 105,
        SslDisabled = 106,
        UnsupportedOperation = 107,
        InvalidParameter = 108,
        InternalError = 109,
        ConfigurationFileIsMissed = 110,
        ConfigurationFileWasNotLoaded = 111,
        UnknownError = 112,
        NetworkGroupNotFound = 200,
        CannotDeleteOtherGroup = 201,
        GroupWithSpecifiedIdAlreadyExists = 202,
        OtherGroupAlreadyExists = 203,
        CannotFindGroup = 204,
        NetworkGroupsAreLocked = 205,
        NetworkGroupsNotSupported = 206,
        InvalidCredentialsToAccessNetworkGroups = 207,
        AuthenticationFailed = 300,
        CannotReadAuthenticationSettings = 301,
        AuthenticationSettingsNotSupported = 302,
        InvalidCredentialsToAccessAuthenticationSettings = 303
    }
}
