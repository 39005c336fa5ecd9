/*
 * Builds a controller that reads and writes a device's authentication settings over SNMP, and
 * hands off to the WSDL controller when the configured model names another protocol. The
 * constructor looks up the model's SecurityModel and trims its LDAP and naming options for devices
 * that fail the version check. It then verifies the credentials by unlocking the device's user
 * table and locking it again. Both the read and the write follow one order: wake the device,
 * unlock the user table, confirm it is unlocked, delegate to the PAC operator, and relock in a
 * finally block. The security operator is shared with the PAC operator, and both get their SNMP
 * target from the same parameter table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.NetworkGroupsController.Abstract;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;
using OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling;
using OBROVIK.AccessDevice.NetworkGroupsController.Models;
using OBROVIK.AccessDevice.NetworkGroupsController.Operators;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using OBROVIK.Utility.Ioc;
using ModelHandler = OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling.ModelHandler;

namespace OBROVIK.AccessDevice.NetworkGroupsController {
    public sealed class SnmpAuthenticationSettingsController : IAuthenticationSettingsController {
        private readonly ILogger<SnmpAuthenticationSettingsController> _logger = IoC.Instance().Get<ILogger<SnmpAuthenticationSettingsController>>();
        /// <summary>
        /// Holds either the configured model or, for devices that fail the version check, the
        /// trimmed copy; GetModel returns this instance.
        /// </summary>
        internal SecurityModel model;

        private readonly PACOperator _pAcOperator;
        /// <summary>
        /// Created first because the credential check in the constructor needs it; the PAC operator
        /// is built on top of it afterwards.
        /// </summary>
        private readonly SecurityOperator _securityOperator;
        private readonly global::OBROVIK.AccessDevice.DeviceController.Operators.WakeupOperator _wakeupOperator;

        public SnmpAuthenticationSettingsController(Hashtable parameters, string realModelName, string[] credentials, bool isBravaliaVersion11, AdaptorParams adaptorParams) {
            _logger.LogDebug($"SNMPAuthSettingsController(parameters, {realModelName}, credentials, {isBravaliaVersion11}, adaptorParams) started");
            model = ModelHandler.GetModelHandler().GetSecurityModelGroupHandler().GetSecurityModel(realModelName);
            if (model == null) {
                _logger.LogError($"SNMPAuthSettingsController(): Cannot find {realModelName} model in configuration file.", realModelName, realModelName);
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, $"Device {realModelName} does not support Authentication Settings.");
            }

            // When the model requires the version check and the device is not version 11,
            // network-group features are switched off: the LDAP and lookup toggles become false
            // and the attribute names become null. The changes are made on the object Clone
            // returns, not on the one the model handler handed out.
            if (model.CheckBRAVALIAVersion && !isBravaliaVersion11) {
                model = (SecurityModel)model.Clone();
                _logger.LogDebug($"SnmpAuthenticationSettingsController(): Network Groups are not supported");
                model.AllowLdapEncryption = false;
                model.AllowLdapPortNumber = false;
                model.AllowObtainNetworkUserProperty = false;
                model.AllowSearchTimeout = false;
                model.LdapServerName = null;
                model.Name1Name = null;
                model.Name2Name = null;
                model.EmailName = null;
            }

            _securityOperator = new SecurityOperator(credentials, adaptorParams.AdaptorLoginParams.IsLocalAuthentication, null);
            // Points the operator at an SNMP target built from the same parameter table that the
            // PAC operator receives later.
            InitOperator(_securityOperator, parameters);

            _wakeupOperator = new global::OBROVIK.AccessDevice.DeviceController.Operators.WakeupOperator(realModelName, adaptorParams);

            // Only logs whether the table was already unlocked; it never stops construction.
            IsUsersAlreadyUsing();
            // Unlocking and then reading the unlocked state serves as the credential check. If the
            // unlock did not take effect, the constructor throws AuthenticationFailed and no
            // relock call is made.
            _securityOperator.UnLockUsersSecurity();

            if (IsUsersSecurityUnlocked()) {
                // Relocks right away so the table stays locked between calls; each read or write
                // unlocks it again.
                _securityOperator.LockUsersSecurity();
            }
            else {
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed,
                    "Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
            }

            // Built only after the credential check passes, and it receives the shared security
            // operator and this controller.
            _pAcOperator = new PACOperator(_securityOperator, null, this, _logger);
            InitOperator(_pAcOperator, parameters);
            _logger.LogDebug($"SnmpAuthenticationSettingsController() finished");
        }

        public static IAuthenticationSettingsController GetController(SnmpParams snmpParams, string modelName, string realModelName,
            string[] credentials, bool isBravaLiaVersion11, AdaptorParams adaptorParamss) {
            if (snmpParams == null) {
                throw new ArgumentNullException(nameof(snmpParams));
            }

            if (string.IsNullOrEmpty(realModelName)) {
                throw new PACControllerException(NetworkGroupErrorCode.InvalidParameter, $"Invalid parameter for {snmpParams.Address}.");
            }

            // Exactly two entries are required. Null, or any other length such as three, is
            // rejected before any model lookup or device access.
            if (credentials == null || credentials.Length != 2) {
                throw new PACControllerException(NetworkGroupErrorCode.InvalidCredentialsToAccessAuthenticationSettings);
            }

            // The SNMP parameters become the Hashtable that InitOperator passes to the adaptor
            // factory for each operator.
            var parameters = snmpParams.ToHashtable();
            IAuthenticationSettingsController controller;
            // A model absent from configuration goes to this class, whose constructor reports
            // authentication settings as not supported before any device traffic.
            if ((ModelHandler.GetModelHandler().GetSecurityModelGroupHandler().GetSecurityModel(realModelName)?.ProtocolType ?? PACControllerType.SNMP) == PACControllerType.SNMP) {
                controller = new SnmpAuthenticationSettingsController(parameters, realModelName, credentials, isBravaLiaVersion11, adaptorParamss);
            }
            else {
                // Non-SNMP models are given modelName as well as realModelName, and the Bravalia
                // flag is not passed on.
                controller = new WsdlAuthenticationSettingsController(parameters, modelName, realModelName, credentials, adaptorParamss);
            }
            return controller;
        }

        /// <summary>
        /// Resolves an SNMP adaptor target from the factory singleton and assigns it to the
        /// operator. A missing factory is reported as InternalError rather than as a null
        /// dereference.
        /// </summary>
        internal static void InitOperator(BaseOperator oper, Hashtable parameters) {
            var factory = AdaptorFactory.Instance;
            if (factory == null) {
                throw new PACControllerException(NetworkGroupErrorCode.InternalError);
            }

            var target = factory.GetTarget(AdaptorFactory.ADAPTOR_TYPES.SNMP.ToString(), parameters);
            oper.Target = target;
        }

        /// <summary>
        /// Returns false instead of throwing when no model handler exists; GetSecurityModel below
        /// has no such check.
        /// </summary>
        public static bool CheckSupportedModel(string modelName) {
            var modelHandler = ModelHandler.GetModelHandler();
            if (modelHandler == null) {
                return false;
            }

            return modelHandler.GetSecurityModelGroupHandler().CheckModel(modelName);
        }

        public static SecurityModel GetSecurityModel(string modelName) {
            return ModelHandler.GetModelHandler().GetSecurityModelGroupHandler().GetSecurityModel(modelName);
        }

        /// <summary>
        /// Only logs and returns nothing. The logged wording treats an already unlocked table as
        /// one in use by another user.
        /// </summary>
        private void IsUsersAlreadyUsing() {
            _logger.LogDebug($"IsUsersAlreadyUsing(): SCheck is user's table already using by other user");
            if (IsUsersSecurityUnlocked()) {
                _logger.LogDebug($"IsUsersAlreadyUsing(): SUser's table already used by other user");
            }
            else {
                _logger.LogDebug($"IsUsersAlreadyUsing(): SUser's table is currently unused");
            }
        }

        private bool IsUsersSecurityUnlocked() {
            _logger.LogDebug($"IsUsersSecurityUnlocked(): SCheck is security unlocked...");
            var result = _securityOperator.IsUsersSecurityUnlocked();
            _logger.LogDebug($"IsUsersSecurityUnlocked(): SIs security unlocked = {result}");
            return result;
        }

        private void UnlockUsersSecurity() {
            _logger.LogDebug($"UnlockUsersSecurity(): Unlock user's table");
            _securityOperator.UnLockUsersSecurity();
        }

        private void LockUsersSecurity() {
            _logger.LogDebug($"LockUsersSecurity(): Lock user's table");
            _securityOperator.LockUsersSecurity();
        }

        /// <summary>
        /// Maps wakeup failures to controller error codes: a device that cannot wake up becomes
        /// SystemIsBusy, a timeout becomes TimeoutError, and any other exception becomes
        /// UnknownError. The general catch sits last so the two specific cases are matched first.
        /// </summary>
        private void EnsureDeviceIsReady() {
            _logger.LogDebug($"EnsureDeviceIsReady() started");
            try {
                _wakeupOperator.Wakeup();
            }
            catch (DeviceControllerCannotWakeUpException e) {
                _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {e}");
                throw new PACControllerException(NetworkGroupErrorCode.SystemIsBusy);
            }
            catch (DeviceControllerTimeoutException e) {
                _logger.LogError($"EnsureDeviceIsReady() has failed. DeviceControllerTimeoutException details: {e}");
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError, "No response from device. Timeout expired.");
            }
            catch (Exception e) {
                _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {e}");
                throw new PACControllerException(NetworkGroupErrorCode.UnknownError);
            }
            _logger.LogDebug($"EnsureDeviceIsReady() finished");
        }

        /// <summary>
        /// Returns the instance set in the constructor, possibly trimmed, rather than doing a fresh
        /// lookup.
        /// </summary>
        public SecurityModel GetModel() {
            _logger.LogDebug($"GetModel() started");
            return model;
        }

        public void Reinitialize() {
            _logger.LogDebug($"Reinitialize() started");
        }

        public SecurityValue GetSettingsValue() {
            _logger.LogDebug($"GetSettingsValue() started");
            // Runs outside the try block. A device that cannot be woken therefore fails with a
            // mapped error code before any unlock, and no relock is attempted.
            EnsureDeviceIsReady();
            IsUsersAlreadyUsing();
            try {
                // The finally block relocks even when the unlock check fails or the read throws,
                // so the table is not left unlocked after an error.
                UnlockUsersSecurity();
                if (IsUsersSecurityUnlocked()) {
                    _logger.LogDebug($"GetSettingsValue(): Try to read advanced security...");
                    var advancedSecurity = _pAcOperator.GetSettingsValue();
                    _logger.LogDebug($"GetSettingsValue(): Advanced security was read successfully");
                    return advancedSecurity;
                }

                _logger.LogError($"GetSettingsValue(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
            }
            finally {
                LockUsersSecurity();
            }
        }


        public List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue settingsValue) {
            _logger.LogDebug($"SetSettingsValue() started");
            EnsureDeviceIsReady();
            IsUsersAlreadyUsing();
            // Stays null only on paths that throw; a completed call returns whatever the PAC
            // operator gave back.
            List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> result = null;
            try {
                // Follows the same unlock, verify, delegate and relock sequence as
                // GetSettingsValue, with the write handed to the PAC operator.
                UnlockUsersSecurity();
                if (IsUsersSecurityUnlocked()) {
                    _logger.LogDebug($"SetSettingsValue(): Try to read advanced security...");
                    result = _pAcOperator.SetSettingsValue(settingsValue);
                    _logger.LogDebug($"SetSettingsValue(): Advanced security was read successfully");
                }
                else {
                    _logger.LogError($"SetSettingsValue(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
                }
            }
            finally {
                LockUsersSecurity();
            }
            _logger.LogDebug($"SetSettingsValue() finished");
            return result;
        }
    }
}
