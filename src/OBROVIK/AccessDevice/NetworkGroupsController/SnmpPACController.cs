/*
 * Manages peripheral-authentication network groups on an SNMP device. A static factory checks the
 * arguments. The constructor then resolves the device's PAC model and builds a security operator,
 * a wake-up operator and a PAC operator, giving the security and PAC operators an SNMP target
 * built from one shared parameter table. Clear, GetGroup, Exists and the add, edit and remove
 * methods all run the same sequence: IsLocked refuses to continue when the security bit already
 * reads unlocked, then UnlockSecurity, then the operator call, then LockSecurity in a finally
 * block so the bit is restored even when the call throws. SetIgnoreLock(true) skips the check,
 * unlock and lock, leaving only the operator call. Count, index, settings and group-authorization
 * calls go straight to the PAC operator, while the security value and security model stay in
 * memory and are handed out through Clone.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;

using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.AccessDevice.NetworkGroupsController.Abstract;
using OBROVIK.AccessDevice.NetworkGroupsController.Operators;
using OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling;
using OBROVIK.AccessDevice.NetworkGroupsController.Models;
using OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;

using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Operators;

using OBROVIK.Utility.Ioc;
using ModelHandler = OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling.ModelHandler;

namespace OBROVIK.AccessDevice.NetworkGroupsController
{
	/// <summary>
	/// Implementation for devices that support PAC(Peripheral Authentication) functionality
	/// </summary>
	public class SnmpPACController : IPACController
	{
		/// <summary>
		/// Static because the static GetPACModel also logs, so it must exist before any instance
		/// does.
		/// </summary>
		private static readonly ILogger<SnmpPACController> logger;
		static SnmpPACController()
		{
			// Resolved once, at type initialization, from the IoC container.
			logger = IoC.Instance().Get<ILogger<SnmpPACController>>();
		}
		private readonly WakeupOperator _wakeupOperator;
		private readonly PACModel _model;
		/// <summary>
		/// Kept after construction so Reinitialize can bind a fresh PAC operator to the same SNMP
		/// target settings.
		/// </summary>
		private readonly Hashtable _parameters;
		/// <summary>
		/// Not readonly because SetSecurityValue replaces the whole object.
		/// </summary>
		private SecurityValue _security = new SecurityValue();
		private readonly SecurityModel _securityModel = new SecurityModel();
		private readonly SecurityOperator _securityOperator;
		/// <summary>
		/// Not readonly because Reinitialize swaps in a new operator.
		/// </summary>
		private PACOperator _pacOperator;
		/// <summary>
		/// Defaults to false, so the lock checks always run during construction; only SetIgnoreLock
		/// changes it afterwards.
		/// </summary>
		private bool _ignoreLock;

		/// <summary>
		/// Controller constructor, basic initializing
		/// </summary>
		public SnmpPACController(Hashtable parameters, string realModelName, string[] credentials, AdaptorParams adaptorParams)
		{
			_parameters = parameters;

			ModelHandler modelHandler = ModelHandler.GetModelHandler();
			_model = modelHandler.GetPACModelGroupHandler().GetPACModel(realModelName);
			// A null model means the model group handler has no PAC entry for this name, and the
			// constructor fails before any SNMP traffic.
			if (_model == null)
			{
				logger.LogError(String.Format("SNMPPACControlle.SNMPPACController() cannot find model, possible this model does not support PAC realModelName = {0}, modelName = {1}", realModelName, realModelName));
				throw new PACControllerException(NetworkGroupErrorCode.NetworkGroupsNotSupported, String.Format("Device {0} does not support Network Groups.", realModelName));
			}

			// The security operator must get its SNMP target before IsLocked, because IsLocked
			// reads the lock bit from the device.
			_securityOperator = new SecurityOperator(credentials, adaptorParams.AdaptorLoginParams.IsLocalAuthentication, this);
			InitOperator(_securityOperator, parameters);

			_wakeupOperator = new WakeupOperator(realModelName, adaptorParams);
			// Throws NetworkGroupsAreLocked if the device already reports security as unlocked,
			// which treats PAC as in use elsewhere.
			IsLocked();
			// Acts as a credential probe: unlock, read the bit back, and relock. If the bit still
			// reads locked after the unlock attempt, the credentials were not accepted and
			// construction fails with AuthenticationFailed.
			UnlockSecurity();
			if (IsSecurityUnlocked())
			{
				LockSecurity();
			}
			else
			{
				throw new PACAuthenticationException(NetworkGroupErrorCode.AuthenticationFailed);
			}
			// The PAC operator is built only after authentication succeeds, so a failed login
			// leaves no operator behind.
			_pacOperator = new PACOperator(_securityOperator, this, null, logger);
			InitOperator(_pacOperator, parameters);

			// These defaults are what GetSecurityValue returns until SetSecurityValue replaces
			// them; none of them is read from the device.
			_security.DomainName = "DomainName";
			_security.PermitUnknownJob = true;
			_security.ServerName = "ServerName";
			_security.ServerType = ServerType.Net_NTLM;

			_securityModel.AllowEnableUserLogin = true;
			_securityModel.AllowLocalAuthentication = true;
			_securityModel.AllowNetworkAuthentication = true;
			_securityModel.AllowPermitUnknownJob = true;
			// Three server-type keys are advertised, and the model offered to callers comes only
			// from these hard-coded values.
			_securityModel.AllowServerTypes = new List<string>(new string[] { "user_auth_type_ntlm", "user_auth_type_kerberos_wc2", "user_auth_type_kerberos_wc3" });
			// Maximum lengths are 254 for the domain name and 62 for the server name, both with
			// the same character-set code.
			_securityModel.DomainName = new FieldDescription();
			_securityModel.DomainName.CharacterSet = "A1";
			_securityModel.DomainName.Length = 254;
			_securityModel.ServerName = new FieldDescription();
			_securityModel.ServerName.CharacterSet = "A1";
			_securityModel.ServerName.Length = 62;
		}

		/// <summary>
		/// Controller factory method.
		/// parameters are checked here.
		/// </summary>
		public static IPACController GetController(SnmpParams snmpParams, string realModelName, string[] credentials, AdaptorParams adaptorParams)
		{
			if (snmpParams == null)
			{
				throw new ArgumentNullException("snmpParams");
			}

			// Rejects null and "" only; a name of spaces passes here and fails later only if no
			// PAC model matches it.
			if (realModelName == null || realModelName.Equals(String.Empty))
			{
				throw new PACControllerException(NetworkGroupErrorCode.InvalidParameter, String.Format("Invalid parameter for {0}.", snmpParams.Address));
			}

			// Exactly two entries are required, so one or three credentials fail here.
			if (credentials == null || credentials.Length != 2)
			{
				throw new PACControllerException(NetworkGroupErrorCode.InvalidCredentialsToAccessNetworkGroups);
			}

			// The SNMP parameters become the Hashtable that every operator target and a later
			// Reinitialize are built from.
			return new SnmpPACController(snmpParams.ToHashtable(), realModelName, credentials, adaptorParams);
		}

		internal static void InitOperator(BaseOperator oper, Hashtable parameters)
		{
			AdaptorFactory factory = AdaptorFactory.Instance; 
			// A missing factory is reported as InternalError rather than a null reference during
			// the target lookup.
			if (factory == null)
			{
				throw new PACControllerException(NetworkGroupErrorCode.InternalError);
			}

			// Every operator sends SNMP, so each is bound to an SNMP target built from the same
			// parameter table.
			string transportName = AdaptorFactory.ADAPTOR_TYPES.SNMP.ToString();
			Target transport = factory.GetTarget(transportName, parameters);
			oper.Target = transport;
		}

		/// <summary>
		/// Check support model
		/// </summary>
		public static bool CheckSupportedModel(string modelName)
		{
			ModelHandler modelHandler = ModelHandler.GetModelHandler();
			// Returns false instead of throwing when the handler is unavailable, so callers can
			// probe support safely before GetController.
			if (modelHandler == null)
			{
				return false;
			}

			return modelHandler.GetPACModelGroupHandler().CheckModel(modelName);
		}

		/// <summary>
		/// retrieve model.
		/// </summary>
		public static PACModel GetPACModel(string modelName)
		{
			logger.LogDebug(String.Format("GetPACModel({0}) started", modelName));
			// Unlike CheckSupportedModel, this does not guard against a null handler; the
			// constructor treats a null model result as unsupported.
			return ModelHandler.GetModelHandler().GetPACModelGroupHandler().GetPACModel(modelName);
		}

		/// <summary>
		/// Lock bit is checked. 
		/// </summary>
		bool IsSecurityUnlocked()
		{
			logger.LogDebug("IsSecurityUnlocked() started");
			// Reads the current lock bit through the security operator on every call, with no
			// cached result.
			bool value = _securityOperator.IsSecurityUnlocked();
			logger.LogDebug(String.Format("IsSecurityUnlocked() returned {0}", value));
			return value;
		}

		/// <summary>
		/// check lock status.
		/// </summary>
		void IsLocked()
		{
			logger.LogDebug(String.Format("IsLocked() started. IgnoreLock: {0}", _ignoreLock));

			// With the lock ignored, no device read happens at all.
			if (!_ignoreLock)
			{
				bool isUnlocked = IsSecurityUnlocked();
				logger.LogDebug(String.Format("IsLocked() PAC is already used = {0}", isUnlocked));
				// An already unlocked bit is taken to mean another session holds PAC, so the
				// operation stops before it unlocks anything itself.
				if (isUnlocked)
				{
					throw new PACControllerException(NetworkGroupErrorCode.NetworkGroupsAreLocked);
				}
			}
			logger.LogDebug("IsLocked() finished");
		}

		/// <summary>
		/// Wakeup operator. Wait while device will be activated.
		/// </summary>
		private void EnsureDeviceIsReady()
		{
			logger.LogDebug("EnsureDeviceIsReady() started");
			// Turns the wake-up failures into PACControllerException codes: cannot wake up becomes
			// DeepSleepMode, a timeout becomes TimeoutError, and anything else becomes
			// UnknownError. The general catch must stay last or it would take over the specific
			// cases.
			try
			{
				_wakeupOperator.Wakeup();
			}
			catch (OBROVIK.AccessDevice.DeviceController.DeviceControllerCannotWakeUpException e)
			{
				logger.LogError(String.Format("EnsureDeviceIsReady() has failed. Exception details: {0}", e));
				throw new PACControllerException(NetworkGroupErrorCode.DeepSleepMode, "Device is in deep sleep mode.Access after a certain period of time.");
			}
			catch (OBROVIK.AccessDevice.DeviceController.DeviceControllerTimeoutException te)
			{
				logger.LogError(String.Format("EnsureDeviceIsReady() has failed. Exception details: {0}", te));
				throw new PACControllerException(NetworkGroupErrorCode.TimeoutError, "No response from device. Timeout expired.");
			}
			catch (Exception oe)
			{
				logger.LogError(String.Format("EnsureDeviceIsReady() has failed. Exception details: {0}", oe));
				throw new PACControllerException(NetworkGroupErrorCode.UnknownError, "Unknown error.");
			}
			logger.LogDebug("EnsureDeviceIsReady() finished");
		}
	   
		/// <summary>
		/// Retrieve PAC model.
		/// </summary>
		public PACModel GetModel()
		{
			return _model;
		}

		/// <summary>
		/// Reinitialize connection.
		/// </summary>
		public void Reinitialize()
		{
			logger.LogDebug("Reinitialize() started");
			// Replaces the PAC operator rather than resetting it, then calls InitialLoad, which
			// the constructor does not do.
			_pacOperator = new PACOperator(_securityOperator, this, null, logger);
			InitOperator(_pacOperator, _parameters);
			_pacOperator.InitialLoad();
			logger.LogDebug("Reinitialize() finished");
		}

		/// <summary>
		/// This method is not necessary now, PAC operation is always active.
		/// </summary>
		public void Submit()
		{
			// Only logs, and the device is never contacted.
			logger.LogDebug("Submit() started");
		}

		/// <summary>
		/// Change lock status to Lock
		/// </summary>
		public void LockSecurity()
		{
			logger.LogDebug(String.Format("LockSecurity() started. IgnoreLock: {0}", _ignoreLock));
			if (!_ignoreLock)
			{
				_securityOperator.LockSecurity();
			}
			logger.LogDebug("LockSecurity() finished");
		}

		/// <summary>
		/// Change lock status to Unlock
		/// </summary>
		public void UnlockSecurity()
		{
			logger.LogDebug(String.Format("UnlockSecurity() started. IgnoreLock: {0}", _ignoreLock));
			if (!_ignoreLock)
			{
				_securityOperator.UnlockSecurity();
			}
			logger.LogDebug("UnlockSecurity() finished");
		}

		/// <summary>
		/// Ignore lock status.
		/// </summary>
		public void SetIgnoreLock(bool pIgnoreLock)
		{
			logger.LogDebug(String.Format("SetIgnoreLock() started. IgnoreLock: {0}", _ignoreLock));
			_ignoreLock = pIgnoreLock;
			logger.LogDebug("SetIgnoreLock() finished");
		}

		/// <summary>
		/// Clear all settings.
		/// </summary>
		public void Clear()
		{
			logger.LogDebug("Clear() started");
			// The lock check runs before the try, so a NetworkGroupsAreLocked failure never
			// reaches the finally block and never relocks a bit this instance did not unlock.
			IsLocked();
			try
			{
				UnlockSecurity();
				_pacOperator.Clear();
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("Clear() finished");
		}

		/// <summary>
		/// Retrieve count of the groups.
		/// </summary>
		public int GetGroupsCount()
		{
			// Called without the lock sequence, so it works even while another session holds PAC.
			int count = _pacOperator.GetGroupsCount();
			logger.LogDebug(String.Format("GetGroupsCount() returned {0}", count));
			return count;
		}

		/// <summary>
		/// Retrieve GroupValue by index.
		/// </summary>
		public GroupValue GetGroupByIndex(int index, bool isTOC)
		{
			logger.LogDebug(String.Format("GetGroupByIndex({0}) started", index));
			// Also bypasses the lock sequence; isTOC is passed through unchanged to the operator.
			return _pacOperator.GetGroupTOCByIndex(index, isTOC);
		}

		/// <summary>
		/// Retrieve GroupValue.
		/// </summary>
		public GroupValue GetGroup(int id)
		{
			logger.LogDebug(String.Format("GetGroup({0}) started", id));
			IsLocked();
			GroupValue result;
			try
			{
				UnlockSecurity();
				result = _pacOperator.GetGroup(id);
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("GetGroup() finished");
			return result;
		}

		/// <summary>
		/// Add new group into device.
		/// </summary>
		public void AddNewGroup(GroupValue group)
		{
			logger.LogDebug("AddNewGroup() started");
			IsLocked();
			try
			{
				UnlockSecurity();
				// The false flag here versus true in AddNewOrEditExistingGroup is the only
				// difference between the two methods at this level.
				_pacOperator.AddGroup(group, false);
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("AddNewGroup() finished");
		}

		/// <summary>
		/// Changes group and send command to get at least group.
		/// # Example use case. Adding new group or changincg existing group causes that device return wrong model. To avoid wrong model we need send additional Get request.
		/// </summary>
		public void AddNewGroupAndSendGet(GroupValue group)
		{
			logger.LogDebug("AddNewGroupAndSendGet() started");
			IsLocked();
			try
			{
				UnlockSecurity();
				_pacOperator.AddGroup(group, false);
				try
				{
					// This extra read goes through the same unlocked session before relocking, and
					// it looks the group up by its Index.
					_pacOperator.GetGroup(group.Index);
				}
				catch (Exception e)
				{
					// A failed follow-up read is only logged, so the add still counts as
					// successful and the caller sees no exception.
					logger.LogError(String.Format("AddNewGroupAndSendGet() has failed. Exception details: {0}", e));
				}
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("AddNewGroupAndSendGet() finished");
		}

		/// <summary>
		/// Add new group or edit existing group.
		/// </summary>
		public void AddNewOrEditExistingGroup(GroupValue group)
		{
			logger.LogDebug("AddNewOrEditExistingGroup() started");
			IsLocked();
			try
			{
				UnlockSecurity();
				_pacOperator.AddGroup(group, true);
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("AddNewOrEditExistingGroup() finished");
		}

		/// <summary>
		/// Delete group from device.
		/// </summary>
		public void RemoveGroup(GroupValue group)
		{
			// The group is written to the log through its string conversion.
			logger.LogDebug(String.Format("RemoveGroup({0}) started", group));
			IsLocked();
			try
			{
				UnlockSecurity();
				_pacOperator.DeleteGroup(group);
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("RemoveGroup() finished");
		}

		/// <summary>
		/// Check existence. 
		/// </summary>
		public bool Exists(int groupId)
		{
			logger.LogDebug(String.Format("Exists({0}) started", groupId));
			bool exists = false;
			IsLocked();
			try
			{
				UnlockSecurity();
				exists = _pacOperator.Exists(groupId);
			}
			finally
			{
				LockSecurity();
				// Logging sits in finally, so a failed lookup still logs "returned False" before
				// the exception propagates.
				logger.LogDebug(String.Format("Exists({0}) returned {1}", groupId, exists));
			}
			return exists;
		}

		/// <summary>
		/// Edit existing group.
		/// </summary>
		public void EditGroup(GroupValue group)
		{
			logger.LogDebug("EditGroup() started");
			IsLocked();
			try
			{
				UnlockSecurity();
				_pacOperator.EditGroup(group);
			}
			finally
			{
				LockSecurity();
			}
			logger.LogDebug("EditGroup() finished");
		}

		/// <summary>
		/// Return value of security settings.
		/// </summary>
		public SecurityValue GetSecurityValue()
		{
			logger.LogDebug("GetSecurityValue() started");
			// Callers get a clone of the stored value.
			return (SecurityValue)_security.Clone();
		}

		/// <summary>
		/// Set new security setting
		/// </summary>
		public string SetSecurityValue(SecurityValue securityValue)
		{
			logger.LogDebug("SetSecurityValue() started");
			// Stored as a clone of the argument, and nothing is sent to the device. The method
			// always returns an empty string.
			_security = (SecurityValue)securityValue.Clone();
			return String.Empty;
		}

		/// <summary>
		/// Return model of security
		/// </summary>
		public SecurityModel GetSecurityModel()
		{
			logger.LogDebug("GetSecurityModel() started");
			return (SecurityModel)_securityModel.Clone();
		}

		/// <summary>
		/// Return value of Settings.
		/// </summary>
		public SecurityValue GetSettingsValue()
		{
			logger.LogDebug("GetSettingsValue() started");
			// Settings come from the PAC operator, unlike GetSecurityValue, which reads the
			// in-memory value.
			return _pacOperator.GetSettingsValue();
		}

		/// <summary>
		/// Set new value for Settings.
		/// </summary>
		public void SetSettingsValue(SecurityValue settingsValue)
		{
			logger.LogDebug("SetSettingsValue()started");
			_pacOperator.SetSettingsValue(settingsValue);
			logger.LogDebug("SetSettingsValue() finished");
		}

		/// <summary>
		/// Value is true for AuthGroup operative and false otherwise. 
		/// </summary>
		public bool GetGroupAuthorizationOnOff()
		{
			logger.LogDebug("GetGroupAuthorizationOnOff() started");
			bool result = _pacOperator.GetGroupAuthorizationEnable();
			logger.LogDebug(String.Format("GetGroupAuthorizationOnOff() returned {0}", result));
			return result;
		}

		/// <summary>
		/// Check FAX installed.
		/// </summary>
		public bool IsFaxInstalled()
		{
			logger.LogDebug("IsFAXInstalled() started");
			bool result = _pacOperator.IsFaxInstalled();
			logger.LogDebug(String.Format("IsFAXInstalled() returned {0}", result));
			return result;
		}

		/// <summary>
		/// Group authorization enable/disable.
		/// </summary>
		public void SetGroupAuthorizationOnOff(bool value)
		{
			logger.LogDebug(String.Format("SetGroupAuthorizationOnOff({0}) started", value));
			// Written straight through the PAC operator, with no IsLocked check and no unlock or
			// lock around it.
			_pacOperator.SetGroupAuthorizationEnable(value);
			logger.LogDebug("SetGroupAuthorizationOnOff() finished");
		}

		/// <summary>
		/// We will wake up device from connection 
		/// </summary>
		public void WakeUp()
		{
			// Exposes the wake-up path; callers see only PACControllerException codes, never
			// DeviceController exceptions.
			EnsureDeviceIsReady();
		}
	}
}
