/*
 * Maps each NetworkGroupErrorCode to an English message for display, where some messages are
 * templates with a {0} placeholder that the caller fills in, for example with string.Format. The
 * private constructor fills the table once, and nothing changes it afterward. Instance creates a
 * single shared object on first read, and Get looks a code up in that object's table.
 */
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Assets
{
    internal class NetworkGroupErrorStringConverter
    {
        /// <summary>
        /// Holds the shared object; it stays null until the first read of Instance creates it.
        /// </summary>
        private static NetworkGroupErrorStringConverter instance;
        private readonly Dictionary<NetworkGroupErrorCode, string> _map = new Dictionary<NetworkGroupErrorCode, string>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so each code may be listed
        /// only once here; a repeated entry would make the first read of Instance throw.
        /// </summary>
        private NetworkGroupErrorStringConverter()
        {
            _map.Add(NetworkGroupErrorCode.TimeoutError, "No response from device. Timeout expired.");
            _map.Add(NetworkGroupErrorCode.UnexpectedDeviceResponse, "Unexpected response from the device.");
            _map.Add(NetworkGroupErrorCode.NetworkGroupNotFound, "Cannot find group. Please reload group list.");
            _map.Add(NetworkGroupErrorCode.CannotDeleteOtherGroup, "Cannot delete 'Other' group.");
            _map.Add(NetworkGroupErrorCode.OtherGroupAlreadyExists, "Cannot add group. 'Other' group already exists.");
            // Get returns this template unformatted; formatting it with 10 gives "The maximum
            // number of 10 groups has been reached."
            _map.Add(NetworkGroupErrorCode.MaxGroupCountHasBeenReached, "The maximum number of {0} groups has been reached.");
            _map.Add(NetworkGroupErrorCode.GroupWithSpecifiedIdAlreadyExists, "Cannot add group. Group with '{0}' ID already exists.");
            _map.Add(NetworkGroupErrorCode.CannotReadAuthenticationSettings, "Cannot read Authentication Settings. Unexpected response from the device.");
            _map.Add(NetworkGroupErrorCode.NetworkGroupsAreLocked, "Network Groups on the device are being modified now by another user. Please try again later.");
            _map.Add(NetworkGroupErrorCode.NetworkGroupsNotSupported, "Device {0} does not support Network Groups.");
            _map.Add(NetworkGroupErrorCode.AuthenticationFailed, "Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
            _map.Add(NetworkGroupErrorCode.InvalidParameter, "Invalid parameter for {0}.");
            _map.Add(NetworkGroupErrorCode.InvalidCredentialsToAccessNetworkGroups, "Invalid credentials. Cannot unlock Network Groups using these credentials.");
            _map.Add(NetworkGroupErrorCode.InvalidCredentialsToAccessAuthenticationSettings, "Invalid credentials. Cannot work with Authentication Settings using these credentials.");
            _map.Add(NetworkGroupErrorCode.InternalError, "Internal error.");
            _map.Add(NetworkGroupErrorCode.ConnectionProblem, "Connection problem.");
            _map.Add(NetworkGroupErrorCode.SystemIsBusy, "System is busy.");
            _map.Add(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, "Device {0} does not support Authentication Settings.");
            _map.Add(NetworkGroupErrorCode.ConfigurationFileIsMissed, "Configuration file is missed by location '{0}'.");
            _map.Add(NetworkGroupErrorCode.ConfigurationFileWasNotLoaded, "Configuration file was not loaded.");
            _map.Add(NetworkGroupErrorCode.DeepSleepMode, "Device is in deep sleep mode.Access after a certain period of time.");
            _map.Add(NetworkGroupErrorCode.UnknownError, "Unknown error.");
			_map.Add(NetworkGroupErrorCode.CannotFindGroup, "Cannot find group {0}");
		}

        /// <summary>
        /// Returns the stored message or template for the code, or null when the code has no entry,
        /// so callers must handle null rather than expect an exception.
        /// </summary>
        public string Get(NetworkGroupErrorCode code)
        {
            string result = null;
            if (_map.ContainsKey(code))
            {
                result = _map[code];
            }

            return result;
        }

        public static NetworkGroupErrorStringConverter Instance
        {
            get
            {
                // Only the first read builds the table; every later read returns the same object.
                if (instance == null)
                {
                    instance = new NetworkGroupErrorStringConverter();
                }
                return instance;
            }
        }
    }
}
