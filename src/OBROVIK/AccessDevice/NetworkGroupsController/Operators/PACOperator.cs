/*
 * Reads and writes the device's internal authorization groups and its authentication settings
 * through the SNMP-style get and set calls inherited from BaseOperator. InitialLoad scans group
 * slots upward from device index 1 and fills two position-keyed maps. GetGroupsCount,
 * GetGroupTOCByIndex and Clear depend on those maps, so InitialLoad has to run before them. A
 * single group is read with one batched request in ReadGroup and written field by field in
 * WriteGroup; both ask the PAC controller's model which restriction fields the device supports.
 * AddGroup, DeleteGroup and Exists write a group ID to fixed scalar addresses, and AddGroup then
 * finds the slot the device chose with GetIndexById before filling it. GetSettingsValue and
 * SetSettingsValue translate authentication settings between SecurityValue and the device's
 * integer codes, gated by flags on the authentication controller's model.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;
using OBROVIK.AccessDevice.NetworkGroupsController.Models;
using OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using System;
using System.Collections.Generic;
using System.Text;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Operators
{
    /// <summary>
    /// Sealed operator bound to the PAC controller given to the base. The two group maps are
    /// per-instance state, so each instance's view of the device's group slots is only as current
    /// as its last InitialLoad or Clear, and changes made through AddGroup or DeleteGroup are not
    /// reflected until one of those runs again.
    /// </summary>
    internal sealed class PACOperator : BaseOperator
    {
        /// <summary>
        /// Device code for the allowed state. GetGroupAuthorizationEnable compares its reading with
        /// it, and it is the code read and written for allowing jobs from unknown users.
        /// </summary>
        private const int Permit = 1;
        /// <summary>
        /// Device code for the refused state of the unknown-user job setting. GetSettingsValue
        /// rejects any reading for that setting other than Permit or Prohibit.
        /// </summary>
        private const int Prohibit = 2;

        private readonly ILogger _logger;

        // <summary>
        // Contains records of group indices and group ID in the device.
        private Dictionary<int, int> _dictGroupsIndices;
        /// <summary>
        /// Parallel to _dictGroupsIndices and keyed by the same zero-based position: position i
        /// holds the ID read from the slot at device index _dictGroupsIndices[i]. Both maps are
        /// null until InitialLoad runs, and each reload replaces them rather than updating them.
        /// </summary>
        private Dictionary<int, uint> _dictGroupsIDs;

        /// <summary>
        /// Supplies the model whose Allow flags and non-null names decide which authentication
        /// settings GetSettingsValue reads and SetSettingsValue writes; every section of those two
        /// methods consults it.
        /// </summary>
        private readonly SnmpAuthenticationSettingsController _snmpAuthenticationController;

        /// <summary>
        /// Hands the PAC controller to the base, where it becomes SnmpController, the source of the
        /// device model used by every group read, write and slot scan in this class.
        /// </summary>
        public PACOperator(SecurityOperator secOp, SnmpPACController snmpController,
            SnmpAuthenticationSettingsController snmpAuthenticationController, ILogger logger) : base(snmpController)
        {
            _snmpAuthenticationController = snmpAuthenticationController;
            _logger = logger;
        }

        // <summary>
        // Queries internally the number of groups amount supported by the device.
        public int GetMaxGroupsCount()
        {
            _logger.LogDebug("GetMaxGroupsCount() started");
            // Fallback of 20 applies only when no PAC controller is present; otherwise the device
            // model's MaxGroups is returned, read fresh on every call rather than cached.
            int maxCount = 20;
            if (SnmpController != null)
            {
                maxCount = SnmpController.GetModel().MaxGroups;
            }
            _logger.LogDebug($"GetMaxGroupsCount() returned {maxCount}");
            return maxCount;
        }

        // <summary>
        // Reads unique identifiers of all INTERNAL groups.
        // <returns>True if operation succeded</returns>
        public bool InitialLoad()
        {
            _logger.LogDebug("InitialLoad() started");

            // New maps on every call, so a reload after Clear or after changes made elsewhere
            // drops stale entries instead of colliding with them on Add, which would throw for a
            // duplicate key.
            _dictGroupsIndices = new Dictionary<int, int>();
            _dictGroupsIDs = new Dictionary<int, uint>();

            int i = 0;
            // One slot beyond the model limit is probed: with MaxGroups 20, maxCount is 21 and the
            // loop reads device indices 1 through 21. Index 1 is the slot ReadGroup treats as the
            // Other group.
            int maxCount = (GetMaxGroupsCount() + 1);
            for (int groupIndex = 1; groupIndex <= maxCount; ++groupIndex)
            {
                // A negative reading ends the scan, so the maps hold only the unbroken run of
                // readable slots starting at index 1; any slot after the first gap is never
                // recorded.
                long groupID = SendGetUIntMessage(MIB.KmGroupAuthorizationInfoId(groupIndex));
                if (groupID < 0)
                {
                    break;
                }

                // Positions count recorded slots from 0, and callers address groups by position
                // and translate to a device index through this map; e.g. three readable slots give
                // positions 0, 1, 2 mapped to indices 1, 2, 3.
                _dictGroupsIndices.Add(i, groupIndex);
                _dictGroupsIDs.Add(i, (uint)groupID);
                i++;
            }

            _logger.LogDebug("InitialLoad() finished");

            // Always reports success; an unreadable first slot simply leaves both maps empty, so
            // GetGroupsCount then returns 0.
            return true;
        }

        // <summary>
        // Removes all INTERNAL groups.
        // Associated authentication group ID is initialized as 0 (no setting).
        public void Clear()
        {
            _logger.LogDebug("Clear() started");

            int totalCount = 0;
            int errorCount = 0;

            // Iterates the maps from the last InitialLoad, so InitialLoad must have run first (the
            // maps are null before that), and only groups present at that time are considered for
            // deletion.
            foreach (var item in _dictGroupsIDs)
            {
                // Skips device index 1, which ReadGroup treats as the Other group, and any entry
                // whose ID is 0, so those slots are left in place.
                if (_dictGroupsIndices[item.Key] != 1 && item.Value != 0)
                {
                    _logger.LogDebug(
                        $"Clear(): Trying to delete group: id = {item.Value}, index = {_dictGroupsIndices[item.Key]}");
                    // Same deletion write as DeleteGroup. The uint ID is reinterpreted as int so
                    // IDs above int.MaxValue keep their bit pattern; e.g. 4294967295 is sent as
                    // -1.
                    bool result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.4.0", UIntToInt(item.Value));
                    _logger.LogDebug($"Clear(): Delete group result = {result}");
                    // A failed delete is counted and logged but does not stop the loop or raise an
                    // exception; callers learn of failures only through the log.
                    if (!result)
                    {
                        errorCount++;
                    }
                    totalCount++;
                }
            }

            // Reloads so the position maps reflect what the device now holds, including any groups
            // whose deletion failed and are still there.
            InitialLoad();

            _logger.LogDebug(
                $"Clear() finished. Total deleted groups count = {totalCount}, including erorrs count = {errorCount}");
        }

        // <summary>
        // Queries internally the number of groups stored in the device.
        public int GetGroupsCount()
        {
            // Returns 0 before InitialLoad has ever run rather than failing, because the maps are
            // null until then.
            int count = 0;

            if (_dictGroupsIndices != null)
            {
                count = _dictGroupsIndices.Count;
            }

            _logger.LogDebug($"GetGroupsCount() returned {count}");

            return count;
        }

        // <summary>
        // Gets group by index.
        // <param name="index">EWS (index-1) is the group index</param>
        // <param name="isTOC">NO default permessions will be loaded from device</param>
        // <returns>GroupValue</returns>
        public GroupValue GetGroupTOCByIndex(int index, bool isTOC)
        {
            _logger.LogDebug($"GetGroupByIndex({index}) started");

            int realIndex = -1;

            // index is a zero-based position from InitialLoad, not a device index; position 0 maps
            // to device index 1 whenever that slot was readable. The looked-up device index is
            // what ReadGroup receives.
            if (_dictGroupsIndices.TryGetValue(index, out realIndex))
            {
                _logger.LogDebug($"GetGroupByIndex(): Real group index = {realIndex}");
                try
                {
                    return ReadGroup(realIndex, isTOC);
                }
                catch (Exception)
                {
                    throw;
                }
            }

            _logger.LogError("GetGroupByIndex(): Can not find real group index");
            // Reached when the position lies outside the loaded range or InitialLoad found no
            // slots. If InitialLoad has never run, TryGetValue on the null map throws
            // NullReferenceException before this point.
            throw new PACControllerException(NetworkGroupErrorCode.NetworkGroupNotFound);
        }

        // <summary>
        // Gets group by index.
        // <param name="index">index is the group index</param>
        // <returns>GroupValue</returns>
        public GroupValue GetGroup(int index)
        {
            _logger.LogDebug($"GetGroup({index}) started");
            try
            {
                // Unlike GetGroupTOCByIndex, index is passed straight through as the device slot
                // index with no map lookup, and the full permission set is always read.
                return ReadGroup(index, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // <summary>
        // Changes an INTERNAL group settings.
        // <param name="groupvalue">groupvalue</param>
        public void EditGroup(GroupValue groupvalue)
        {
            _logger.LogDebug($"EditGroup({groupvalue.Index}) started");
            // Writes to the slot already stored in groupvalue.Index, with no lookup by ID.
            // WriteGroup attempts every field and throws only afterwards, so a failure still
            // leaves the successful writes applied.
            WriteGroup(groupvalue.Index, groupvalue);
        }

        // <summary>
        // Removes an INTERNAL group.
        // Associated authentication group ID is initialized as 0 (no setting).
        // <exception cref="PACControllerException">Error code 201: This group cannot be deleted.</exception>
        // <exception cref="PACControllerException">Error code 102: Unexpected response from the device.</exception>
        // <param name="groupvalue">groupvalue</param>
        public void DeleteGroup(GroupValue groupvalue)
        {
            _logger.LogDebug($"DeleteGroup({groupvalue.Id}) started");

            // The Other group is refused before anything is sent to the device.
            if (groupvalue.IsOther)
            {
                throw new PACControllerException(NetworkGroupErrorCode.CannotDeleteOtherGroup);
            }

            // Deletion is requested by ID alone. The position maps are not touched here, so
            // callers that rely on them need InitialLoad or Clear afterwards to see the change.
            bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.27.4.0", UIntToInt(groupvalue.Id));
            _logger.LogDebug($"DeleteGroup(): success = {success}");
            if (!success)
            {
                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }

            _logger.LogDebug("DeleteGroup() finished");
        }

        // <summary>
        // Check whether the specified group is registered in the INTERNAL list.
        // This function is not recommended, as processing can be heavy for this function.
        // <param name="groupId">Target group ID</param>
        // <returns>Existing: true, Not existing: false</returns>
        public bool Exists(int groupId)
        {
            // Probes by writing the ID to a check address: a refused write is reported as the ID
            // existing and an accepted one as the ID being free. Each call costs one device round
            // trip.
            bool result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.8.0", groupId);
            return !result;
        }

        // <summary>
        // Register a new INTERNAL group. Registered ID and name are left to the device.
        // <exception cref="PACControllerException">Error code 202: If the specified ID or name already exists</exception>
        //
        // <exception cref="PACControllerException">Error code 100: If maximum count of groups</exception>
        // <param name="groupvalue">Group parameters except ID and name</param>
        // <param name="overwriteIfExists">When the group with the specified ID already exists,
        //                             true  -> Overwrites the authority.
        //       false -> An exception will be thrown.</param>
        public void AddGroup(GroupValue groupvalue, bool overwriteIfExists)
        {
            _logger.LogDebug($"AddGroup(groupvalue, {overwriteIfExists}) started");

            // Groups flagged as Other are rejected with OtherGroupAlreadyExists; index 1 is the
            // Other slot in ReadGroup.
            if (groupvalue.IsOther)
            {
                throw new PACControllerException(NetworkGroupErrorCode.OtherGroupAlreadyExists);
            }

            // With overwriteIfExists the capacity and duplicate checks are skipped entirely, so an
            // existing ID has its permissions rewritten by the steps below instead of causing an
            // error.
            if (!overwriteIfExists)
            {
                // Check Adding avaliability
                if (SendGetIntMessage(".1.3.6.1.4.1.1347.42.27.7.0")
                    >= SnmpController.GetModel().MaxGroups)
                {
                   // The device-reported group count is compared with the model's MaxGroups. The
                   // message quotes GetMaxGroupsCount, which returns that same model value when a
                   // controller is present.
                   throw new PACControllerException(NetworkGroupErrorCode.MaxGroupCountHasBeenReached,
                      $"The maximum number of {GetMaxGroupsCount()} groups has been reached.");
                }

                // The same UIntToInt mapping used for the set below keeps IDs above int.MaxValue
                // intact.
                int id = UIntToInt(groupvalue.Id);
                // A taken ID aborts here, before anything has been written to the device.
                if (Exists(id))
                {
                    throw new PACControllerException(NetworkGroupErrorCode.GroupWithSpecifiedIdAlreadyExists,
                       $"Cannot add group. Group with '{groupvalue.Id}' ID already exists.");
                }
            }

            // Creation is requested by ID only; the device picks the slot, so the slot has to be
            // found afterwards by scanning for the ID.
            bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.27.3.0", UIntToInt(groupvalue.Id));
            _logger.LogDebug($"AddGroup(): Adding new group to device with ID = '{UIntToInt(groupvalue.Id)}': result = {success}");
            // A failed create is tolerated when overwriting, since the group may already be on the
            // device; the ID scan below then decides whether it really exists.
            if (!success && !overwriteIfExists)
            {
                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }

            // Get index by unique ID.
            groupvalue.Index = GetIndexById(groupvalue.Id);
            _logger.LogDebug($"AddGroup(): GetIndexByID(groupvalue.Id) = {groupvalue.Index}");

            // -2 means the scan probed every slot up to MaxGroups+1 without meeting a gap or the
            // ID, so every slot was taken by another group.
            if (groupvalue.Index == -2)
            {
                throw new PACControllerException(
                   NetworkGroupErrorCode.MaxGroupCountHasBeenReached,
                   $"The maximum number of {GetMaxGroupsCount()} groups has been reached.");
             }
             // Covers -1, where a gap came before the ID appeared, and any other non-positive
             // value, so WriteGroup never receives an invalid slot.
             if (groupvalue.Index <= 0)
             {
                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse,
                        "Unexpected response from the device.");
             }

             // Writes permissions, then ID and name, into the slot found. WriteGroup throws after
             // trying all fields if any failed; the group created above stays on the device either
             // way.
             WriteGroup(groupvalue.Index, groupvalue);
             _logger.LogDebug($"AddGroup() returned {success}");
        }

        // <summary>
        // Gets the operational status of the PAC authentication function.
        // <returns>True: available False: not available</returns>
        public bool GetGroupAuthorizationEnable()
        {
            _logger.LogDebug("GetGroupAuthorizationEnable() started");
            // Only a reading equal to Permit (1) counts as enabled; any other value, negative ones
            // included, gives false.
            bool result = SendGetIntMessage(".1.3.6.1.4.1.1347.42.27.1.0") == Permit;
            _logger.LogDebug($"GetGroupAuthorizationEnable() returned {result}");
            return result;
        }

        // <summary>
        // Sets the enable status of the PAC authentication.
        // When True is set, PAC authentication is enabled.
        // When False is set, PAC authentication is disabled.
        // <exception cref="PACControllerException">Error code 102: Unexpected response from the device.
        // </exception>
        // <param name="value">enable: True: enable False: disable</param>
        public void SetGroupAuthorizationEnable(bool value)
        {
            _logger.LogDebug($"SetGroupAuthorizationEnable({value}) started");
            // Enable is sent as 1 and disable as 0; a refused write raises
            // UnexpectedDeviceResponse below.
            int enableInt = value ? 1 : 0;
            bool result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.1.0", enableInt);
            _logger.LogDebug($"SetGroupAuthorizationEnable(): result = {result}");
            if (!result)
            {
                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }

            _logger.LogDebug("SetGroupAuthorizationEnable() finished");
        }

        // <summary>
        // Gets whether FAX is installed.
        // true: Yes, false: No
        public bool IsFaxInstalled()
        {
            // Reads this base address with 4 as the second argument. Any non-empty string counts
            // as installed, so a null or empty reply means no fax.
            string info = SendGetMessage("1.3.6.1.4.1.1347.45.8.1.1.13", 4);
            return !string.IsNullOrEmpty(info);
        }

        // <summary>
        // Gets all settings.
        // <returns>Security settings value</returns>
        public SecurityValue GetSettingsValue()
        {
            _logger.LogDebug("GetSettingsValue() started");
            // Fields whose section does not run keep SecurityValue's defaults. Each section runs
            // only when the authentication model allows that setting or has a name for it.
            SecurityValue targetValue = new SecurityValue();
            int tmpInt;

            // ObtainNetworkUserProperty
            if (_snmpAuthenticationController.model.AllowObtainNetworkUserProperty)
            {
                // A negative reading aborts the read; otherwise 1 maps to true and any other
                // non-negative value to false.
                tmpInt = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.1.0");
                if (tmpInt < 0)
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                else
                {
                    targetValue.ObtainNetworkUserProperty = (tmpInt == 1);
                    _logger.LogDebug($"GetSettingsValue(): enable(int) = {tmpInt}, enable(bool) = {targetValue.ObtainNetworkUserProperty}");
                }
            }

            // LDAP
            if (_snmpAuthenticationController.model.LdapServerName != null)
            {
                // Gated on the model having a name for the setting rather than an Allow flag; the
                // string is stored exactly as returned.
                targetValue.LdapServerName = SendGetMessage(".1.3.6.1.4.1.1347.42.26.2.1.0");
            }

            if (_snmpAuthenticationController.model.AllowLdapPortNumber)
            {
                targetValue.LdapPortNumber = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.2.2.0");
                // A port outside 1 to 65535 aborts the whole read, and this includes a negative
                // failure reading.
                if (targetValue.LdapPortNumber < 1 || targetValue.LdapPortNumber > 65535)
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
            }

            if (_snmpAuthenticationController.model.AllowLdapEncryption)
            {
                tmpInt = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.2.3.0");
                // 0, 1 and 2 map to OFF, LDAPoverSSL and LDAPv3TLS, the same codes
                // SetSettingsValue writes back; any other reading aborts.
                if (tmpInt == 0)
                {
                    targetValue.LdapEcryption = LdapEncryption.OFF;
                }
                else if (tmpInt == 1)
                {
                    targetValue.LdapEcryption = LdapEncryption.LDAPoverSSL;
                }
                else if (tmpInt == 2)
                {
                    targetValue.LdapEcryption = LdapEncryption.LDAPv3TLS;
                }
                else
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                _logger.LogDebug($"GetSettingsValue(): encryption(int) = {tmpInt}, encryption = {targetValue.LdapEcryption}");
            }

            if (_snmpAuthenticationController.model.AllowSearchTimeout)
            {
                targetValue.SearchTimeout = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.2.4.0");
                // Accepted range is 5 to 255. Anything else aborts the read, negative readings
                // included.
                if (targetValue.SearchTimeout < 5 || targetValue.SearchTimeout > 255)
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
            }

            // Optional
            // Name1
            if (_snmpAuthenticationController.model.Name1Name != null)
            {
                // Name1, Name2 and e-mail share one base address and are told apart by the second
                // argument 1, 2 and 3, matching the writes in SetSettingsValue.
                targetValue.Name1 = SendGetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", 1);
            }
            // Name2
            if (_snmpAuthenticationController.model.Name2Name != null)
            {
                targetValue.Name2 = SendGetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", 2);
            }
            // E-mail
            if (_snmpAuthenticationController.model.EmailName != null)
            {
                targetValue.EmailAddress = SendGetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", 3);
            }
            // PAC
            // NOT UNKNOWN USER
            if (_snmpAuthenticationController.model.AllowPermitUnknownJob)
            {
                tmpInt = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.2.0");
                // Only Permit (1) or Prohibit (2) are accepted, and 1 becomes true; any other
                // reading aborts.
                if (tmpInt == Permit || tmpInt == Prohibit)
                {
                    targetValue.PermitUnknownJob = (tmpInt == Permit);
                }
                else
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                _logger.LogDebug($"GetSettingsValue(): PermitUnknownJob(int) = {tmpInt}, PermitUnknownJob = {targetValue.PermitUnknownJob}");
            }

            if (_snmpAuthenticationController.model.ServerName != null)
            {
                targetValue.ServerName = SendGetMessage("1.3.6.1.4.1.1347.42.24.3.4.0");
            }

            if (_snmpAuthenticationController.model.DomainName != null)
            {
                // The single domain read becomes entry 0 of a ten-entry list padded with empty
                // strings, and entry 0 is marked as the default.
                targetValue.DomainName = SendGetMessage("1.3.6.1.4.1.1347.42.24.3.3.0");
                targetValue.DomainNamesList = new List<string>();
                targetValue.DomainNamesList.Add(targetValue.DomainName);
                targetValue.DefaultDomainNameIndex = 0;
                while (targetValue.DomainNamesList.Count < 10)
                {
                    targetValue.DomainNamesList.Add(string.Empty);
                }
            }

            if (_snmpAuthenticationController.model.AllowPortNumber
                || _snmpAuthenticationController.model.AllowPortNumberPossible)
            {
                targetValue.PortNumber = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.5.0");
                // A negative reading means the device has no port number setting.
                if (targetValue.PortNumber < 0)
                {
                    // Port number is unavailable
                    targetValue.PortNumberAvailable = false;
                    // A missing port is acceptable only when the model marks it as possibly
                    // absent; PortNumber then becomes null and PortNumberAvailable false,
                    // otherwise the read aborts.
                    if (!_snmpAuthenticationController.model.AllowPortNumberPossible)
                    {
                        throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                    }
                    targetValue.PortNumber = null;
                }
                else
                {
                    // Port number is available
                    if (targetValue.PortNumber == 0)
                    {
                        // 0 is replaced by 9093 before the range check, so a device reading of 0
                        // is reported to callers as 9093.
                        targetValue.PortNumber = 9093;
                    }

                    if (targetValue.PortNumber < 1 || targetValue.PortNumber > 65535)
                    {
                        throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                    }
                    targetValue.PortNumberAvailable = true;
                }
            }

            // Authentication enable
            if (_snmpAuthenticationController.model.AllowEnableUserLogin)
            {
                tmpInt = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.1.0");
                // Codes: 1 Off, 4 Local, and 2, 3, 5, 6 Network, with server type 2 NTLM, 3
                // Kerberos, and 5 or 6 Account_Agency; any other value aborts. E.g. a reading of 5
                // yields Network with Account_Agency.
                if (tmpInt == 1)
                {
                    targetValue.AuthenticationType = AuthenticationType.Off;
                }
                else if (tmpInt == 4)
                {
                    targetValue.AuthenticationType = AuthenticationType.Local;
                }
                else if (tmpInt == 2 || tmpInt == 3 || tmpInt == 6 || tmpInt == 5)
                {
                    targetValue.AuthenticationType = AuthenticationType.Network;
                    if (tmpInt == 2)
                    {
                        targetValue.ServerType = ServerType.Net_NTLM;
                    }
                    else if (tmpInt == 3)
                    {
                        targetValue.ServerType = ServerType.Net_Kerberos;
                    }
                    else
                    {
                        targetValue.ServerType = ServerType.Account_Agency;
                    }
                }
                else
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                _logger.LogDebug($"GetSettingsValue(): val(int) = {tmpInt}, AuthenticationType = {targetValue.AuthenticationType}, ServerType = {targetValue.ServerType}");
            }

            // Reset first, so it ends up true only when the keyboard-login reading below is 1 or
            // 2.
            targetValue.IsICCardActivated = false;
            // KeyboardLogin
            if (_snmpAuthenticationController.model.AllowKeyboardLogin)
            {
                tmpInt = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.31.1");
                // 1 maps to true and 2 to false. Other values give null and leave
                // IsICCardActivated false; this includes the negative reading that
                // SetSettingsValue treats as unsupported.
                if (tmpInt == 1 || tmpInt == 2)
                {
                    targetValue.KeyboardLogin = (tmpInt == 1);
                    targetValue.IsICCardActivated = true;
                }
                else
                {
                    targetValue.KeyboardLogin = null;
                }
                _logger.LogDebug($"GetSettingsValue(): KeyboardLogin(int) = {tmpInt}, KeyboardLogin = {targetValue.KeyboardLogin}");
            }
            // IDmPassword
            if (_snmpAuthenticationController.model.AllowPasswordLogin)
            {
                tmpInt = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.30.1");
                // 1 maps to OFF and 2 to USE_PASSWORD. Unlike most settings here, any other
                // reading yields null instead of an error.
                switch (tmpInt)
                {
                    case 1:
                        targetValue.PasswordLogin = ICcardLoginTypes.OFF;
                        break;

                    case 2:
                        targetValue.PasswordLogin = ICcardLoginTypes.USE_PASSWORD;
                        break;

                    default:
                        targetValue.PasswordLogin = null;
                        break;
                }
                _logger.LogDebug($"GetSettingsValue(): PasswordLogin(int) = {tmpInt}, PasswordLogin = {targetValue.PasswordLogin}");
            }
            // Local Aquthorization
            if (_snmpAuthenticationController.model.AllowLocalAuthorization)
            {
                tmpInt = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.6.0");
                // Only 0 or 1 are valid, and 1 means enabled; SimpleLogin below uses the same
                // rule.
                if (tmpInt == 0 || tmpInt == 1)
                {
                    targetValue.LocalAuthorization = (tmpInt == 1);
                }
                else
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                _logger.LogDebug($"GetSettingsValue(): LocalAuthorization(int) = {tmpInt}, LocalAuthorization = {targetValue.LocalAuthorization}");
            }

            // SimpleLogin
            if (_snmpAuthenticationController.model.AllowSimpleLogin)
            {
                tmpInt = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.7.0");
                if (tmpInt == 0 || tmpInt == 1)
                {
                    targetValue.SimpleLogin = (tmpInt == 1);
                }
                else
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                _logger.LogDebug($"GetSettingsValue(): SimpleLogin(int) = {tmpInt}, SimpleLogin = {targetValue.SimpleLogin}");
            }

            _logger.LogDebug("PACOperator.GetSettingsValue(): settingsValue:", targetValue);
            _logger.LogDebug("GetSettingsValue() finished");
            // Any out-of-range reading above throws PACAuthenticationException, so a returned
            // value has passed every check that ran.
            return targetValue;
        }

        /// <summary>
        /// Writes each setting the model allows and the caller supplied as non-null, and returns
        /// one result entry per attempted setting. A failed write is recorded as Failure and does
        /// not stop later writes, so the device may be left partly updated and the caller must
        /// inspect the list.
        /// </summary>
        public List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(
            SecurityValue value)
        {
            var result = new List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>>();
            _logger.LogDebug($"SetSettingsValue({value}) started");

            // errorCount and sb feed only the final debug log; the returned list is the caller's
            // record of what succeeded.
            int errorCount = 0;
            StringBuilder sb = new StringBuilder();

            if (_snmpAuthenticationController.model.AllowEnableUserLogin)
            {
                // AuthenticationType or ServerType
                if (value.AuthenticationType != null)
                {
                    int val = 0;

                    // Maps back to the codes GetSettingsValue reads: Off 1, Local 4, and Network
                    // with Kerberos 3, NTLM 2 or Account_Agency 6.
                    if (value.AuthenticationType.Value == AuthenticationType.Off)
                    {
                        val = 1;
                    }
                    else if (value.AuthenticationType.Value == AuthenticationType.Local)
                    {
                        val = 4;
                    }
                    else if (value.AuthenticationType.Value == AuthenticationType.Network)
                    {
                        // If ServerType matches none of these three, val stays 0 and 0 is what
                        // gets written.
                        if (value.ServerType == ServerType.Net_Kerberos)
                        {
                            val = 3;
                        }
                        else if (value.ServerType == ServerType.Net_NTLM)
                        {
                            val = 2;
                        }
                        else if (value.ServerType == ServerType.Account_Agency)
                        {
                            val = 6;
                        }
                    }

                    bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.1.0", val);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("AuthenticationType+ServerType,");
                    }
                    // The reported value is the authentication type alone; the server type is not
                    // included even though it chose the code sent.
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.AuthenticationType,
                        Value = value.AuthenticationType.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // ServerName
            if (_snmpAuthenticationController.model.ServerName != null && value.ServerName != null)
            {
                // Written only when the model names the setting and the caller supplied a string;
                // an empty string is still written.
                bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.4.0", value.ServerName);
                if (!success)
                {
                    errorCount++;
                    sb.AppendLine("ServerName,");
                }
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                {
                    Id = SecurityValueSettings.ServerName,
                    Value = value.ServerName,
                    Result = success
                        ? DeviceSettingSetStatus.Success
                        : DeviceSettingSetStatus.Failure,
                });
            }

            // DomainName
            if (_snmpAuthenticationController.model.DomainName != null && value.DomainName != null)
            {
                // Only the single domain name is written; DomainNamesList and
                // DefaultDomainNameIndex are not sent.
                bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.3.0", value.DomainName);
                if (!success)
                {
                    errorCount++;
                    sb.AppendLine("DomainName,");
                }
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                {
                    Id = SecurityValueSettings.DomainName,
                    Value = value.DomainName,
                    Result = success
                        ? DeviceSettingSetStatus.Success
                        : DeviceSettingSetStatus.Failure,
                });
            }

            // PortNumber
            if (_snmpAuthenticationController.model.AllowPortNumber
                || _snmpAuthenticationController.model.AllowPortNumberPossible)
            {
                if (value.PortNumber != null)
                {
                    // If device does not support port number, doo NOT setting
                    int portNumber = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.5.0");
                    // The current value is read first. A negative reading with
                    // AllowPortNumberPossible records NotSupported and skips the write; under
                    // AllowPortNumber alone the write is attempted regardless of the reading.
                    if (portNumber < 0 && _snmpAuthenticationController.model.AllowPortNumberPossible)
                    {
                        _logger.LogDebug($"SetSettingsValue(): PortNumber setting is skipped: portNumber = {portNumber}");
                        result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                        {
                            Id = SecurityValueSettings.PortNumber,
                            Value = value.PortNumber.Value.ToString(),
                            Result = DeviceSettingSetStatus.NotSupported,
                        });
                    }
                    else
                    {
                        // The requested port is sent without the 1 to 65535 check that
                        // GetSettingsValue applies when reading.
                        bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.5.0", value.PortNumber.Value);
                        if (!success)
                        {
                            errorCount++;
                            sb.AppendLine("PortNumber");
                        }
                        result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                        {
                            Id = SecurityValueSettings.PortNumber,
                            Value = value.PortNumber.Value.ToString(),
                            Result = success
                                ? DeviceSettingSetStatus.Success
                                : DeviceSettingSetStatus.Failure,
                        });
                    }
                }
            }

            // PermitUnknownJob
            if (_snmpAuthenticationController.model.AllowPermitUnknownJob)
            {
                if (value.PermitUnknownJob != null)
                {
                    // true is sent as Permit (1) and false as Prohibit (2), matching the read
                    // mapping.
                    bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.2.0", value.PermitUnknownJob.Value ? Permit : Prohibit);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("PermitUnknownJob,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.PermitUnknownJob,
                        Value = value.PermitUnknownJob.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // ObtainNetworkUserProperty
            if (_snmpAuthenticationController.model.AllowObtainNetworkUserProperty)
            {
                if (value.ObtainNetworkUserProperty != null)
                {
                    // true is sent as 1 and false as 0; GetSettingsValue reads any non-negative
                    // value other than 1 back as false.
                    int obtainInt = value.ObtainNetworkUserProperty.Value ? 1 : 0;
                    _logger.LogDebug($"SetSettingsValue(): ObtainNetworkUserProperty = {value.ObtainNetworkUserProperty} -> obtainInt(int) = {obtainInt}");
                    bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.1.0", obtainInt);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("ObtainNetworkUserProperty,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.ObtainNetworkUserProperty,
                        Value = value.ObtainNetworkUserProperty.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // LDAPServerName
            if (_snmpAuthenticationController.model.LdapServerName != null && value.LdapServerName != null)
            {
                bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.1.0", value.LdapServerName);
                if (!success)
                {
                    errorCount++;
                    sb.AppendLine("LdapServerName,");
                }
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                {
                    Id = SecurityValueSettings.LdapServerName,
                    Value = value.LdapServerName,
                    Result = success
                        ? DeviceSettingSetStatus.Success
                        : DeviceSettingSetStatus.Failure,
                });
            }

            // LDAPPortNumber
            if (_snmpAuthenticationController.model.AllowLdapPortNumber)
            {
                if (value.LdapPortNumber != null)
                {
                    bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.2.0", value.LdapPortNumber.Value);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("LDAPPortNumber,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.LdapPortNumber,
                        Value = value.LdapPortNumber.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // LDAPEcryption
            if (_snmpAuthenticationController.model.AllowLdapEncryption)
            {
                if (value.LdapEcryption != null)
                {
                    // OFF and any other value fall through to 0; LDAPoverSSL is 1 and LDAPv3TLS is
                    // 2.
                    int encryption = 0;
                    if (value.LdapEcryption == LdapEncryption.LDAPoverSSL)
                    {
                        encryption = 1;
                    }
                    else if (value.LdapEcryption == LdapEncryption.LDAPv3TLS)
                    {
                        encryption = 2;
                    }
                    _logger.LogDebug($"SetSettingsValue(): LDAPEcryption = {value.LdapEcryption} -> encryption(int) = {encryption}");
                    bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.3.0", encryption);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("LDAPEcryption,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.LdapEcryption,
                        Value = value.LdapEcryption.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // SearchTimeout
            if (_snmpAuthenticationController.model.AllowSearchTimeout)
            {
                if (value.SearchTimeout != null)
                {
                    // Sent as supplied; GetSettingsValue would reject a later reading outside 5 to
                    // 255.
                    bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.4.0", value.SearchTimeout.Value);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("SearchTimeout,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.SearchTimeout,
                        Value = value.SearchTimeout.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // Name1
            if (_snmpAuthenticationController.model.Name1Name != null && value.Name1 != null)
            {
                // The third argument selects Name1 (1), Name2 (2) or e-mail (3) under the shared
                // base address, the same values GetSettingsValue reads with.
                bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", value.Name1, 1);
                if (!success)
                {
                    errorCount++;
                    sb.AppendLine("Name1,");
                }
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                {
                    Id = SecurityValueSettings.Name1,
                    Value = value.Name1,
                    Result = success
                        ? DeviceSettingSetStatus.Success
                        : DeviceSettingSetStatus.Failure,
                });
            }

            // Name2
            if (_snmpAuthenticationController.model.Name2Name != null && value.Name2 != null)
            {
                bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", value.Name2, 2);
                if (!success)
                {
                    errorCount++;
                    sb.AppendLine("Name2,");
                }
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                {
                    Id = SecurityValueSettings.Name2,
                    Value = value.Name2,
                    Result = success
                        ? DeviceSettingSetStatus.Success
                        : DeviceSettingSetStatus.Failure,
                });
            }

            // EMail
            if (_snmpAuthenticationController.model.EmailName != null  && value.EmailAddress != null)
            {
                bool success = SendSetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", value.EmailAddress, 3);
                if (!success)
                {
                    errorCount++;
                    sb.AppendLine("EmailAddress,");
                }
                result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                {
                    Id = SecurityValueSettings.EmailAddress,
                    Value = value.EmailAddress,
                    Result = success
                        ? DeviceSettingSetStatus.Success
                        : DeviceSettingSetStatus.Failure,
                });
            }

            // KeyboardLogin
            if (_snmpAuthenticationController.model.AllowKeyboardLogin)
            {
                if (value.KeyboardLogin != null)
                {
                    // If device does not support KeyboardLogin, do NOT setting
                    int keyboardLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.31.1");
                    // A negative reading means the device lacks this setting, so the result is
                    // NotSupported and nothing is written.
                    if (keyboardLogin < 0)
                    {
                        _logger.LogDebug($"SetSettingsValue(): KeyboardLogin setting is skipped: keyboardLogin = {keyboardLogin}");
                        result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                        {
                            Id = SecurityValueSettings.KeyboardLogin,
                            Value = value.KeyboardLogin.Value.ToString(),
                            Result = DeviceSettingSetStatus.NotSupported,
                        });
                    }
                    else
                    {
                        // true is sent as 1 and false as 2, matching the mapping GetSettingsValue
                        // reads.
                        bool success = SendSetMessage("1.3.6.1.4.1.1347.42.5.1.1.31.1", value.KeyboardLogin.Value ? 1 : 2);
                        if (!success)
                        {
                            errorCount++;
                            sb.AppendLine("KeyboardLogin,");
                        }
                        result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                        {
                            Id = SecurityValueSettings.KeyboardLogin,
                            Value = value.KeyboardLogin.Value.ToString(),
                            Result = success
                                ? DeviceSettingSetStatus.Success
                                : DeviceSettingSetStatus.Failure,
                        });
                    }
                }
            }

            // PasswordLogin
            if (_snmpAuthenticationController.model.AllowPasswordLogin)
            {
                if (value.PasswordLogin != null)
                {
                    int passwordLogin;
                    // ON, True and USE_PASSWORD are sent as 2; every other value, OFF included, is
                    // sent as 1.
                    switch (value.PasswordLogin.Value)
                    {
                        case ICcardLoginTypes.ON:
                        case ICcardLoginTypes.True:
                        case ICcardLoginTypes.USE_PASSWORD:
                            passwordLogin = 2;
                            break;

                        default:
                            passwordLogin = 1;
                            break;
                    }
                    // If device does not support PasswordLogin, do NOT setting
                    int valueLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.30.1");
                    // Probed after the code is chosen: a negative reading records NotSupported and
                    // skips the write.
                    if (valueLogin<0)
                    {
                        _logger.LogDebug($"SetSettingsValue(): PasswordLogin setting is skipped: passwordLogin = {valueLogin}");
                        result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                        {
                            Id = SecurityValueSettings.PasswordLogin,
                            Value = valueLogin.ToString(),
                            Result = DeviceSettingSetStatus.NotSupported,
                        });
                    }
                    else
                    {
                        bool success = SendSetMessage("1.3.6.1.4.1.1347.42.5.1.1.30.1", passwordLogin);
                        if (!success)
                        {
                            errorCount++;
                            sb.AppendLine("PasswordLogin,");
                        }
                        result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                        {
                            Id = SecurityValueSettings.PasswordLogin,
                            Value = valueLogin.ToString(),
                            Result = success
                                ? DeviceSettingSetStatus.Success
                                : DeviceSettingSetStatus.Failure,
                        });
                    }
                }
            }

            // LocalAuthorization
            if (_snmpAuthenticationController.model.AllowLocalAuthorization)
            {
                if (value.LocalAuthorization != null)
                {
                    // true is sent as 1 and false as 0; SimpleLogin below uses the same encoding.
                    bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.6.0", value.LocalAuthorization.Value ? 1 : 0);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("LocalAuthorization,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.LocalAuthorization,
                        Value = value.LocalAuthorization.Value.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // SimpleLogin
            if (_snmpAuthenticationController.model.AllowSimpleLogin)
            {
                if (value.SimpleLogin != null)
                {
                    bool success = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.7.0", value.SimpleLogin.Value ? 1 : 0);
                    if (!success)
                    {
                        errorCount++;
                        sb.AppendLine("SimpleLogin,");
                    }
                    result.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>
                    {
                        Id = SecurityValueSettings.SimpleLogin,
                        Value = value.SimpleLogin.ToString(),
                        Result = success
                            ? DeviceSettingSetStatus.Success
                            : DeviceSettingSetStatus.Failure,
                    });
                }
            }

            // Failures are only logged here and nothing is thrown; the per-setting statuses in the
            // returned list are the only signal to callers.
            _logger.LogDebug($"SetSettingsValue(): errorCount = {errorCount}, error properties:\n{sb}");

            _logger.LogDebug("SetSettingsValue() finished");
            return result;
        }

        // <summary>
        // Reads group information.
        // <param name="index">EWS (index-1) is the group index</param>
        // <param name="isTOC">NO default permessions will be loaded from device</param>
        // <returns>GroupValue</return>
        private GroupValue ReadGroup(int index, bool isTOC)
        {
            _logger.LogDebug($"ReadGroup({index}, {isTOC}) started");

            // Id starts at 0, and IsOther depends only on the slot: device index 1 is the Other
            // group here.
            GroupValue targetGroup = new GroupValue();
            targetGroup.Id = 0;
            targetGroup.IsOther = (index == 1);
            targetGroup.Index = index;
            // names collects every address to fetch in one batched get. The replies come back in
            // the same order, so each field is found by the position of its address in names.
            List<string> names = new List<string>();
            names.Add(MIB.KmGroupAuthorizationInfoId(index));
            names.Add(MIB.KmGroupAuthorizationInfoName(index));
            // With isTOC only the ID and name are fetched, leaving access level and restrictions
            // at their defaults.
            if (!isTOC)
            {
                names.Add(MIB.KmGroupAuthorizationAccessLevel(index));
                // Each restriction address is added only when the device model supports it; the
                // parsing step repeats the same checks so every lookup finds its address.
                if (SnmpController.GetModel().SupportPrintBlackAndWhite)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionPrintMono(index));
                }
                if (SnmpController.GetModel().SupportPrintFullColor)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionPrintFullColor(index));
                }
                if (SnmpController.GetModel().SupportCopyBlackAndWhite)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionCopyMono(index));
                }
                if (SnmpController.GetModel().SupportCopySingleColor)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionCopySingleColor(index));
                }
                if (SnmpController.GetModel().SupportCopyFullColor)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionCopyFullColor(index));
                }
                if (SnmpController.GetModel().SupportFaxTx)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionFaxTx(index));
                }
                if (SnmpController.GetModel().SupportSend)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionSend(index));
                }
                if (SnmpController.GetModel().SupportStoreInBox)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionStoringBox(index));
                }
                if (SnmpController.GetModel().SupportStoringInMemory)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionStoringMemory(index));
                }
                if (SnmpController.GetModel().SupportCopyDuplex)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionCopyPrintDuplex(index));
                }
                if (SnmpController.GetModel().SupportCopyCombination)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionCopyPrintCombination(index));
                }
                if (SnmpController.GetModel().SupportCopyEcoPrint)
                {
                    names.Add(MIB.KmGroupAuthorizationRestrictionCopyPrintEcoPrint(index));
                }
            }

            // One request for all addresses. An empty reply raises UnknownError, thrown outside
            // the try below so it is not rewrapped.
            string[] values = SendGetMessage(names);
            if (values.Length == 0)
            {
                throw new PACControllerException(NetworkGroupErrorCode.UnknownError);
            }
            try
            {
                // The ID is parsed as a signed int and reinterpreted as uint; e.g. a reading of -1
                // becomes 4294967295.
                targetGroup.Id = IntToUInt(int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationInfoId(index))]));
                targetGroup.Name = values[names.IndexOf(MIB.KmGroupAuthorizationInfoName(index))];
                if (!isTOC)
                {
                    // 0 marks a user and 1 an administrator; any other value sets neither flag and
                    // is only logged.
                    int val = int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationAccessLevel(index))]);
                    if (val == 0)
                    {
                        targetGroup.IsUser = true;
                    }
                    else if (val == 1)
                    {
                        targetGroup.IsAdministrator = true;
                    }
                    else
                    {
                        // attention !!!
                        _logger.LogDebug($"ReadGroup(): Attention! Returned value for access(int) = {val}");
                    }
                    _logger.LogDebug($"ReadGroup(): access(int) = {val}, IsUser = {targetGroup.IsUser}, IsAdmin = {targetGroup.IsAdministrator}");

                    if (SnmpController.GetModel().SupportPrintBlackAndWhite)
                    {
                        // For these restriction fields a device value of 0 means true; WriteGroup
                        // sends true back as 0, so the two stay symmetric.
                        targetGroup.RestrPrintBlackAndWhite = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionPrintMono(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportPrintFullColor)
                    {
                        targetGroup.RestrPrintFullColor = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionPrintFullColor(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportCopyBlackAndWhite)
                    {
                        targetGroup.RestrCopyBlackAndWhite = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopyMono(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportCopySingleColor)
                    {
                        targetGroup.RestrCopySingleColor = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopySingleColor(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportCopyFullColor)
                    {
                        targetGroup.RestrCopyFullColor = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopyFullColor(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportFaxTx)
                    {
                        targetGroup.RestrFaxTx = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionFaxTx(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportSend)
                    {
                        targetGroup.RestrSend = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionSend(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportStoreInBox)
                    {
                        targetGroup.RestrStoreInBox = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionStoringBox(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportStoringInMemory)
                    {
                        targetGroup.RestrStoringInMemory = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionStoringMemory(index))]) == 0);
                    }
                    if (SnmpController.GetModel().SupportCopyDuplex)
                    {
                        // Duplex uses the opposite polarity: 1 means true, and WriteGroup sends
                        // true as 1. EcoPrint below follows the same rule.
                        targetGroup.RestrCopyPrintDuplex = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopyPrintDuplex(index))]) == 1);
                    }
                    if (SnmpController.GetModel().SupportCopyCombination)
                    {

                        // 0 is Off, 1 permits 2-in-1 and 4-in-1, and any other value is taken as
                        // 4-in-1 only.
                        if (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopyPrintCombination(index))]) == 0)
                        {
                            targetGroup.RestrCopyPrintCombination = PrintCombinationRestriction.Off;
                        }
                        else if (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopyPrintCombination(index))]) == 1)
                        {
                            targetGroup.RestrCopyPrintCombination = PrintCombinationRestriction.Permit_2_1_and_4_1_only;
                        }
                        else
                        {
                            targetGroup.RestrCopyPrintCombination = PrintCombinationRestriction.Permit_4_1_only;
                        }
                    }
                    if (SnmpController.GetModel().SupportCopyEcoPrint)
                    {
                        targetGroup.RestrCopyPrintEcoPrint = (int.Parse(values[names.IndexOf(MIB.KmGroupAuthorizationRestrictionCopyPrintEcoPrint(index))]) == 1);
                    }
                }

                // The Other slot's name from the device is replaced by the fixed
                // GroupValue.PacGroupOther.
                if (index == 1)
                {
                    targetGroup.Name = GroupValue.PacGroupOther;
                }
            }
            catch (Exception ex)
            {
                // Parse failures, missing entries and index errors all surface as
                // UnexpectedDeviceResponse; the original exception survives only in the log.
                _logger.LogError($"ReadGroup() has failed. Exception details: {ex}");
                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
            _logger.LogDebug($"ReadGroup() returned {targetGroup}");
            return targetGroup;
        }

        // <summary>
        // Writes group information.
        // <param name="index">EWS (index-1) is the group index</param>
        // <param name="group">Target group</param>
        private void WriteGroup(int index, GroupValue group)
        {
            _logger.LogDebug($"WriteGroup({index}, group) started");

            // Every field is attempted even after a failure, and one exception at the end reports
            // them together, so earlier writes stay applied. Access level is sent as 1 for
            // administrator and 0 otherwise; IsUser is not consulted.
            int errorCount = 0;
            StringBuilder result = new StringBuilder();
            // Admin
            if (!SendSetMessage(MIB.KmGroupAuthorizationAccessLevel(index), group.IsAdministrator ? 1 : 0))
            {
                errorCount++;
                result.Append("IsAdministrator,\n");
            }
            // RestrPrintBlackAndWhite
            if (SnmpController.GetModel().SupportPrintBlackAndWhite)
            {
                // Restriction flags are inverted for the device: true is sent as 0 and false as 1,
                // matching ReadGroup's test for 0.
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionPrintMono(index), group.RestrPrintBlackAndWhite ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrPrintBlackAndWhite,\n");
                }
            }
            // RestrPrintFullColor
            if (SnmpController.GetModel().SupportPrintFullColor)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionPrintFullColor(index), group.RestrPrintFullColor ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrPrintFullColor,\n");
                }
            }
            // RestrCopyBlackAndWhite
            if (SnmpController.GetModel().SupportCopyBlackAndWhite)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyMono(index), group.RestrCopyBlackAndWhite ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrCopyBlackAndWhite,\n");
                }
            }
            // RestrCopySingleColor
            if (SnmpController.GetModel().SupportCopySingleColor)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopySingleColor(index), group.RestrCopySingleColor ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrCopySingleColor,\n");
                }
            }
            // RestrCopyFullColor
            if (SnmpController.GetModel().SupportCopyFullColor)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyFullColor(index), group.RestrCopyFullColor ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrCopyFullColor,\n");
                }
            }
            // RestrFaxTx
            if (SnmpController.GetModel().SupportFaxTx)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionFaxTx(index), group.RestrFaxTx ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrFaxTx,\n");
                }
            }
            // RestrSend
            if (SnmpController.GetModel().SupportSend)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionSend(index), group.RestrSend ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrSend,\n");
                }
            }
            // RestrStoreInBox
            if (SnmpController.GetModel().SupportStoreInBox)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionStoringBox(index), group.RestrStoreInBox ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrStoreInBox,\n");
                }
            }
            // RestrStoringInMemory
            if (SnmpController.GetModel().SupportStoringInMemory)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionStoringMemory(index), group.RestrStoringInMemory ? 0 : 1))
                {
                    errorCount++;
                    result.Append("RestrStoringInMemory,\n");
                }
            }
            // RestrCopyPrintDuplex
            if (SnmpController.GetModel().SupportCopyDuplex)
            {
                // Duplex keeps direct polarity, true sent as 1, and EcoPrint below does the same,
                // as ReadGroup expects.
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyPrintDuplex(index), group.RestrCopyPrintDuplex ? 1 : 0))
                {
                    errorCount++;
                    result.Append("RestrCopyPrintDuplex,\n");
                }
            }
            // RestrCopyPrintCombination
            if (SnmpController.GetModel().SupportCopyCombination)
            {
                // Off is sent as 0, Permit_2_1_and_4_1_only as 1, and any other value,
                // Permit_4_1_only included, as 2.
                if (group.RestrCopyPrintCombination == PrintCombinationRestriction.Off)
                {
                    if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyPrintCombination(index), 0))
                    {
                        errorCount++;
                        result.Append("RestrCopyPrintCombination,\n");
                    }
                }
                else if (group.RestrCopyPrintCombination == PrintCombinationRestriction.Permit_2_1_and_4_1_only)
                {
                    if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyPrintCombination(index), 1))
                    {
                        errorCount++;
                        result.Append("RestrCopyPrintCombination,\n");
                    }
                }
                else
                {
                    if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyPrintCombination(index), 2))
                    {
                        errorCount++;
                        result.Append("RestrCopyPrintCombination,\n");
                    }
                }
            }
            // RestrCopyPrintEcoPrint
            if (SnmpController.GetModel().SupportCopyEcoPrint)
            {
                if (!SendSetMessage(MIB.KmGroupAuthorizationRestrictionCopyPrintEcoPrint(index), group.RestrCopyPrintEcoPrint ? 1 : 0))
                {
                    errorCount++;
                    result.Append("RestrCopyPrintEcoPrint,\n");
                }
            }
            // ID and name are written only for slots other than index 1, so the Other group keeps
            // its device identity. Both come after the permission fields.
            if (index != 1)
            {
                // IDs above int.MaxValue are sent as negative ints with the same bits, e.g.
                // 4294967295 as -1.
                if (!SendSetMessage(MIB.KmGroupAuthorizationInfoId(index), UIntToInt(group.Id)))
                {
                    errorCount++;
                    result.Append("Id,\n");
                }
                if (!SendSetMessage(MIB.KmGroupAuthorizationInfoName(index), group.Name))
                {
                    errorCount++;
                    result.Append("Name,\n");
                }
            }

            _logger.LogDebug($"WriteGroup(): errorCount = {errorCount}, error properties: {result}");

            if (errorCount > 0)
            {
                // A single exception covers any number of failed fields; the log line above lists
                // which ones failed.
                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }

            _logger.LogDebug("WriteGroup() finished");
        }

        // <summary>
        // Get index by unique ID.
        // <param name="ID">group.Id</param>
        // <returns>-2 - too many groups
        //          -1 - not found
        private int GetIndexById(uint ID)
        {
            _logger.LogDebug($"GetIndexById({ID}) started");

            // Same slot range as InitialLoad: device indices 1 through MaxGroups+1, e.g. 1 to 21
            // for a limit of 20.
            int maxGroups = GetMaxGroupsCount() + 1;
            int i = 1;

            for (i = 1; i <= maxGroups; ++i)
            {
                long groupID = SendGetUIntMessage(MIB.KmGroupAuthorizationInfoId(i));
                // A negative reading is taken as the end of the occupied slots. Breaking here
                // keeps i within range, so the result becomes -1 rather than -2.
                if (groupID < 0)
                {
                    break;
                }

                // groupID is a long from an unsigned read, so the comparison with the uint ID is
                // exact even for IDs above int.MaxValue.
                if (groupID == ID)
                {
                    _logger.LogDebug($"GetIndexById(): returned {i}");
                    return i;
                }
            }

            // i exceeds maxGroups only when the loop ran to completion without a gap or a match,
            // so every probed slot held some other ID.
            if (i > maxGroups)
            {
                _logger.LogDebug($"GetIndexById(): (too many groups) i == {i}. Returned result -2");
                return -2;
            }

            _logger.LogDebug($"GetIndexById() returned -1");
            return -1;
        }

        /// <summary>
        /// Reinterprets a signed 32-bit value as unsigned: non-negatives are unchanged and
        /// negatives map to 2^32 + value, e.g. -1 to 4294967295 and int.MinValue to 2147483648.
        /// ReadGroup applies it to IDs parsed from the device.
        /// </summary>
        public static uint IntToUInt(int value)
        {
            uint result;
            if (value >= 0)
            {
                result = (uint)value;
            }
            else
            {
                // 4294967295 + value + 1 equals 2^32 + value and is computed in long so it cannot
                // overflow; for -5 it gives 4294967291.
                result = (uint)(4294967295L + (long)value + 1L);
            }
            return result;
        }
        /// <summary>
        /// Inverse of IntToUInt, used whenever an ID is sent to the device: values up to
        /// int.MaxValue are unchanged and larger ones wrap to negatives, e.g. 2147483648 becomes
        /// -2147483648.
        /// </summary>
        public static int UIntToInt(uint value)
        {
            int result;
            if (value <= 2147483647U)
            {
                result = (int)value;
            }
            else
            {
                // unchecked stops the cast from throwing in a checked context and yields value
                // minus 2^32; for 4294967295 that is -1.
                result = unchecked((int)value);
            }
            return result;
        }
    }
}
