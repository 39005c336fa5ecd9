/*
 * Translates a device-registration error code into the operation status that the task manager
 * reports, using one static switch that keeps no state and has no side effects. Several distinct
 * errors collapse onto one shared status, so the caller can no longer tell them apart. Every input
 * yields a status rather than an exception, including a value outside the listed cases. The worker
 * service calls it with the Error carried by a caught DeviceRegistrationException.
 */
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.DeviceRegistration
{
    public static class DeviceRegistrationExceptionConverter
    {
        /// <summary>
        /// Returns exactly one status for any error value. An error member added later without a
        /// case here falls to the default branch and is silently reported as UnknownError.
        /// </summary>
        public static OperationStatusInfo Convert(DeviceRegistrationError error)
        {
            switch (error)
            {
                // This is the only case that maps to NoError, so converting an exception's Error
                // reports success only when that Error is None.
                case DeviceRegistrationError.None:
                    return OperationStatusInfo.NoError;
                case DeviceRegistrationError.DeviceUnreachable:
                    return OperationStatusInfo.TargetSystemNotReachable;
                // A protocol the device does not support and a response that cannot be recognised
                // are both reported as a version problem.
                case DeviceRegistrationError.dcProtocolNotSupported:
                case DeviceRegistrationError.UnrecognizedResponseFormat:
                    return OperationStatusInfo.TargetSystemVersionNotSupported;
                // Not-enabled and enabled-but-not-running stay distinct. The first becomes
                // TargetDeviceNotReady and the second TargetDeviceNotRunning.
                case DeviceRegistrationError.ServiceNotEnabled:
                    return OperationStatusInfo.TargetDeviceNotReady;
                case DeviceRegistrationError.ServiceEnabledNotRunning:
                    return OperationStatusInfo.TargetDeviceNotRunning;
                case DeviceRegistrationError.InvalidCredentials:
                    return OperationStatusInfo.InvalidCredentials;
                case DeviceRegistrationError.ConnectionNotSecured:
                    return OperationStatusInfo.ConnectionNotSecured;
                // A malformed server URL is reported with the generic InvalidFormat status, not a
                // connection status.
                case DeviceRegistrationError.InvalidServerUrl:
                    return OperationStatusInfo.InvalidFormat;
                // Missing SSL and required SMB encryption both surface as the same
                // unsupported-protocols status.
                case DeviceRegistrationError.SslNotEnabled:
                case DeviceRegistrationError.SmbXEncryptionIsRequired:
                    return OperationStatusInfo.ConnectionProtocolsNotSupported;
                case DeviceRegistrationError.ServerNotReachable:
                    return OperationStatusInfo.RemoteServerNotRecheable;
                case DeviceRegistrationError.NetworkTimeOut:
                    return OperationStatusInfo.NetworkTimeOut;
                case DeviceRegistrationError.ConnectionRefused:
                    return OperationStatusInfo.ConnectionRefused;
                case DeviceRegistrationError.ProxyTransactionFailure:
                    return OperationStatusInfo.ProxyTransactionFailure;
                case DeviceRegistrationError.CannotAddAlreadyManaged:
                    return OperationStatusInfo.DeviceAlreadyManaged;
                case DeviceRegistrationError.ProxyConnectionFailure:
                    return OperationStatusInfo.ProxyConnectionFailure;
                // Each device-state refusal keeps its own status. A reconnect in an error state
                // gives DeviceUnknownState, an add in the unregistered state gives
                // DeviceUnregState, and an unfinalized device gives DeviceNotFinalized.
                case DeviceRegistrationError.CannotReconnectStateError:
                    return OperationStatusInfo.DeviceUnknownState;
                case DeviceRegistrationError.CannotAddUnregState:
                    return OperationStatusInfo.DeviceUnregState;
                case DeviceRegistrationError.NotFinalized:
                    return OperationStatusInfo.DeviceNotFinalized;
                // A notification server that is not running and one that was stopped are merged
                // into one status.
                case DeviceRegistrationError.NotificationServerNotRunning:
                case DeviceRegistrationError.NotificationServerStopped:
                    return OperationStatusInfo.TargetDeviceNotificationServerNotRunning;
                case DeviceRegistrationError.ScannedNotificationPortNotExist:
                    return OperationStatusInfo.TargetDeviceScannedNotificationPortNotExist;
                // The fax-retrieval enable requirement and setting requirement both return the
                // enable-required status.
                case DeviceRegistrationError.FaxRetriveEnableRequired:
                case DeviceRegistrationError.FaxRetriveSettingRequired:
                    return OperationStatusInfo.TargetDeviceFaxRetriveEnableRequired;
                case DeviceRegistrationError.DeviceAuthenticated:
                    return OperationStatusInfo.DeviceAuthentication;
                // Unknown reports UnknownError, the same status as the default branch.
                case DeviceRegistrationError.Unknown:
                    return OperationStatusInfo.UnknownError;
                case DeviceRegistrationError.AuthenticationNotApplied:
                    return OperationStatusInfo.DeviceAuthenticationNotApplied;
                case DeviceRegistrationError.AuthenticationOnColorPrinting:
                    return OperationStatusInfo.AuthenticationRequiredColorPrinting;
                case DeviceRegistrationError.PrintRestriction:
                    return OperationStatusInfo.UnableToPrint;
                // Login failure and authentication failure are indistinguishable to the caller,
                // since both give LoginFailed.
                case DeviceRegistrationError.LoginFailure:
                case DeviceRegistrationError.AuthenticationFailure:
                    return OperationStatusInfo.LoginFailed;
                case DeviceRegistrationError.CannotDelResetStateError:
                    return OperationStatusInfo.DeviceResetState;
                // The in-progress conflicts keep two axes apart, register versus unregister and
                // this device versus another device, which gives four separate statuses. Excess
                // processing and excess requesting are also kept separate.
                case DeviceRegistrationError.OtherDeviceRegisterProcessOnExecution:
                    return OperationStatusInfo.TargetDeviceAnotherDeviceRegisterProcessOnExecution;
                case DeviceRegistrationError.ThisDeviceRegisterProcessOnExecution:
                    return OperationStatusInfo.TargetDeviceSameDeviceRegisterProcessOnExecution;
                case DeviceRegistrationError.ExcessConcurrentProcessing:
                    return OperationStatusInfo.TargetDeviceExcessConcurrentProcessing;
                case DeviceRegistrationError.OtherDeviceUnregisterProcessOnExecution:
                    return OperationStatusInfo.TargetDeviceAnotherDeviceUnregisterProcessOnExecution;
                case DeviceRegistrationError.ThisDeviceUnregisterProcessOnExecution:
                    return OperationStatusInfo.TargetDeviceSameDeviceUnregisterProcessOnExecution;
                case DeviceRegistrationError.ExcessConcurrentRequesting:
                    return OperationStatusInfo.TargetDeviceExcessConcurrentRequesting;
                case DeviceRegistrationError.CannotDeleteUnderOperation:
                    return OperationStatusInfo.TargetDeviceDevice;
                // The refused reconnect and delete cases map one to one, keyed on the refused
                // action and on the running operation: setting, deleting or firmware updating.
                case DeviceRegistrationError.CannotReconnectNowSettingOperation:
                    return OperationStatusInfo.TargetDeviceCannotReconnectNowSettingOperation;
                case DeviceRegistrationError.CannotDeleteNowSettingOperation:
                    return OperationStatusInfo.TargetDeviceCannotDeleteNowSettingOperation;
                case DeviceRegistrationError.CannotReconnectNowDeletingOperation:
                    return OperationStatusInfo.TargetDeviceCannotReconnectNowDeletingOperation;
                case DeviceRegistrationError.CannotDeleteNowDeletingOperation:
                    return OperationStatusInfo.TargetDeviceCannotDeleteNowDeletingOperation;
                case DeviceRegistrationError.CannotReconnectNowFirmwareUpdatingOperation:
                    return OperationStatusInfo.TargetDeviceCannotReconnectNowFirmwareUpdatingOperation;
                case DeviceRegistrationError.CannotDeleteNowFirmwareUpdatingOperation:
                    return OperationStatusInfo.TargetDeviceCannotDeleteNowFirmwareUpdatingOperation;
                case DeviceRegistrationError.UnrecognizedResponseOfDevice:
                    return OperationStatusInfo.UnrecognizedResponseOfDevice;
                // Both user-mode errors, whether the device was to become managed or unmanaged,
                // give one InvalidOperationOnTargetUserMode.
                case DeviceRegistrationError.InvalidUserModeForDeviceTobeManaged:
                case DeviceRegistrationError.InvalidUserModeForDeviceTobeUnmanaged:
                    return OperationStatusInfo.InvalidOperationOnTargetUserMode;
                // Both forbidden cases, own device and other device, return
                // ForbiddenDueToOwnDevice, so callers see that single status for either one.
                case DeviceRegistrationError.ForbiddenDueToOwnDevice:
                case DeviceRegistrationError.ForbiddenDueToOtherDevice:
                    return OperationStatusInfo.ForbiddenDueToOwnDevice;
                // The three executed-function-limit errors (specification, not supported, unknown)
                // all report ExecutedFunctionLimitSpecificatinError.
                case DeviceRegistrationError.ExecutedFunctionLimitSpecificatinError:
                case DeviceRegistrationError.ExecutedFunctionLimitNotSupported:
                case DeviceRegistrationError.ExecutedFunctionLimitUnknownError:
                    return OperationStatusInfo.ExecutedFunctionLimitSpecificatinError;
                // Reached by any member without a case above and by any integer cast to the enum
                // that names no member, since C# enums accept undefined values.
                default:
                    return OperationStatusInfo.UnknownError;
            }
        }
    }
}
