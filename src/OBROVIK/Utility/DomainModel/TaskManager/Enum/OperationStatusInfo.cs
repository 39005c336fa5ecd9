using System;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Codes are grouped into numbered blocks by feature: general codes first, then 100s HyPAS and
    /// license server, 200s settings, 300s address book, 400s firmware and so on. Members without
    /// an explicit value take the previous value plus one. Inserting a member in the middle of a
    /// run renumbers every implicit member after it. A run that grows into the next explicit value
    /// silently produces duplicate numbers, which the compiler allows.
    /// </summary>
    public enum OperationStatusInfo
    {
        /// <summary>
        /// Zero is the default of the enum, so an unset status field reads as Empty rather than as
        /// an error.
        /// </summary>
        Empty = 0,
        /// <summary>
        /// UnknownError is 1, and the general codes count up from here without gaps through
        /// InvalidOperationType at 10.
        /// </summary>
        UnknownError,
        OperationIsNotSupported,
        UnexpectedDeviceResponse,
        DeviceIsNotConnected,
        OperationTimeout,
        AuthenticationError,
        InvalidDeviceId,
        InternalError,
        NoResponse,
        /// <summary>
        /// InvalidOperationType is 10. The value 11 is left unused because the next member is
        /// pinned to 12.
        /// </summary>
        InvalidOperationType,
        /// <summary>
        /// Pinned to 12 so the run resumes after the unused value 11. TaskCancelledByUser is 13,
        /// DeviceIsDeleted 14 and SkippedBecauseOfDependency 15.
        /// </summary>
        TaskNotCreated = 12,
        TaskCancelledByUser,
        DeviceIsDeleted,
        /// <summary>
        /// SkippedBecauseOfDependency is 15. The value 16 is left unused because ConnectionError is
        /// pinned to 17.
        /// </summary>
        SkippedBecauseOfDependency,
        /// <summary>
        /// Pinned to 17. DeviceIsPrinting is 18, DeviceCommunicationError 19,
        /// DiscoveredDevicesLimitReached 20 and GdprIsNotAccepted 21.
        /// </summary>
        ConnectionError = 17,
        DeviceIsPrinting,
        DeviceCommunicationError,
        DiscoveredDevicesLimitReached,
        GdprIsNotAccepted, 
        /// <summary>
        /// Pinned to 22. With GdprIsNotAccepted at 21 there is no gap here, so one more member
        /// added above would collide with this value.
        /// </summary>
        MoreThanOneErrorInSubOperations = 22,
        // Names the device settings worker uses.
        NoError = Empty,
        Failure = UnknownError,
        GeneralError = UnknownError,
        ProcessingError = InternalError,
        Unreachable = DeviceIsNotConnected,
        ConnectionTimeOut = OperationTimeout,
        ProtocolTimeoutError = OperationTimeout,
        DeviceNoResponseError = NoResponse,
        InvalidCredentialsError = AuthenticationError,
        DeviceDoesNotSupportThisFeature = OperationIsNotSupported,
        SettingNotSupportedByDevice = Setting_UnsupportedSetting,
        SkippedByLocal = Setting_InvalidParameter,
        /// <summary>
        /// HyPAS UI message : 1C0280
        /// </summary>
        HyPAS_ActivationKeyInvalid = 101,
        /// <summary>
        /// HyPAS UI message : 1C0283
        /// </summary>
        HyPAS_ApplicationAlreadyActivated,
        /// <summary>
        /// HyPAS UI message : 1C0284
        /// </summary>
        HyPAS_ApplicationTrialLimitExceeded,
        /// <summary>
        /// HyPAS UI message : 1C0285
        /// </summary>
        HyPAS_ApplicationAlreadyInactive,
        /// <summary>
        /// HyPAS UI message : 1C0286
        /// </summary>
        HyPAS_FailedToSendDataWithIpps,
        /// <summary>
        /// HyPAS UI message : 1C0287
        /// </summary>
        HyPAS_DeviceStatusError,
        /// <summary>
        /// HyPAS UI message : 1C0288
        /// </summary>
        HyPAS_MaximumNumberOfApplicationsHasBeenReached,
        /// <summary>
        /// HyPAS UI message : 1C028C-1C0281, 1C028C-2C0281
        /// </summary>
        HyPAS_ApplicationIsNotInstalled,
        /// <summary>
        /// HyPAS UI message : 1C028E
        /// </summary>
        HyPAS_FailedToSendDataWithEnhancedWsdOverSsl,
        /// <summary>
        /// HyPAS UI message : 1C0291
        /// </summary>
        HyPAS_ConflictInApplicationCategories,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3ETEM-RCL
        /// </summary>
        LicenseKeyServer_FailedToGenerateLicenseKeyFromLicenseServer = 111,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMX
        /// </summary>
        LicenseKeyServer_SuccessIssueNewLicenseKey,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY1ETEM
        /// </summary>
        LicenseKeyServer_SuccessReturnIssuedLicenseKey,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS01
        /// </summary>
        LicenseKeyServer_ErrorSameItemHasIssuedToSameSerialNumberOfMachine,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS05
        /// </summary>
        LicenseKeyServer_ErrorOfSerialNumber,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS06
        /// </summary>
        LicenseKeyServer_ErrorProductIdNotFound,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS07
        /// </summary>
        LicenseKeyServer_ErrorStopIssuingDuringExclusiveControl,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS09
        /// </summary>
        LicenseKeyServer_ErrorUnexpectedCharacter,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS11
        /// </summary>
        LicenseKeyServer_ErrorTheNumberOfIssuingLicensekeyCannotIssueMoreThan4Times,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS14
        /// </summary>
        LicenseKeyServer_ErrorTheNumberOfRequestsIsOverTheLimitationMax1000,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3ERR1
        /// </summary>
        LicenseKeyServer_ErrorUnexpectedError,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AKNM
        /// </summary>
        LicenseKeyServer_ErrorForIssuingKnmLicense,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NTMZQUY3AS54
        /// </summary>
        LicenseKeyServer_ErrorInputValuesAreInconsistent,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NY4MRQ3ERR3
        /// </summary>
        LicenseKeyServer_InvalidProductId,
        /// <summary>
        /// License Key Service UI message : CL1M-RT12-RCLE-NZAWQUY3AY32
        /// </summary>
        LicenseKeyServer_ProductIdCannotBeActivatedUseLicenseKey,
        /// <summary>
        /// HyPAS UI message : 1C0289
        /// </summary>
        HyPAS_MobileApplicationExceedInstallLimit = 126,
        /// <summary>
        /// HyPAS UI message : 1C028A
        /// </summary>
        HyPAS_ApplicationWorkMemoryError,
        /// <summary>
        /// HyPAS UI message : 1C028D
        /// </summary>
        HyPAS_InvalidPackageError,
        /// <summary>
        /// HyPAS UI message : 1C028F
        /// </summary>
        HyPAS_TrialActivationIsNotSupported,
        /// <summary>
        /// HyPAS UI message : 1C0292
        /// </summary>
        HyPAS_ExternalStorageIsNotInstalled,
        /// <summary>
        /// Optional Function Key UI message : 2C01C0
        /// </summary>
        HyPAS_CodeFromProductIdDoesNotMatchHyPASId,
        /// <summary>
        /// Error code for attempt to install HyPAS application with same Id
        /// </summary>
        HyPAS_ApplicationAlreadyInstalled,
        /// <summary>
        /// Unsupported setting
        /// </summary>
        Setting_UnsupportedSetting = 200,
        /// <summary>
        /// Invalid setting parameter
        /// </summary>
        Setting_InvalidParameter,
        /// <summary>
        /// Setting skipped because of dependent setting
        /// </summary>
        Setting_SkippedSetting,
        /// <summary>
        /// Read only type of setting
        /// </summary>
        Setting_Readonly,

        /// <summary>
        /// Continues the settings block with the value 204 (Setting_Readonly is 203). Its name has
        /// no Setting_ prefix, but it sits in the settings numbering.
        /// </summary>
        ValueRangeIsNotCorrect,
        /// <summary>
        /// Thrown when maximum contacts number is reached
        /// </summary>
        AddressBook_MaximumContactLimitExceeded = 300,
        /// <summary>
        /// Thrown when maximum groups number is reached
        /// </summary>
        AddressBook_MaximumGroupLimitExceeded,
        /// <summary>
        /// Thrown when maximum OneToouchKeys number is reached
        /// </summary>
        AddressBook_MaximumOneTouchKeysLimitExceeded,
        /// <summary>
        /// OneTouch keys are not supported on the device
        /// </summary>
        AddressBook_OneTouchKeysNotSupported,
        /// <summary>
        /// thrown when attempt to save data happens that doesn't match to the data that exists on device
        /// </summary>
        AddressBook_ModifiedByAnotherUserNoAccess,
        /// <summary>
        /// Controller was not available to get from dependency injection. This can occur if targeted device series is not supported by library
        /// </summary>
        AddressBook_CannotAcquireDeviceModel,
        /// <summary>
        /// Could not connect to device due to credentials issues
        /// </summary>
        AddressBook_InvalidCredentials,
        /// <summary>
        /// The specified group number is already used by another contact
        /// </summary>
        AddressBook_AddingGroupNumberXAlreadyInUse,
        /// <summary>
        /// The specified contact number is already used by another contact
        /// </summary>
        AddressBook_AddingContactNumberXAlreadyInUse,
        /// <summary>
        /// The specified oneTouchKey number is already used by another contact
        /// </summary>
        AddressBook_AddingOneTouchKeyNumberXAlreadyInUse,
        /// <summary>
        /// Task to delete items from address book failed because there's nothing to delete
        /// </summary>
        AddressBook_NoItemsToDelete,
        /// <summary>
        /// Internal error when iOC factory cannot be created
        /// </summary>
        AddressBook_CannotAcquireAdaptorFactory,
        /// <summary>
        /// Device system is busy now
        /// </summary>
        AddressBook_SystemIsBusy,
        /// <summary>
        /// Addressbook doesn't support fax
        /// </summary>
        AddressBook_FaxIsNotSupported,
        /// <summary>
        /// Addresbook doesn't support IFax
        /// </summary>
        AddressBook_IFaxIsNotSupported,
        /// <summary>
        /// Group cannot be read from device.
        /// </summary>
        AddressBook_CannotReadGroup,
        /// <summary>
        /// Contact cannot be red from device.
        /// </summary>
        AddressBook_CannotReadContact,
        /// <summary>
        /// Cannot Remove Group number in device. 
        /// </summary>
        AddressBook_CannotRemoveGroup,
        /// <summary>
        /// Cannot remove contact number in device.
        /// </summary>
        AddressBook_CannotRemoveContact,
        /// <summary>
        /// Handler used to send/recieve AddressBook data is not initialized.
        /// </summary>
        AddressBook_HandlerNotInitialized,
        /// <summary>
        /// AddressBook Controller dependency could not be resolved via DI container.
        /// </summary>
        AddressBook_ControllerWasNotInitialized,
        /// <summary>
        /// Occurs when trying to edit contact that does not exist on device, but with valid number.
        /// </summary>
        AdressBook_CannotFindContact,
        /// <summary>
        /// Device busy or sleep
        /// </summary>
        FirmwareUpgrade_DeviceStatusError = 400,
        /// <summary>
        /// Values follow on from FirmwareUpgrade_DeviceStatusError at 400: VersionCheckFailed 401,
        /// NoIPv4ConnectionAvailiable 402, BadFirmwarePackage 403, InvalidViewId 404.
        /// </summary>
        FirmwareUpgrade_VersionCheckFailed,
        /// <summary>
        /// The member name is spelled as it stands; renaming it changes its text form wherever the
        /// enum is written by name.
        /// </summary>
        FirmwareUpgrade_NoIPv4ConnectionAvailiable,
        /// <summary>
        /// Value 403.
        /// </summary>
        FirmwareUpgrade_BadFirmwarePackage,
        /// <summary>
        /// Value 404. The firmware members after it run on to FirmwareUpgrade_CardReaderNotAttached
        /// at 410, which leaves the values 411 to 499 free before the restart block at 500.
        /// </summary>
        FirmwareUpgrade_InvalidViewId,
        /// <summary>
        /// FW package not supported
        /// </summary>
        FirmwareUpgrade_PackageIsNotSupportedByDevice,
        /// <summary>
        /// Error getting device generation
        /// </summary>
        FirmwareUpgrade_GettingDeviceGenerationFailed,
        /// <summary>
        /// Installation is irrelevant since we cannot verify current versions
        /// </summary>
        FirmwareUpgrade_TheOperationWasSkippedBecauseOfVersionsConflict,
        /// <summary>
        /// Cannot get device current version
        /// </summary>
        FirmwareUpgrade_CannotVerifyInstalledVersion,
        /// <summary>
        /// Cannot get ip address or port from gateway device
        /// </summary>
        FirmwareUpgrade_NotApplicable,
        /// <summary>
        /// Firmware package install failed. In case the card reader is not attached 
        /// </summary>
        FirmwareUpgrade_CardReaderNotAttached,
        /// <summary>
        /// Device doesn't respond to restart request
        /// </summary>
        DeviceRestart_DeviceStopsResponding = 500,
        /// <summary>
        /// Restart request was rejected by device
        /// </summary>
        DeviceRestart_UnexpectedDeviceResponse,
        /// <summary>
        /// Request to send device message to export failed because message is missing or incorrect
        /// </summary>
        Notifications_MessageIsInvalid = 600,
        /// <summary>
        /// Notifocation is not sent because device information could not be retrieved
        /// </summary>
        Notifications_DeviceInformationWasNotReceived,
        /// <summary>
        /// Indicate that the action has been cancelled by the user
        /// </summary>
        OptionalFunction_Cancel = 702,
        /// <summary>
        /// The requested action can not be complete because the device is not in the appropriate condition.
        /// </summary>
        OptionalFunction_DeviceStatusError,
        /// <summary>
        /// CheckTrialMode cannot be called since target device does not support Trial Mode.
        /// </summary>
        OptionalFunction_TrialModeNotSupportedError,
        /// <summary>
        /// Service that was called is not supported by the device.
        /// </summary>
        OptionalFunction_NotSupportedError,
        /// <summary>
        /// No response received within specified timeout.
        /// </summary>
        OptionalFunction_TimeoutError,
        /// <summary>
        /// Failed to send data.
        /// </summary>
        OptionalFunction_FailToSendWithEnhancedWsdOverSsl,
        /// <summary>
        /// License Key is invalid. License number, product id and/or serial number issue.
        /// </summary>
        OptionalFunction_InvalidLicenseKey,
        /// <summary>
        /// Optional Function Key being activated is already activated.
        /// </summary>
        OptionalFunction_AlreadyActivatedError = 710,
        /// <summary>
        /// Trial Mode is already been used.
        /// </summary>
        OptionalFunction_NoMoreTrialsError,
        /// <summary>
        /// A problem occurred during connection to the Agent Base SLP.
        /// </summary>
        OptionalFunction_AbConnectionProblem = 713,
        /// <summary>
        /// Specified License Key was generated for incorrect Optional Function Key.
        /// </summary>
        OptionalFunction_CodeFromProductIdDoesNotMatchOptionalFunctionId,
        /// <summary>
        /// Certificate already exists on device.
        /// </summary>
        Certificate_AlreadyExists = 800,
        /// <summary>
        /// Invalid password for certificate
        /// </summary>
        Certificate_InvalidPassword,
        /// <summary>
        /// Reached the maximum number of certificates for device
        /// </summary>
        Certificate_ReachedMaxCertificates,
        /// <summary>
        /// Certificate is invalid for device
        /// </summary>
        Certificate_InvalidCertificate,
        /// <summary>
        /// Failed to send data with HTTPS
        /// </summary>
        Certificate_FailedToSendDataWithHTTPS,
        /// <summary>
        /// The first certificate cannot be deleted
        /// </summary>
        Certificate_CannotDeleteFirstCertificate,
        /// <summary>
        /// Failed to send data with enhanced WSD over SSL
        /// </summary>
        Certificate_FailedToSendDataWithEnhancedWsdOverSsl,
        /// <summary>
        /// Certificate not found in device and in provided file
        /// </summary>
        Certificate_NotFound,
        /// <summary>
        /// Failed to open file to read certificate from it.
        /// </summary>
        Certificate_FileAccessError,
        /// <summary>
        /// Serial number was not loaded from device
        /// </summary>
        Certificate_SerailNumberIsAbsent,
        /// <summary>
        /// Protocol value is not supported by the device
        /// </summary>
        Certificate_ProtocolNotSupported,
        /// <summary>
        /// File provided to export/import doew not contain valid serial number column
        /// </summary>
        Certificate_CsvFileDoesNotContainDeviceSerialNumber,
        /// <summary>
        /// Device is in deep sleep mode
        /// </summary>
        Certificate_DeepSleepNowError,
        /// <summary>
        /// UserId: PC201 : Error Status: PC201 :Cannot register on dordalix, ummatched serial number or product code, or "Plug and Play" controller settings may be disabled.
        /// </summary>
        Device_FailedToRegisterOnDORDALIX = 900,
        /// <summary>
        /// UserId: PC103 : Error Status: PC103 :Cannot unregister on dordalix, controller server activation does not match.
        /// </summary>
        Device_FailedToUnregisterOnDORDALIX,
        /// <summary>
        /// UserId: 000 : Error Status: 000 :Illegal operation as being blank.
        /// </summary>
        Device_None,
        /// <summary>
        /// UserId: 028 : Error Status: 028 :Illegal operation as registered
        /// </summary>
        Device_AlreadyRegistered,
        /// <summary>
        /// UserId: 500 : Error Status: 500 :Unregistered user or invalid password
        /// </summary>
        Device_AuthorizationError,
        /// <summary>
        /// UserId: 525 : Error Status: 525 :Cannot retrieve when Command Center Password unregistered
        /// </summary>
        Device_AuthorizationErrorCommandCenterPassEmty,
        /// <summary>
        /// UserId: 526 : Error Status: 526 :Authority error, the user does not have the right to use the function
        /// </summary>
        Device_AuthorizationErrorUserDoesNotHavePermission,
        /// <summary>
        /// UserId: 527 : Error Status: 527 :The login password to the machine does not match.
        /// </summary>
        Device_AuthorizationErrorPass,
        /// <summary>
        /// UserId: 528 : Error Status: 528 :The user does not exist in the machine
        /// </summary>
        Device_AuthorizationErrorUserName,
        /// <summary>
        /// UserId: 529 : Error Status: 529 :Unable to login because the entered user or password is invalid
        /// </summary>
        Device_AuthorizationErrorUserNameOrPass,
        /// <summary>
        /// UserId: 531 : Error Status: 531 :Checking authorization operations are executed by another user, please try it later.
        /// </summary>
        Device_TryLater,
        /// <summary>
        /// UserId: 532 : Error Status: 532 :Problem with Device Agent side.
        /// </summary>
        Device_AgentError,
        /// <summary>
        /// UserId: 534 : Error Status: 534 :Not supported service
        /// </summary>
        Device_NotSupported,
        /// <summary>
        /// UserId: 535 : Error Status: 535 :Setting is not available because remote maintenance access is disabled
        /// </summary>
        Device_RemoteMaintenanceModeTurnedOff,
        /// <summary>
        /// UserId: 536 : Error Status: 536 :UserName or Password is null or empty
        /// </summary>
        Device_InvalidToken,
        /// <summary>
        /// UserId: 901 : Error Status: 901 :Device wsdl function is off
        /// </summary>
        Device_WsdlIsOff,
        /// <summary>
        /// UserId: 902 : Error Status: 902 :Error to execute service via SOAP message
        /// </summary>
        Device_Error,
        /// <summary>
        /// UserId: 903 : Error Status: 903 :Device in maintenance mode
        /// </summary>
        Device_MaintModeError,
        /// <summary>
        /// UserId: -1600 : Error Status: -101600 :Login number limit was exceeded
        /// </summary>
        Device_AuthErrorOutOfLoginSession,
        /// <summary>
        /// UserId: -1601 : Error Status: -101601 :Internal error
        /// </summary>
        Device_AuthErrorInternalError,
        /// <summary>
        /// UserId: -1602 : Error Status: -101602 :An invalid authentication type is specified.
        /// </summary>
        Device_AuthErrorInvalidTypeError,
        /// <summary>
        /// UserId: -1603 : Error Status: -101603 :Illegal domain name is specified.
        /// </summary>
        Device_AuthErrorDomainNameError,
        /// <summary>
        /// UserId: -1604 : Error Status: -101604 :Kerberos time stamp skew error.
        /// </summary>
        Device_AuthErrorKerberosSkewError,
        /// <summary>
        /// UserId: -1605 : Error Status: -101605 :The operation is not supported.
        /// </summary>
        Device_AuthErrorNotSupportedError,
        /// <summary>
        /// UserId: -1606 : Error Status: -101606 :The account lockout error
        /// </summary>
        Device_AuthErrorAccountLockoutError,
        /// <summary>
        /// UserId: -1607 : Error Status: -101607 :The device is in Deep Sleep mode.
        /// </summary>
        Device_AuthErrorDeepSleepNowError,
        /// <summary>
        /// UserId: -1608 : Error Status: -101608 :Password policy is not set.
        /// </summary>
        Device_AuthErrorPasswordPolicyError,
        /// <summary>
        /// UserId: -1609 : Error Status: -101609 :Password is expired.
        /// </summary>
        Device_AuthErrorPasswordExpiredError,
        /// <summary>
        /// UserId: 075 : Error Status: 075 :Offline or error on hardware/firmware
        /// </summary>
        Device_Offline,
        /// <summary>
        /// UserId: 1722 : Error Status: 1722 :An internal error
        /// </summary>
        Device_MaintInternalError,
        /// <summary>
        /// UserId: 1723 : Error Status: 1723 :The specific operation is not supported by the device.
        /// </summary>
        Device_MaintNotSupportedError,
        /// <summary>
        /// UserId: 1724 : Error Status: 1724 :The device is in Deep Sleep mode
        /// </summary>
        Device_MaintDeepSleepNowError,
        /// <summary>
        /// UserId: 1725 : Error Status: 1725 :Registration of serial numbers are overlapped
        /// </summary>
        Device_MaintOverlappedRegistrationError,
        /// <summary>
        /// UserId: 1726 : Error Status: 1726 :The serial number has not been registered
        /// </summary>
        Device_MaintNonRegistrationError,
        /// <summary>
        /// UserId: 1727 : Error Status: 1727 :An invalid value was entered.
        /// </summary>
        Device_MaintInvalidDataTypeError,
        /// <summary>
        /// UserId: 1728 : Error Status: 1728 :There was a problem with the serial number
        /// </summary>
        Device_MaintIndividualError,
        /// <summary>
        /// UserId: 1729 : Error Status: 1729 :Insufficient storage space on the device.
        /// </summary>
        Device_MaintCapabilityError,
        /// <summary>
        /// UserId: 1751 : Error Status: 1751 :The specified parameter is invalid.
        /// </summary>
        Device_MaintHttpInvalidParamError,
        /// <summary>
        /// UserId: 1752 : Error Status: 1752 :Insufficient storage capacity for HTTP.
        /// </summary>
        Device_MaintHttpOutOfResourceError,
        /// <summary>
        /// UserId: 1753 : Error Status: 1753 :Failed to communicate with the device over HTTP.
        /// </summary>
        Device_MaintHttpCommunicationError,
        /// <summary>
        /// UserId: 1754 : Error Status: 1754 :HTTP request cannot be processed correctly.
        /// </summary>
        Device_MaintHttpProcessingError,
        /// <summary>
        /// UserId: 1755 : Error Status: 1755 :An HTTP internal error occurred.
        /// </summary>
        Device_MaintHttpInternalError,
        /// <summary>
        /// UserId: 1756 : Error Status: 1756 :The authentication information is invalid.
        /// </summary>
        Device_MaintHttpAuthenticationError,
        /// <summary>
        /// UserId: 1757 : Error Status: 1757 :Invalid HTTP request.
        /// </summary>
        Device_MaintHttpRequestError,
        /// <summary>
        /// UserId: 1758 : Error Status: 1758 :An HTTP error has occurred.
        /// </summary>
        Device_MaintHttpServerError,
        /// <summary>
        /// UserId: 1759 : Error Status: 1759 :An HTTP error resets.
        /// </summary>
        Device_MaintHttpResetError,
        /// <summary>
        /// UserId: 1760 : Error Status: 1760 :An HTTP error was cancelled.
        /// </summary>
        Device_MaintHttpAbortedError,
        /// <summary>
        /// UserId: 1761 : Error Status: 1761 :Other HTTP error has occurred
        /// </summary>
        Device_MaintHttpOtherError,
        /// <summary>
        /// UserId: 1765 : Error Status: 1765 :The specified parameter is invalid.
        /// </summary>
        Device_MaintXmppInvalidParamError,
        /// <summary>
        /// UserId: 1766 : Error Status: 1766 :Connections were filled to capacity.
        /// </summary>
        Device_MaintXmppOutOfResourceError,
        /// <summary>
        /// UserId: 1767 : Error Status: 1767 :XMPP communication error
        /// </summary>
        Device_MaintXmppCommunicationError,
        /// <summary>
        /// UserId: 1768 : Error Status: 1768 :Authentication failure account ID or XMPP
        /// </summary>
        Device_MaintXmppLoginError,
        /// <summary>
        /// UserId: 1769 : Error Status: 1769 :Internal error
        /// </summary>
        Device_MaintXmppInternalError,
        /// <summary>
        /// UserId: 1770 : Error Status: 1770 :An error occurred at the XMPP.
        /// </summary>
        Device_MaintXmppOtherError,
        /// <summary>
        /// UserId: 1782 : Error Status: 1782 :Internal error on Device Agent
        /// </summary>
        Device_DeviceSettingsInternalError,
        /// <summary>
        /// UserId: 1783 : Error Status: 1783 :The device is busy.
        /// </summary>
        Device_DeviceSettingsBusyError,
        /// <summary>
        /// UserId: 1784 : Error Status: 1784 :Invalid setting values were specified
        /// </summary>
        Device_DeviceSettingsInvalidDataTypeError,
        /// <summary>
        /// UserId: 1785 : Error Status: 1785 :Setting failure by individual devices
        /// </summary>
        Device_DeviceSettingsIndividualError,
        /// <summary>
        /// UserId: 1786 : Error Status: 1786 :Cannot get values because this setting is "Read Only"
        /// </summary>
        Device_DeviceSettingsReadOnlyError,
        /// <summary>
        /// UserId: 1787 : Error Status: 1787 :The device doesn't support this setting
        /// </summary>
        Device_DeviceSettingsNotSupportedError,
        /// <summary>
        /// UserId: 1788 : Error Status: 1788 :The device is in Deep Sleep mode.
        /// </summary>
        Device_DeviceSettingsDeepSleepNowError,
        /// <summary>
        /// UserId: 3000 : Error Status: 3000 :The task cannot be executed because the device does not support remote maintenance.
        /// </summary>
        Device_OperationNotSupported,
        /// <summary>
        /// UserId: 3001 : Error Status: 3001 :Failed to get operation status of remote maintenance.
        /// </summary>
        Device_CanNotTurnOnRemoteMaintenance,
        /// <summary>
        /// UserId: 3009 : Error Status: 3009 :Failed to restart device due to the security mode of the device is enabled.
        /// </summary>
        Device_RestartDeviceError,
        /// <summary>
        /// The block that starts at Device_FailedToRegisterOnDORDALIX = 900 has no explicit values. The
        /// "UserId" numbers in the doc comments are device-side codes, not these enum values. Here
        /// Device_RestartDeviceError is 963, so this member is 964.
        /// </summary>
        Device_CouldntGetProxySettings,
        /// <summary>
        /// Value 965.
        /// </summary>
        Device_CouldntSetProxySettings,
        /// <summary>
        /// Value 966. It uses the Gateway_ prefix but sits inside the Device_ run, so moving it
        /// would shift every Device_ value after it.
        /// </summary>
        Gateway_NotRegistered,
        /// <summary>
        /// Value 967. The Device_ run ends at Device_DeviceSettingsCapabilityError = 979, which
        /// leaves 980 to 1000 free before ImportKna_IncorrectFileId is pinned to 1001.
        /// </summary>
        Device_CompetitorRegistrationNotSupported,
        /// <summary>
        /// UserId: 3017 : Error Status: 3017 :Device is not registered with Remote Service
        /// </summary>
        Device_NotRegisteredInRemoteService,
        /// <summary>
        /// UserId: 3119 : Error Status: 3119 :Error occurs while device posts data to Remote Services
        /// </summary>
        Device_PostToRemoteServiceError,
        /// <summary>
        /// UserId: 3011 : Error Status: 3011 :Local Device Agent is connected to the device.Please disconnect.
        /// </summary>
        DeviceIsConnectedViaLocalDeviceAgent,
        /// <summary>
        /// UserId: 3020 : Error Status: 3020 :The device group ID is not found or does not exist at remote server.
        /// </summary>
        Device_GroupIdNotFound,
        /// <summary>
        /// UserId: 3022 : Error Status: 3022 :Admin role is required.
        /// </summary>
        Device_AdminRoleRequired,
        /// <summary>
        /// UserId: 3023 : Error Status: 3023 :Invalid user credentials in bad code
        /// </summary>
        Device_AuthErrorBadCode,
        /// <summary>
        /// UserId: 3024 : Error Status: 3024 :Bad request
        /// </summary>
        Device_BadRequest,
        /// <summary>
        /// UserId: 3025 : Error Status: 3025 :The device model name is not allowed for Local and Cloud
        /// </summary>
        Device_PostDeviceForbidden,
        /// <summary>
        /// UserId: 3026 : Error Status: 3026 :This target device cannot be post because the number of registered devices has reached the limit.
        /// </summary>
        Device_RegisteredDevicesLimitReached,
        /// <summary>
        /// UserId: 3027 : Error Status: 3027 :Error occurs while registering device to Remote Services
        /// </summary>
        Device_RegistrationError,
        /// <summary>
        /// UserId: 3029 : Error Status: 3029 :The task cannot be executed because the device is not part of the fleet of Local Device Agent.
        /// </summary>
        Device_UnsupportedForLocalDeviceAgent,
        /// <summary>
        /// UserId: 3127 : Error Status: 3127 :The task cannot be executed because the device capabilities do not match to the settings.
        /// </summary>
        Device_DeviceSettingsCapabilityError,
        /// <summary>
        /// UserId: 3120 : Error Status: 3120 :The task is failed because the imported file id is incorrect or not specified.
        /// </summary>
        ImportKna_IncorrectFileId = 1001,
        /// <summary>
        /// UserId: 3121 : Error Status: 3121 :The task is failed because the imported file is incorrect.
        /// </summary>
        ImportKna_IncorrectFile,
        /// <summary>
        /// UserId: 3122 : Error Status: 3122 :The task failed because it cannot extract data.
        /// </summary>
        ImportKna_DataFileNoteFound,
        /// <summary>
        /// UserId: 3123 : Error Status: 3123 :No model is found in the target device.
        /// </summary>
        ImportKna_NoModelsFound,
        /// <summary>
        /// Document Box handler not initialized
        /// </summary>
        DocumentBox_HandlerNotInitialized = 1101,
        /// <summary>
        /// Invalid password for Document Box.
        /// </summary>
        DocumentBox_InvalidPassword,
        /// <summary>
        /// Set task cannot be executed.
        /// </summary>
        DocumentBox_NotSupported,
        /// <summary>
        /// Merging option is invalid
        /// </summary>
        DocumentBox_InvalidMergingOptions,
        /// <summary>
        /// Assigned Id cannot be overlapped.
        /// </summary>
        DocumentBox_OverlappedId,
        /// <summary>
        /// Max Document Box limit has reached.
        /// </summary>
        DocumentBox_MaximumBoxLimitExceeded,
        /// <summary>
        /// An invalid value is set.
        /// </summary>
        DocumentBox_InvalidValue,
        /// <summary>
        /// Subaddress overlapped
        /// </summary>
        DocumentBox_OverlappedSubaddress,
        /// <summary>
        /// Do not have login access
        /// </summary>
        DocumentBox_AccessError,
        /// <summary>
        /// Cannot overwrite Document box document
        /// </summary>
        DocumentBox_OverwriteError,
        /// <summary>
        /// Data failed to import due to invalid includedFavorites or readOnly parameters
        /// </summary>
        DocumentBox_DataFailedToImport,
        /// <summary>
        /// At least 1 problem with document box info
        /// </summary>
        DocumentBox_IndividualError,
        /// <summary>
        /// Other Document Box related device error
        /// </summary>
        DocumentBox_InternalError,
        /// <summary>
        /// No document box found with specific box id or settings do not exist for the document box
        /// </summary>
        DocumentBox_BoxNotFoundError,
        /// <summary>
        /// No document found
        /// </summary>
        DocumentBox_DocumentNotFoundError,
        /// <summary>
        /// Document box info has incorrect value
        /// </summary>
        DocumentBox_RemainingDocumentError,
        /// <summary>
        /// Cannot log out by SessionId because the session already does not exist
        /// </summary>
        DocumentBox_OutOfLoginSessionError,
        /// <summary>
        /// Userid that does not exist or is not valid
        /// </summary>
        DocumentBox_InvalidUseridError,
        /// <summary>
        /// Wrong type of log in authenication type
        /// </summary>
        DocumentBox_InvalidAuthenticationTypeError,
        /// <summary>
        /// User name or password is empty or null
        /// </summary>
        DocumentBox_InvalidTokenError,
        /// <summary>
        /// Document Box Settings App or Mobile Device Management App are not installed on device
        /// </summary>
        DocumentBox_NotInstalledError,
        /// <summary>
        /// Device is in deep sleep mode.
        /// </summary>
        DocumentBox_DeepSleepNowError,
        /// <summary>
        /// Communication error occurred when communicating with the device.
        /// </summary>
        DocumentBox_ConnectionError,
        /// <summary>
        /// DocumentBox is not supported on the target device
        /// </summary>
        DocumentBox_NotSupportedError,
        /// <summary>
        /// Document Box system data failed to import
        /// </summary>
        DocumentBox_SystemDataFailedToImport,
        /// <summary>
        /// Device did not process the setting Username
        /// </summary>
        CannotSetUsername = 1201,
        /// <summary>
        /// Device did not process the setting E-Mail Address
        /// </summary>
        CannotSetEmail,
        /// <summary>
        /// Device did not process the setting Authority Group
        /// </summary>
        CannotSetAuthority,
        /// <summary>
        /// Device did not process the setting User Canonical Name and Device adminstrator condition is not matched
        /// </summary>
        CannotSetCanonical,
        /// <summary>
        /// Device did not process the setting Login User Name
        /// </summary>
        CannotSetLogin,
        /// <summary>
        /// Device did not process the setting Login Password
        /// </summary>
        CannotSetPassword,
        /// <summary>
        /// Device did not process the setting Department Code
        /// </summary>
        CannotSetDepartmentCode,
        /// <summary>
        /// Check user id param, resource record not found
        /// </summary>
        CannotFindUser,
        /// <summary>
        /// Try to set same user id
        /// </summary>
        UserAlreadyExists,
        /// <summary>
        /// Device cannot remove a default user
        /// </summary>
        CannotRemoveDefaultUser,
        /// <summary>
        /// User exceeds a maximum number that device support
        /// </summary>
        MaxUsersOnDevice,
        /// <summary>
        /// Part of the user-management block that starts at CannotSetUsername = 1201.
        /// MaxUsersOnDevice is 1211, so this member is 1212.
        /// </summary>
        PasswordPolicyError,
        /// <summary>
        /// Value 1213. The user run ends at UserIdCardInfoAlreadyExists = 1224, which leaves room
        /// for five more members before NetworkGroupNotFound is pinned to 1230.
        /// </summary>
        InvalidParameter,
        /// <summary>
        /// Can not remove current login user
        /// </summary>
        CannotRemoveCurrentLoginUser,
        /// <summary>
        /// The contents in simple login-key is setted more than twice.
        /// </summary>
        SimpleLoginKeyExists,
        /// <summary>
        /// The content of User Information has been set already
        /// </summary>
        UserInformationExists,
        /// <summary>
        /// The specified application is not a registered. 
        /// </summary>
        InvalidApplication,
        /// <summary>
        /// Resource record has been updated after last read operation 
        /// </summary>
        ModifiedByOther,
        /// <summary>
        /// No users to export found
        /// </summary>
        ExportDeviceUsersNotFound,
        /// <summary>
        /// The task is failed because the imported file is incorrect.
        /// </summary>
        ImportUserIncorrectFile,
        /// <summary>
        /// HandlerNotInitialized or controller was not resolved from dependency injection container
        /// </summary>
        CannotCreateUserController,
        /// <summary>
        /// Device cannot add an additional simple login key, maximum is reached
        /// </summary>
        MaxSimpleLoginKeysOnDevice,
        /// <summary>
        /// The system is busy
        /// </summary>
        UserListSystemIsBusy,
        /// <summary>
        /// Attempt to set existing id card info
        /// </summary>
        UserIdCardInfoAlreadyExists,
        /// <summary>
        /// Check networkGroupId param, record not found 
        /// </summary>
        NetworkGroupNotFound = 1230,
        /// <summary>
        /// Cannot delete other group
        /// </summary>
        CannotDeleteOtherGroup,
        /// <summary>
        /// The requested Other group already exists.
        /// </summary>
        OtherGroupAlreadyExists,
        /// <summary>
        /// Max group count is reached on device
        /// </summary>
        MaxGroupCountHasBeenReached,
        /// <summary>
        /// The requested network group already exists.
        /// </summary>
        GroupWithSpecifiedIdAlreadyExists,
        /// <summary>
        /// Cannot get Authentication Setting. 
        /// </summary>
        CannotReadAuthenticationSettings,
        /// <summary>
        /// Network groups are currently locked.
        /// </summary>
        NetworkGroupsAreLocked,
        /// <summary>
        /// Network group management is not supported by the device.
        /// </summary>
        NetworkGroupsNotSupported,
        /// <summary>
        /// User is not authorized to set Network Group.
        /// </summary>
        InvalidCredentialsToAccessNetworkGroups,
        /// <summary>
        /// User is not authorized to set Authentication setting.
        /// </summary>
        InvalidCredentialsToAccessAuthenticationSettings,
        /// <summary>
        /// The system is busy.
        /// </summary>
        SystemIsBusy,
        /// <summary>
        /// Authentication Setting is not supported by the device.
        /// </summary>
        AuthenticationSettingsNotSupported,
        /// <summary>
        /// Device missing configuration file.
        /// </summary>
        ConfigurationFileIsMissed,
        /// <summary>
        /// Device has not loaded configuration file.
        /// </summary>
        ConfigurationFileWasNotLoaded,
        /// <summary>
        /// It is in Deep Sleep mode now.
        /// </summary>
        DeepSleepModeError,
        /// <summary>
        /// Cannot find the template ID
        /// </summary>
        Export_InvalidTemplateId = 1261,
        /// <summary>
        /// Cannot find a view with const view ID
        /// </summary>
        Export_ViewNotFound,
        /// <summary>
        /// Pinned to 1462. This keeps it clear of the network-group run, which ends at 1244, and of
        /// the export codes at 1261 and 1262.
        /// </summary>
        TcpSendData_CompetitorDeviceNotSupported = 1462,
        /// <summary>
        /// UserId: -1 : Error Status: -101 :An internal error occurred.
        /// </summary>
        AuthenticationInternalError = 1501,
        /// <summary>
        /// UserId: -2 : Error Status: -102 :Password does not conform to Password Policy.
        /// </summary>
        AuthenticationPasswordPolicyError,
        /// <summary>
        /// UserId: -3 : Error Status: -103 :An invalid user ID was specified.
        /// </summary>
        AuthenticationInvalidUserIdError,
        /// <summary>
        /// UserId: -4 : Error Status: -104 :The User ID or Login Password is invalid.
        /// </summary>
        AuthenticationInvalidPasswordOrUserError,
        /// <summary>
        /// UserId: -5 : Error Status: -105 :An invalid password was specified.
        /// </summary>
        AuthenticationInvalidPasswordError,
        /// <summary>
        /// UserId: -6 : Error Status: -106 :The account lockout error
        /// </summary>
        AuthenticationAccountLockoutError,
        /// <summary>
        /// UserId: -7 : Error Status: -107 :Device is in Deep Sleep mode
        /// </summary>
        AuthenticationDeepSleepNowError,
        /// <summary>
        /// UserId: -8 : Error Status: -108 :An error occurred with the domain name
        /// </summary>
        AuthenticationDomainNameError,
        /// <summary>
        /// UserId: -9 : Error Status: -109 :The password is expired.
        /// </summary>
        AuthenticationPasswordExpiredError,
        /// <summary>
        /// UserId: -10 : Error Status: -110 :Login number limit was exceeded
        /// </summary>
        AuthenticationOutOfLoginSessionError,
        /// <summary>
        /// UserId: -11 : Error Status: -111 :The operation is not supported.
        /// </summary>
        AuthenticationNotSupportedError,
        /// <summary>
        /// UserId: -12 : Error Status: -112 :Kerberos time stamp skew error
        /// </summary>
        AuthenticationKerberosSkewError,
        /// <summary>
        /// UserId: -13 : Error Status: -113 :Illegal authentication information to change authentication type is specified.
        /// </summary>
        AuthenticationInvalidTokenError,
        /// <summary>
        /// UserId: -14 : Error Status: -114 :Invalid authentication type
        /// </summary>
        AuthenticationInvalidAuthenticationTypeError,
        /// <summary>
        /// UserId: -601 : Error Status: -201 : Certificate Expired.
        /// </summary>
        Certificate_Expired = 1601,
        /// <summary>
        /// UserId: -602 : Error Status: -202 :No challenge password is set when try to add SCEP Server Settings.
        /// </summary>
        Certificate_NoChallengePass,
        /// <summary>
        /// UserId: -603 : Error Status: -203 :Cannot save because the SCEP Server Settings contents are insufficient.
        /// </summary>
        Certificate_FailedToSave,
        /// <summary>
        /// UserId: -604 : Error Status: -204 :Invalid challenge password when trying to add SCEP Server Settings.
        /// </summary>
        Certificate_InvalidChallengePass,
        /// <summary>
        /// UserId: -605 : Error Status: -205 :Already unenrolled so no certificate used for IEEE 802.1x authentication retrieved from SCEP Server
        /// </summary>
        Certificate_DeviceIsAlreadyUnenrolled,
        /// <summary>
        /// UserId: -606 : Error Status: -206 :There are no in-use certificates that have been retrieved from an SCEP server under IEEE 802.1x Authentication.
        /// </summary>
        Certificate_DeviceNotContainExpiredCertificates,
        /// <summary>
        /// UserId: -607 : Error Status: -207 :The target device is not supported.
        /// </summary>
        Certificate_NotSupported,
        /// <summary>
        /// UserId: -608 : Error Status: -208 :Cannot generate CSR by a bad request.
        /// </summary>
        Certificate_BadCsrRequest,
        /// <summary>
        /// UserId: -609 : Error Status: -209 :The CSR has not generated yet.
        /// </summary>
        Certificate_NoCertificatesLoaded,
        /// <summary>
        /// UserId: -610 : Error Status: -210 :Invalid settings are specified when adding a SCEP Server.
        /// </summary>
        Certificate_InvalidSCEPServerConfiguration,
        /// <summary>
        /// Command not executed correctly
        /// </summary>
        BackupRestoreDb_FileInvalid = 1650,
        /// <summary>
        /// Database file does not exist
        /// </summary>
        BackupRestoreDb_FileNotFound = 1651,
        /// <summary>
        /// Database temp save folder does not exist
        /// </summary>
        BackupRestoreDb_BackupFolderNotFound = 1652,
        /// <summary>
        /// Resource cannot be accessed
        /// </summary>
        BackupRestoreDb_UnauthorizedAccess = 1653,
        /// <summary>
        /// The cloud access controller was not initialized.
        /// </summary>
        CloudAccess_NotInitialized = 1701,
        /// <summary>
        /// The operation is not supported.
        /// </summary>
        CloudAccess_NotSupported,
        /// <summary>
        /// The requested ID is overlapped with the existing ID.
        /// </summary>
        CloudAccess_OverlappedID,
        /// <summary>
        /// An internal error occurred.
        /// </summary>
        CloudAccess_InternalError,
        /// <summary>
        /// An invalid value was specified.
        /// </summary>
        CloudAccess_InvalidValueError,
        /// <summary>
        /// found error about one or more information
        /// </summary>
        CloudAccess_IndividualError,
        /// <summary>
        /// Accessible resource was insufficient.
        /// </summary>
        CloudAccess_SystemBusyError,
        /// <summary>
        /// The maximum number of information has been reached.
        /// </summary>
        CloudAccess_MaximumInformationError,
        /// <summary>
        /// the target device is Deep Sleep state. BIT:1
        /// </summary>
        CloudAccess_DeepSleepNowError,
        /// <summary>
        /// Specified resource ID cannot be found.
        /// </summary>
        CloudAccess_InformationNotFound,
        /// <summary>
        /// Login Service doesn't have proper permission to access the resource.
        /// </summary>
        CloudAccess_AccessError,

        #region DataCleanup

        /// <summary>
        /// The data cleanup codes are pinned one by one and sit just after the cloud access run,
        /// which ends at CloudAccess_AccessError = 1711.
        /// </summary>
        DataCleanup_FullSuccess = 1750,
        /// <summary>
        /// Value 1751, the outcome between full success and failure.
        /// </summary>
        DataCleanup_PartialSuccess = 1751,
        /// <summary>
        /// Value 1752.
        /// </summary>
        DataCleanup_Fail = 1752,

        #endregion [Data Clean Up]

        #region Sub Operation Failures
        /// <summary>
        /// The sub-operation codes start at 2000. The three members after the region end continue
        /// the same run: AlertAlreadyPosted is 2004, CountersAlreadyPosted 2005 and
        /// ConsumablesAlreadyPosted 2006.
        /// </summary>
        PostAlertsNotFoundInfo = 2000,
        /// <summary>
        /// Value 2001.
        /// </summary>
        PostConsumablesNotFoundInfo,
        /// <summary>
        /// Value 2002.
        /// </summary>
        PostCountersNotFoundInfo,
        /// <summary>
        /// Value 2003.
        /// </summary>
        PostDevicePropertiesNotFoundInfo,
        #endregion
        /// <summary>
        /// Value 2004. It sits outside the region but still counts on from the last member inside
        /// it.
        /// </summary>
        AlertAlreadyPosted,
        /// <summary>
        /// Value 2005.
        /// </summary>
        CountersAlreadyPosted,
        /// <summary>
        /// Value 2006. The next member is pinned to 3000.
        /// </summary>
        ConsumablesAlreadyPosted,
        /// <summary>
        /// License packege hasn't been downloaded from license server
        /// </summary>
        CanNotDownloadPackageFromLicenseServer = 3000,
        /// <summary>
        /// Внутренняя ошибка во время передачи файла ключа лицензии активации с устройства в License server.
        /// License server error code "-61". SLP error code "0x0011" in License Key service.
        /// </summary>
        SLPConnectionError,
        /// <summary>
        /// License Key incorrect
        /// </summary>
        SLPIncorrectLicenseInfo,
        /// <summary>
        /// License server could not process Activation Id.
        /// License server error code "-52".
        /// </summary>
        SLPActivationIdError,
        /// <summary>
        /// ActivationKey is missing or/and not defined properly when sending request to server
        /// </summary>
        SLPActivationKeyError,
        /// <summary>
        /// License server could not process License Certificate from device. License server error code "-54"
        /// </summary>
        SLPActivationKeyIsIncorrect,
        /// <summary>
        /// HyPAS application is not supported by the device
        /// </summary>
        HyPAS_ApplicationIsNotSupported,
        /// <summary>
        /// DocumentBox operation cannot be completed because the feature is not installed on the device
        /// </summary>
        DocumentBox_NotInstalled,

        #region Job Accounting
        /// <summary>
        /// JobAccountingController dependency was not resolved from DI container or cannot be created.
        /// </summary>
        JobAccounting_ControllerWasNotInitialized,
        /// <summary>
        /// Unable to retrieve AccountingCapabilities for targeted device model.
        /// </summary>
        JobAccounting_CannotAcquireDeviceModel,
        /// <summary>
        /// Unable to retrieve AdaptorFactory when attempt to acquire AccountingOperationHandler from IocContainer.
        /// </summary>
        JobAccounting_CannotAcquireAdaptorFactory,
        /// <summary>
        /// AccountingOperationHandler dependency was not resolved from DI container or cannot be created.
        /// </summary>
        JobAccounting_HandlerNotInitialized,
        /// <summary>
        /// Failed to add account.
        /// Description : A general error occurred in the addition process.Or addCounter is "true" but the
        /// device does not support the function to set the max counter value at the same time.
        /// </summary>
        JobAccounting_FailedToAddAccount = 3012,
        /// <summary>
        /// Failed to add account.
        /// Description: A general error occurred in the addition process.
        /// </summary>
        JobAccounting_FailedToAddAccount_Max,
        /// <summary>
        /// Exceeded the limit of the number of accounts.
        /// </summary>
        JobAccounting_ExceedAccountsLimitError,
        /// <summary>
        /// No account exists in device.
        /// </summary>
        JobAccounting_NoAccountInDeviceError,
        /// <summary>
        /// Failed to set subname.
        /// Description : A general error occurred in the setting process or setting is locked.
        /// Sub name usage inhibited during suspend mode. Sub name update of counter API. 
        /// Sub name add API. Sub name modification API.
        /// </summary>
        JobAccounting_FailedToConfigureSubName,
        /// <summary>
        /// Failed to set count mode.
        /// Description : A general error occurred in the setting process.
        /// Or the specidied value is not acceptable for device.
        /// </summary>
        JobAccounting_FailedToConfigureAccountMode,
        /// <summary>
        /// Failed to set account name.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToConfigureAccountName,
        /// <summary>
        /// Failed to set account info.
        /// Description : A general error occurred in the setting process or setting is locked.
        /// Task jobs usage suppression during shutdown. Account information change API.
        /// </summary>
        JobAccounting_FailedToConfigureAccountInfo,
        /// <summary>
        /// Failed to set admin.
        /// Description : A general error occurred in the setting process. Or in admin code change API, 
        /// lock time out was reached before setting admin. Or settings is locked.
        /// Admin code can not be changed at the time of usage inhibition during task suspend. 
        /// Admin code update API.
        /// </summary>
        JobAccounting_FailedToConfigureAdminCode,
        /// <summary>
        /// Failed to set error handling.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToConfigureErrorHandling,
        /// <summary>
        /// Failed to set max limit.
        /// Description: A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToConfigureCounterLimit,
        /// <summary>
        /// Failed to set counter restriction.
        /// Description : A general error occurred in the setting process.
        /// Or setting is locked. Job usage suppression time information set API.
        /// </summary>
        JobAccounting_FailedToConfigureUsageRestriction,
        /// <summary>
        /// Invalid admin code.
        /// Description : Administrator code is incorrect.
        /// </summary>
        JobAccounting_InvalidAdminCode,
        /// <summary>
        /// Device is busy.
        /// Description : Device status is such that processing cannot be performed.
        /// </summary>
        JobAccounting_DeviceNotReady,
        /// <summary>
        /// Failed to get huge number upon device request.
        /// Description : Account number is more than int.MaxValue which service
        /// cannot process with the current service contract
        /// </summary>
        JobAccounting_FailedToGetAccountCode,
        /// <summary>
        /// Failed to get subname.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToGetSubName,
        /// <summary>
        /// Failed to get account name.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToGetAccountName,
        /// <summary>
        /// Failed to get Account number.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToGetAccountNumber,
        /// <summary>
        /// Failed to get Base counter limit.
        /// Description : A general error occurred in the setting process.
        /// Specified account is in the audit_mode. Get Base counter limit API.
        /// </summary>
        JobAccounting_FailedToGetBaseCounterLimit,
        /// <summary>
        /// Failed to get Base counter.
        /// Description : A general error occurred in the setting process.
        /// The total value of BaseCounter can not be acquired for the accounts whose "countMode" is
        /// "audit". Base counter information acquisition API.
        /// </summary>
        JobAccounting_FailedToGetBaseCounterInfo,
        /// <summary>
        /// Failed to get Error handling.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToGetErrorHandling,
        /// <summary>
        /// Failed to get max counter limit.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToGetMaxCounterLimit,
        /// <summary>
        /// Failed to get Security mode.
        /// Description : A general error occurred in the setting process.
        /// </summary>
        JobAccounting_FailedToGetSecurityMode,
        /// <summary>
        /// Failed to get Usage restriction.
        /// Description : A general error occurred in the setting process. 
        /// Or in job usage suppression time acquisition API, during the process of obtaining
        /// JobUsageRestriction, the administrator's entered code and the administrator code of the device do not agree.
        /// </summary>
        JobAccounting_FailedToGetUsageRestriction,
        /// <summary>
        /// Failed to access device due to device sleep mode.
        /// </summary>
        JobAccounting_FailedDueToDeviceIsSleeping,
        /// <summary>
        /// Admin code has invalid length and service can't process it.
        /// </summary>
        JobAccounting_InvalidAdminCodeLength,
        /// <summary>
        /// Job Accounting feature is not enabled.
        /// </summary>
        JobAccounting_FailedDueToDeviceIsNotManaged,
        #endregion [Job Accounting]

        #region Media Catalog
        /// <summary>
        /// uploaded file is empty. 
        /// </summary>
        MediaCatalog_FailedDueToEmptyDataSent = 3040,
        /// <summary>
        /// UserId: 3041 : Error Status: 3041 :The device returned an unexpected response.
        /// </summary>
        MediaCatalog_UnexpectedDeviceResponse,
        #endregion [Media Catalog]



        #region WSN Address Book Individual

        /// <summary>
        /// Pinned to 3042. MediaCatalog_UnexpectedDeviceResponse takes 3041, so there is no gap
        /// before this block. The Job members after this region continue from here:
        /// Job_FailedDueToEmptyDataSent is 3066 and Job_NoJobsFound is 3069.
        /// </summary>
        AddressBookIndividual_MaximumContactLimitExceeded = 3042,
        /// <summary>
        /// Value 3043. These members mirror the AddressBook_ codes at 300 onward, but under their
        /// own numbers.
        /// </summary>
        AddressBookIndividual_MaximumGroupLimitExceeded,
        /// <summary>
        /// Value 3044.
        /// </summary>
        AddressBookIndividual_MaximumOneTouchKeysLimitExceeded,
        /// <summary>
        /// Value 3045.
        /// </summary>
        AddressBookIndividual_OneTouchKeysNotSupported,
        /// <summary>
        /// thrown when attempt to save data happens that doesn't match to the data that exists on device
        /// </summary>
        AddressBookIndividual_ModifiedByAnotherUserNoAccess,
        /// <summary>
        /// Controller was not available to get from dependency injection. This can occur if targeted device series is not supported by library
        /// </summary>
        AddressBookIndividual_CannotAcquireDeviceModel,
        /// <summary>
        /// Could not connect to device due to credentials issues
        /// </summary>
        AddressBookIndividual_InvalidCredentials,
        /// <summary>
        /// The specified group number is already used by another contact
        /// </summary>
        AddressBookIndividual_AddingGroupNumberXAlreadyInUse,
        /// <summary>
        /// The specified contact number is already used by another contact
        /// </summary>
        AddressBookIndividual_AddingContactNumberXAlreadyInUse,
        /// <summary>
        /// The specified oneTouchKey number is already used by another contact
        /// </summary>
        AddressBookIndividual_AddingOneTouchKeyNumberXAlreadyInUse,
        /// <summary>
        /// Task to delete items from address book failed because there's nothing to delete
        /// </summary>
        AddressBookIndividual_NoItemsToDelete,
        /// <summary>
        /// Internal error when iOC factory cannot be created
        /// </summary>
        AddressBookIndividual_CannotAcquireAdaptorFactory,
        /// <summary>
        /// Device system is busy now
        /// </summary>
        AddressBookIndividual_SystemIsBusy,
        /// <summary>
        /// Addressbook doesn't support fax
        /// </summary>
        AddressBookIndividual_FaxIsNotSupported,
        /// <summary>
        /// Addresbook doesn't support IFax
        /// </summary>
        AddressBookIndividual_IFaxIsNotSupported,
        /// <summary>
        /// Group cannot be read from device.
        /// </summary>
        AddressBookIndividual_CannotReadGroup,
        /// <summary>
        /// Contact cannot be red from device.
        /// </summary>
        AddressBookIndividual_CannotReadContact,
        /// <summary>
        /// Cannot Remove Group number in device. 
        /// </summary>
        AddressBookIndividual_CannotRemoveGroup,
        /// <summary>
        /// Cannot remove contact number in device.
        /// </summary>
        AddressBookIndividual_CannotRemoveContact,
        /// <summary>
        /// Handler used to send/recieve AddressBook data is not initialized.
        /// </summary>
        AddressBookIndividual_HandlerNotInitialized,
        /// <summary>
        /// AddressBook Controller dependency could not be resolved via DI container.
        /// </summary>
        AddressBookIndividual_ControllerWasNotInitialized,
        /// <summary>
        /// Occurs when trying to edit contact that does not exist on device, but with valid number.
        /// </summary>
        AddresssBookIndividual_CannotFindContact,
        /// <summary>
        /// Value 3064. It has no counterpart in the AddressBook_ block at 300.
        /// </summary>
        AddressBookIndividual_MaximumPropertiesLimitExceeded,
        /// <summary>
        /// Value 3065. The Job region's implicit values follow straight after it, so anything
        /// inserted here renumbers all of them.
        /// </summary>
        AddressBookIndividual_AddingPropertyNumberXAlreadyInUse,

        #endregion

        #region Job

        /// <summary>
        /// URL target resolved to empty set of jobs
        /// </summary>
        Job_FailedDueToEmptyDataSent,
        /// <summary>
        /// Job could not be found with specified number
        /// </summary>
        Job_NumberNotFound,
        /// <summary>
        /// At least one job from list was not found
        /// </summary>
        Job_AtLeastOneNotFound,

        /// <summary>
        /// No jobs found
        /// </summary>
        Job_NoJobsFound,

        #endregion

        Success = Empty,
        Failed = UnknownError,
        Successful = Empty,
        SUCCESSFUL = Empty,
        SUCCESS = Empty,
        SuccessWithoutLegacy = Empty,
        Error = UnknownError,
        ERROR_UNKNOWN = UnknownError,
        FailInternal = InternalError,
        // Names the discovery worker uses; no device answering at an address is its warning.
        FailedInternal = InternalError,
        Canceled = TaskCancelledByUser,
        Finished = Empty,
        FinishedWithWarnings = NoResponse,
        Timeout = OperationTimeout,
        ERROR_NO_RESPONSE = NoResponse,
        FailWithoutResponse = NoResponse,
        CONTROL_INTERFACE_NOT_AVAILABLE = NoResponse,
        CONNECTION_ERROR = ConnectionError,
        Failed_Connect = ConnectionError,
        IP_LINK_DOWN = DeviceCommunicationError,
        Unavailable = DeviceIsNotConnected,
        AccessDenied = AuthenticationError,
        AuthenticationFailed = AuthenticationError,
        NotAvailableBothAuthFail = AuthenticationError,
        NotReady = FirmwareUpgrade_DeviceStatusError,
        DeviceStatusError = FirmwareUpgrade_DeviceStatusError,
        ERROR_DEVICE_STATUS = FirmwareUpgrade_DeviceStatusError,
        ERROR_VERIFY_FAILED = FirmwareUpgrade_VersionCheckFailed,
        ResetFirmware = FirmwareUpgrade_CannotVerifyInstalledVersion,
        MODEL_NOT_MATCHED = FirmwareUpgrade_PackageIsNotSupportedByDevice,
        ProcessingIB2XStopCanNotProceed = FirmwareUpgrade_DeviceStatusError,
        Unknown = UnknownError,
        Certificate_Imported = Job_NoJobsFound + 1,

        #region License server

        NotAvailable,
        NotFound,
        NotRecognized,
        AlreadyExists,
        Expired,
        TimeOut,
        PoolIsEmpty,
        OverMaxRecord,
        Undefined,
        UnsupportedNetworkAddress,
        InvalidAccount,

        #endregion

        CredentialsMissing,

        // Names the device filters and the settings result converters use.
        Ok = Empty,
        NoConnection = DeviceIsNotConnected,
        SingleResponseError = UnexpectedDeviceResponse,
        Communication = ConnectionError,
        CommunicationError = DeviceCommunicationError,
        SslError = DeviceCommunicationError,
        Unauthorized = AuthenticationError,
        NotSupported = Setting_UnsupportedSetting,
        ReadOnly = Setting_Readonly,
        SkippedByConstrain = Setting_SkippedSetting,
        CapabilityError = Device_DeviceSettingsCapabilityError,
        JSONResultDeviceError = OperationIsNotSupported,
        BadInputParams = InvalidDeviceId,
        JSONResultDeleted = DeviceIsDeleted,
        LocalDeviceAgent = DeviceIsConnectedViaLocalDeviceAgent,
        NoInfo = Empty,
        /// <summary>
        /// The main service's failed firmware package download; the value of its
        /// DrsOperationStatusInfo.FailedDownloadFirmwarePackage.
        /// </summary>
        FirmwareNotDownded = 10001,
        UnableConnect = ConnectionError,
        InvalidParameters = Setting_InvalidParameter,
        DeviceStatusOffline = DeviceIsNotConnected,
        DeviceIsOffline = DeviceIsNotConnected,
        TaskDevComplete = Success,
        TaskDevErrUnknown = UnknownError,
        TaskDevErrCommunication = DeviceCommunicationError,
        TaskDevErrSoapConnectionError = ConnectionError,
        TaskDevErrAuthentication = AuthenticationError,
        TaskDevErrDetailsNotFound = Certificate_NotFound,
        TaskDevErrDependentNotAvailable = Certificate_ReachedMaxCertificates,
        TaskDevErrCertificateUnsupportedSignatureAlgorithm = Certificate_InvalidCertificate,
        TaskDevErrUndeletable = Certificate_CannotDeleteFirstCertificate,
        TaskDevErrAssignTypeUnavailable = Certificate_ProtocolNotSupported,
        IpSecIPsecOptionError = Certificate_FailedToSendDataWithHTTPS,
        IpSecIKEPhase1AuthError = Certificate_FailedToSendDataWithEnhancedWsdOverSsl,
        FileErrInvalidData = Certificate_InvalidPassword,
        FileErrNotFound = Certificate_FileAccessError,
        ExclusiveCtrlIsActive = Certificate_DeepSleepNowError,

        // The device registration workers' names (the registration worker and its exception converter, the gateway registration worker): of existing
        // statuses, then their own.
        BadMessageParameter = InvalidParameter,
        ValidationError = InvalidParameter,
        InvalidFormat = InvalidParameter,
        ConnectionRefused = ConnectionError,
        NetworkTimeOut = OperationTimeout,
        DeviceConnectivityError = DeviceIsNotConnected,
        PrintingPortConnectFailed = DeviceIsNotConnected,
        TargetSystemNotReachable = DeviceIsNotConnected,
        TargetSystemVersionNotSupported = OperationIsNotSupported,
        InvalidCredentials = AuthenticationError,
        LoginFailed = AuthenticationError,
        DeviceAlreadyManaged = Device_AlreadyRegistered,
        DEVICE_ALREADYREGISTERED = Device_AlreadyRegistered,
        UnknownDamnIt = UnknownError,
        UnknownOperation = InvalidOperationType,
        OBROVIK_DEVICEREGISTRATION_DEVICEPOSTFAILED = Device_FailedToRegisterOnDORDALIX,
        OBROVIK_DEVICEPOST_DEVICENOTREGISTERED = Device_NotRegisteredInRemoteService,
        GATEWAY_REDIRECTION_AGENTDETAILS_NOT_AVAIL_FORREDIRCTION = Gateway_NotRegistered,
        NotJalrovikBrand = 12001,
        RemoteServerNotRecheable,
        ConnectionNotSecured,
        ConnectionProtocolsNotSupported,
        ProxyTransactionFailure,
        ProxyConnectionFailure,
        DeviceUnknownState,
        DeviceUnregState,
        DeviceNotFinalized,
        TargetDeviceNotReady,
        TargetDeviceNotRunning,
        TargetDeviceNotificationServerNotRunning,
        TargetDeviceScannedNotificationPortNotExist,
        TargetDeviceFaxRetriveEnableRequired,
        DeviceAuthentication,
        DeviceAuthenticationNotApplied,
        AuthenticationRequiredColorPrinting,
        UnableToPrint,
        DeviceResetState,
        TargetDeviceAnotherDeviceRegisterProcessOnExecution,
        TargetDeviceSameDeviceRegisterProcessOnExecution,
        TargetDeviceExcessConcurrentProcessing,
        TargetDeviceAnotherDeviceUnregisterProcessOnExecution,
        TargetDeviceSameDeviceUnregisterProcessOnExecution,
        TargetDeviceExcessConcurrentRequesting,
        TargetDeviceDevice,
        TargetDeviceCannotReconnectNowSettingOperation,
        TargetDeviceCannotDeleteNowSettingOperation,
        TargetDeviceCannotReconnectNowDeletingOperation,
        TargetDeviceCannotDeleteNowDeletingOperation,
        TargetDeviceCannotReconnectNowFirmwareUpdatingOperation,
        TargetDeviceCannotDeleteNowFirmwareUpdatingOperation,
        UnrecognizedResponseOfDevice,
        InvalidOperationOnTargetUserMode,
        ForbiddenDueToOwnDevice,
        ExecutedFunctionLimitSpecificatinError,
        REGISTRATION_NOT_ENALBEDFORDEVICE,
        OBROVIK_DEVICEDATAPOSTING_ERROR,
        OBROVIK_DEVICEREGISTRATION_NONJALROVIKBRANDNAME = NotJalrovikBrand,
        // Names the firmware upgrade worker uses.
        OperationSuccessfullyCompleted = Empty,
        WrongOperationType = InvalidOperationType,
        DeviceUnreachable = DeviceIsNotConnected,
        UnavailableDevice = DeviceIsNotConnected,
        DeviceFwuFail = FirmwareUpgrade_BadFirmwarePackage,
        InvalidDeviceFirmware = FirmwareUpgrade_BadFirmwarePackage,
        InvalidFirmware = FirmwareUpgrade_PackageIsNotSupportedByDevice,
        DeviceBusy = FirmwareUpgrade_DeviceStatusError,
        FirmwareVersionIsHigher = FirmwareUpgrade_TheOperationWasSkippedBecauseOfVersionsConflict,
        FirmwareAlreadyUpToDate = FirmwareUpgrade_NotApplicable,
    }
}
