namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
    /// <summary>
    /// Information about the results of the registration.
    /// </summary>
    public enum DeviceRegistrationError
    {
        /// <summary>
        /// Ok.
        /// </summary>
        None = 0,

        // Общее
        /// <summary>
        /// The device could not be accessed.
        /// </summary>
        ConnectionFailed = 1,

		// WSDL-статусы
		/// <summary>
		/// Невозможно выполнить запрашиваемую операцию.
		/// </summary>
		Wsdl_UnknownError,

		/// <summary>
		/// Устройство уже находится в заданной учетной записи.
		/// </summary>
		Wsdl_AlreadyRegistered,

		/// <summary>
		/// Устройство не находится в учетной записи.
		/// </summary>
		Wsdl_NotRegistered,

		/// <summary>
		/// Устройство не поддерживает операцию регистрации/снятия регистрации.
		/// </summary>
		Wsdl_NotSupported,

        // Authorization
        /// <summary>
        /// Authorization service is disabled (xmpp).
        /// </summary>
        Wsdl_Authorization_Failed,

        /// <summary>
        /// Invalid password.
        /// </summary>
        Wsdl_Authorization_InvalidPassword,

        /// <summary>
        /// Неверно указаны данные для входа.
        /// </summary>
        Wsdl_Authorization_InvalidCredentials,

        /// <summary>
        /// Неверно указан логин.
        /// </summary>
        Wsdl_Authorization_InvalidLogin,

        /// <summary>
        /// Учетная запись заблокирована.
        /// </summary>
        Wsdl_Authorization_UserLocked,

        /// <summary>
        /// Не осуществлен вход в устройство.
        /// </summary>
        Wsdl_Authorization_DeviceInDeepSleep,

        /// <summary>
        /// Неверно указано имя домена.
        /// </summary>
        Wsdl_Authorization_InvalidDomain,

        /// <summary>
        /// Внутренняя (неизвестная) ошибка.
        /// </summary>
        Wsdl_Authorization_InternalError,

        /// <summary>
        /// Неверно указан тип аутентификации.
        /// </summary>
        Wsdl_Authorization_InvalidAuthenticationType,

        /// <summary>
        /// Неверный токен.
        /// </summary>
        Wsdl_Authorization_InvalidToken,

        /// <summary>
        /// Кerberos-сбой из-за рассинхронизации аутентификационной информации между приложением и Kerberos.
        /// </summary>
        Wsdl_Authorization_KerberosSkew,

        /// <summary>
        /// Запрашиваемая операция не поддерживается.
        /// </summary>
        Wsdl_Authorization_NotSupported,

        /// <summary>
        /// Сеанс завершен. (XMPP)
        /// </summary>
        Wsdl_Authorization_LoginOutOfSession,

        /// <summary>
        /// Срок действия пароля истек. Заблокирования пользователя после определенного количества (настраивается в апплете) неудачных попыток входа.
        /// </summary>
        Wsdl_Authorization_PasswordExpired,

        /// <summary>
        /// Пароль не соответствует политике паролей (минимальная длина, сложность, и т.д.)
        /// </summary>
        Wsdl_Authorization_PasswordPolicyFailed,

        // Maintanance
        /// <summary>
        /// Сервис maintenance отключен.
        /// </summary>
        Wsdl_Maintenance_Disabled,

        /// <summary>
        /// Ошибка в возможностях.
        /// </summary>
        Wsdl_Maintenance_CapabilityError,

        /// <summary>
        /// Не осуществлен вход в устройство.
        /// </summary>
        Wsdl_Maintenance_DeviceInDeepSleep,

        /// <summary>
        /// Обработка запроса принудительно остановлена.
        /// </summary>
        Wsdl_Maintenance_HttpAborted,

        /// <summary>
        /// Пользователь не авторизован на данный запрос.
        /// </summary>
        Wsdl_Maintenance_HttpAuthentificationError,

        /// <summary>
        /// Сетевой сбой.
        /// </summary>
        Wsdl_Maintenance_HttpCommunicationError,

        /// <summary>
        /// Внутренний сбой.
        /// </summary>
        Wsdl_Maintenance_HttpInternalError,

        /// <summary>
        /// Ошибки входных параметров.
        /// </summary>
        Wsdl_Maintenance_HttpInvalidParameters,

        /// <summary>
        /// Прочие ошибки.
        /// </summary>
        Wsdl_Maintenance_HttpOtherError,

        /// <summary>
        /// Ошибка отсутствия ресурсов.
        /// </summary>
        Wsdl_Maintenance_HttpOutOfResource,

        /// <summary>
        /// Ошибка обработки запроса.
        /// </summary>
        Wsdl_Maintenance_HttpProcessingError,

        /// <summary>
        /// Ошибка самого запроса
        /// </summary>
        Wsdl_Maintenance_HttpRequestError,

        /// <summary>
        /// Ошибка сброса.
        /// </summary>
        Wsdl_Maintenance_HttpResetError,

        /// <summary>
        /// Ошибка сервера.
        /// </summary>
        Wsdl_Maintenance_HttpServerError,

        /// <summary>
        /// Ошибка авторизации XMPP.
        /// </summary>
        Wsdl_Maintenance_HttpXmppLoginError,

        /// <summary>
        /// Ошибка обработки отдельного запроса.
        /// </summary>
        Wsdl_Maintenance_IndividualError,

        /// <summary>
        /// Неизвестная ошибка обработки регистрации на конкретном сервисе.
        /// </summary>
        Wsdl_Maintenance_InternalError,

        /// <summary>
        /// Неверный тип входных данных.
        /// </summary>
        Wsdl_Maintenance_InvalidDataType,

        /// <summary>
        /// Запрошенный проект не зарегистрирован.
        /// </summary>
        Wsdl_Maintenance_NonRegistrationError,

        /// <summary>
        /// Шаблон, Служба или режим отправки определений не поддерживаются.
        /// </summary>
        Wsdl_Maintenance_NotSupported,

        /// <summary>
        /// Ошибка связи XMPP.
        /// </summary>
        Wsdl_Maintenance_XmppCommunicationError,

        /// <summary>
        /// Ошибка обработки запроса XMPP.
        /// </summary>
        Wsdl_Maintenance_XmppInternalError,

        /// <summary>
        /// Ошибка входных параметров XMPP.
        /// </summary>
        Wsdl_Maintenance_XmppInvalidParametersError,

        /// <summary>
        /// Авторизации с таким именем пользователя не существует.
        /// </summary>
        Wsdl_Maintenance_XmppLoginError,

        /// <summary>
        /// XMPP-cбой.
        /// </summary>
        Wsdl_Maintenance_XmppOtherError,

        /// <summary>
        /// XMPP-cбой (механизм Отсутствия ресурсов).
        /// </summary>
        Wsdl_Maintenance_XmppOutOfResourceError,

        /// <summary>
        /// Сбой в наложение связей (проект уже зарегистрирован через другой сервер).
        /// </summary>
        Wsdl_Maintenance_OverlappedRegistration,

        /// <summary>
        /// Доступ запрещен.
        /// </summary>
        Wsdl_Maintenance_AccessDenied,

        // ProxySettings
        /// <summary>
        /// Сервис не поддерживается устройством.
        /// </summary>
        Wsdl_ProxySettings_NotSupported,

        /// <summary>
        /// Внутренняя ошибка.
        /// </summary>
        Wsdl_ProxySettings_UnknownError,

        /// <summary>
        /// Ошибки во входных данных.
        /// </summary>
        Wsdl_ProxySettings_InvalidCredentials,

        // HTTP-статусы
        /// <summary>
        /// Невозможно выполнить запрашиваемую операцию.
        /// </summary>
        Http_UnknownError,

        /// <summary>
        /// HTTP status -1
        /// </summary>
        Http_InvalidPassword,

        /// <summary>
        /// HTTP status 1
        /// </summary>
        Http_AlreadyRegistered,

        /// <summary>
        /// HTTP status -2.
        /// </summary>
        Http_NotRegistered,

        /// <summary>
        /// Индикатор общего сбоя.
        /// </summary>
        Http_Authorization_Failed,

        /// <summary>
        /// Внутренняя ошибка на сервере.
        /// </summary>
        Http_Authorization_UnknownError,

        /// <summary>
        /// Не удалось установить связь с сервером.
        /// </summary>
        Http_Authorization_ConnectionFailed,

        /// <summary>
        /// Учетная запись не была создана, не имеет должных прав или неверно настроена на сервере.
        /// </summary>
        Http_Authorization_AccessDenied,

        /// <summary>
        /// Функция отключена.
        /// </summary>
        Http_Maintenance_Disabled,

        /// <summary>
        /// Внутренняя ошибка на сервере.
        /// </summary>
        Http_ProxySettings_UnknownError,

        /// <summary>
        /// Внутренняя ошибка на сервере.
        /// </summary>
        Http_Registration_UnknownError,

        /// <summary>
        /// На сервере не поддерживается данный метод.
        /// </summary>
        Http_Registration_NotSupported,

        // The names the exception converter of the registration worker uses: of the errors above,
        // then its own.
        DeviceUnreachable = ConnectionFailed,
        ServerNotReachable = Wsdl_Maintenance_HttpCommunicationError,
        InvalidCredentials = Wsdl_Authorization_InvalidCredentials,
        CannotAddAlreadyManaged = Wsdl_AlreadyRegistered,
        LoginFailure = Wsdl_Authorization_Failed,
        AuthenticationFailure = Http_Authorization_Failed,
        ServiceNotEnabled = Wsdl_Maintenance_Disabled,
        Unknown = Http_Registration_NotSupported + 1,
        dcProtocolNotSupported,
        UnrecognizedResponseFormat,
        ServiceEnabledNotRunning,
        ConnectionNotSecured,
        InvalidServerUrl,
        SslNotEnabled,
        SmbXEncryptionIsRequired,
        NetworkTimeOut,
        ConnectionRefused,
        ProxyTransactionFailure,
        ProxyConnectionFailure,
        CannotReconnectStateError,
        CannotAddUnregState,
        NotFinalized,
        NotificationServerNotRunning,
        NotificationServerStopped,
        ScannedNotificationPortNotExist,
        FaxRetriveEnableRequired,
        FaxRetriveSettingRequired,
        DeviceAuthenticated,
        AuthenticationNotApplied,
        AuthenticationOnColorPrinting,
        PrintRestriction,
        CannotDelResetStateError,
        OtherDeviceRegisterProcessOnExecution,
        ThisDeviceRegisterProcessOnExecution,
        ExcessConcurrentProcessing,
        OtherDeviceUnregisterProcessOnExecution,
        ThisDeviceUnregisterProcessOnExecution,
        ExcessConcurrentRequesting,
        CannotDeleteUnderOperation,
        CannotReconnectNowSettingOperation,
        CannotDeleteNowSettingOperation,
        CannotReconnectNowDeletingOperation,
        CannotDeleteNowDeletingOperation,
        CannotReconnectNowFirmwareUpdatingOperation,
        CannotDeleteNowFirmwareUpdatingOperation,
        UnrecognizedResponseOfDevice,
        InvalidUserModeForDeviceTobeManaged,
        InvalidUserModeForDeviceTobeUnmanaged,
        ForbiddenDueToOwnDevice,
        ForbiddenDueToOtherDevice,
        ExecutedFunctionLimitSpecificatinError,
        ExecutedFunctionLimitNotSupported,
        ExecutedFunctionLimitUnknownError
    }
}
