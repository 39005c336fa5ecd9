/*
 * Reads a device's firmware versions, compares them with a package, checks whether a device fits a
 * package, and runs one upgrade while relaying its progress. Versions come either live over SNMP
 * through the device accessor or from a stored DeviceFirmware record. For multi-part types, both
 * paths turn the package's colon-separated Category into one 16-character entry per part, joined
 * with ':', and CompareFirmwareVersion logic "D" lines these up by position. UpgradeDevice calls
 * Upgrade, which sets UpgradeInProgress, logs in and hands over to FirmwareController. The
 * controller's progress comes back through FwControllerProgressReport to OnUpgradeProgress, which
 * stays silent until that flag is set.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using ModelHandler = OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling.ModelHandler;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System.Threading.Tasks;
using OBROVIK.AccessDevice.DeviceController.Session;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade
{
    /// <summary>
    /// Each instance has its own event subscribers, UpgradeInProgress flag and address map.
    /// FirmwareUpgrader.GetFirmwareVersion creates a new instance for every read. That instance
    /// never runs Upgrade, so its flag stays false and it raises no progress events.
    /// </summary>
    public class FirmwareUpgradeService : IFirmwareUpgradeService
    {
        #region Members

        /// <summary>
        /// The logger is resolved on first use of Log. The constructor already uses it, so it is
        /// resolved when the service is created.
        /// </summary>
        private readonly Lazy<ILogger<FirmwareUpgradeService>> lazyLogger = IoC.Instance().GetLazy<ILogger<FirmwareUpgradeService>>();
        /// <summary>
        /// Maps a result address to the address the progress handler writes in its place. Keys use
        /// the default ordinal, case-sensitive string comparison. With no entries, every result key
        /// reaches listeners unchanged.
        /// </summary>
        private readonly Dictionary<string, string> alternativeAddresses = new Dictionary<string, string>();
        /// <summary>
        /// A single encryption instance is shared by all service instances and is used to decrypt
        /// stored passwords.
        /// </summary>
        private static IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// Firmware upgrade completed event ID
        /// </summary>
        public const string FIRMWARE_UPGRADE_COMPLETED_EVENT = "FIRMWARE_UPGRADE_COMPLETED";

        #endregion Members

        #region Constructors
        /// <summary>
        /// Reading Log here resolves the lazy logger through IoC, so IoC must be able to supply
        /// ILogger&lt;FirmwareUpgradeService&gt; before any instance is created. The base upgrader
        /// creates one instance for every version read, so this line is logged once per read.
        /// </summary>
        public FirmwareUpgradeService()
        {
            Log.LogDebug("FirmwareUpgradeService instantiated");
        }
        #endregion Constructors
        #region Public properties

        /// <summary>
        /// The first access resolves the Lazy value, and every later access returns that same
        /// logger.
        /// </summary>
        public ILogger<FirmwareUpgradeService> Log => lazyLogger.Value;

        #endregion Public properties

        #region Private methods

        /// <summary>
        /// Rewrites each result key whose address has an entry in alternativeAddresses to the
        /// mapped address, keeping its type and index, before listeners see the results.
        /// </summary>
        private void FwControllerProgressReport(Firmware firmware, UpgradeTarget target, UpgradeProgress progress)
        {
            // target must not be null, because this log line and the event arguments below both
            // read its members.
            Log.LogDebug("FirmwareUpgradeService.fwController_ProgressReport(): STARTED: target = {0}, progress = {1}", target.Address, progress.Message);

            // The query selects every result whose key address has an entry in
            // alternativeAddresses. Results for other addresses keep their keys.
            foreach (var keyToUpgrade in
                    from result in firmware.Results
                    where alternativeAddresses.ContainsKey(result.Key.Address)
                    select result.Key)
            {
                // The value is taken before its key is removed, then stored again under the
                // rewritten key.
                var value = firmware.Results[keyToUpgrade];
                firmware.Results.Remove(keyToUpgrade);
                // Only the address changes; type and index are copied. For example, with "A"
                // mapped to "B", the key (A, type, 2) becomes (B, type, 2). If a key with the
                // rewritten address already exists, the indexer overwrites its value.
                firmware.Results[new FirmwareResultKey(alternativeAddresses[keyToUpgrade.Address], keyToUpgrade.Type, keyToUpgrade.Index)] = value;
            }

            // Logged after the rewrite, so the log shows the keys that listeners will receive.
            LogFirmwareResults("FirmwareUpgradeService.fwController_ProgressReport()", firmware);

            // These arguments take id, model name and address from the target and carry the target
            // itself. The start event in Upgrade has no target attached. Message and percentage
            // are copied from the controller's progress.
            var e = new UpgradeEventArgs(firmware, target.Id, target.ModelName, target.Address, target)
            {
                Message = progress.Message,
                Percentage = progress.Percentage
            };

            Log.LogDebug("FirmwareUpgradeService.fwController_ProgressReport(): Firing upgradeProgress(): {0} {1} {2}% {3}", target.Address, e.Message, e.Percentage, e.Name);

            // Passes through the UpgradeInProgress gate. A service that never started an upgrade
            // drops the event, even though the key rewrite above has already changed
            // firmware.Results.
            UpgradeProgress(e);

            Log.LogDebug("FirmwareUpgradeService.fwController_ProgressReport(): FINISHED");
        }

        /// <summary>
        /// Writes one debug line per result: the key's address, type and index, and the value's
        /// result, message and device version. Nothing is written when Results is empty.
        /// </summary>
        private void LogFirmwareResults(string prefix, Firmware firmware)
        {
            foreach (var kvp in firmware.Results)
            {
                Log.LogDebug("{0}: FirmwareResult: {1} {2} {3} -> {4} {5} {6}", prefix, kvp.Key.Address, kvp.Key.Type, kvp.Key.Index, kvp.Value.Result, kvp.Value.Message, kvp.Value.DeviceVersion);
            }
        }

        #endregion Private methods

        #region Virtual methods
        /// <summary>
        /// Occurs when upgrade progress
        /// </summary>
        public event EventHandler<UpgradeEventArgs> OnUpgradeProgress;
        /// <summary>
        /// Raises the <see cref="OnUpgradeProgress" /> event.
        /// </summary>
        /// <param name="e">The <see cref="UpgradeEventArgs"/> instance containing the event data.</param>
        private void UpgradeProgress(UpgradeEventArgs e)
        {
            // Subscribers are not called before Upgrade sets this flag. The null-conditional call
            // makes an event with no subscribers a no-op.
            if (UpgradeInProgress)
            {
                OnUpgradeProgress?.Invoke(this, e);
            }
        }
        #endregion Virtual methods

        #region IFirmwareUpgradeService Members
        /// <summary>
        /// The setter is private, so only this class changes the flag. Upgrade sets it to true as
        /// its first step.
        /// </summary>
        public bool UpgradeInProgress { get; private set; }

        /// <summary>
        /// Reads the generation from the first element of the property vector. The value is parsed
        /// as an enum name or number, so an unknown value makes Enum.Parse throw. The default
        /// DeviceGeneration is returned when the request fails or returns no vector.
        /// </summary>
        public DeviceGeneration GetDeviceGeneration(string modelName, string ip)
        {
            // DeviceGeneration is parsed with Enum.Parse and cast back, so it is an enum. new
            // gives its zero value, which is what the method returns when no vector is read.
            var deviceGeneration = new DeviceGeneration();
            // Creating a controller
            var controller = DeviceController.DeviceController.GetController(modelName, new AdaptorParams(ip));
            // The numeric property id is passed through unchanged. A null result passes the cast
            // and is handled below. A result of any other type makes the cast throw
            // InvalidCastException.
            var requestResult = (RequestResult)controller.GetProperty(2105152);
            if (requestResult != null && !requestResult.isError() && requestResult.VectorValue != null)
            {
                // Only the first element is used. A vector with no elements makes this index
                // throw.
                var rValue = requestResult.VectorValue[0].ToString();
                // Enum.Parse is case-sensitive here. It accepts a numeric string even when no
                // named member has that value.
                deviceGeneration = (DeviceGeneration)Enum.Parse(typeof(DeviceGeneration), rValue);
            }
            return deviceGeneration;
        }

        /// <summary>
        /// All three strings are required, and compLogic picks the rule case-insensitively. In
        /// every rule, positive means the device version is newer than the package, zero means
        /// equal and negative means older. Only the sign carries meaning, not the size.
        /// </summary>
        public int CompareFirmwareVersion(string compLogic, string currentVersion, string firmwareVersion)
        {
            if (compLogic == null)
            {
                throw new ArgumentNullException("compLogic");
            }

            if (currentVersion == null)
            {
                throw new ArgumentNullException("currentVersion");
            }

            if (firmwareVersion == null)
            {
                throw new ArgumentNullException("firmwareVersion");
            }

            Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): STARTED: [{0}] [{1}] [{2}]", compLogic, currentVersion, firmwareVersion);

            // Starts at -1, so rule "A" returns -1 when the loop never runs. This happens, for
            // example, when nothing follows "Ver " in the device version or the package version is
            // empty.
            var result = -1;
            // Logic "A" compares dot-separated numeric components from left to right and returns
            // the first difference. A positive result means the device is newer than the package,
            // zero means equal, and negative means older. Values are compared as numbers, not as
            // text. For example, current "IB-23 Ver 2.10" against package "2.9" reduces to "2.10"
            // against "2.9": 2 equals 2, then 10 - 9 = 1, so the result is positive.
            if (compLogic.Equals("A", StringComparison.OrdinalIgnoreCase))
            {
                // A current version that does not contain "IB-2" cannot be compared, so it is
                // reported as older (-1).
                if (currentVersion.IndexOf("IB-2") < 0)
                {
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: -1");
                    return -1;
                }

                // cStart and fStart hold the position of the next '.' in each remaining string, or
                // -1 when the current component is the last one.
                var cStart = 0;
                var fStart = 0;
                // Everything before "IB-2" is dropped, and everything up to and including "Ver "
                // is dropped when that marker exists, so only the version numbers remain.
                currentVersion = currentVersion.Substring(currentVersion.IndexOf("IB-2"));
                if (currentVersion.IndexOf("Ver ") >= 0)
                {
                    currentVersion = currentVersion.Substring(currentVersion.IndexOf("Ver ") + "Ver ".Length);
                }

                // " Beta" becomes an extra component of -2, so a beta component sorts below any
                // non-negative number in the same position. For example, "1.2 Beta" against
                // "1.2.0" becomes "1.2.-2." against "1.2.0", and -2 - 0 = -2.
                currentVersion = currentVersion.Replace(" Beta", ".-2.");
                // The package version is not cut at "IB-2" or "Ver ". It must therefore hold only
                // the dotted numbers to line up with the trimmed device version.
                firmwareVersion = firmwareVersion.Replace(" Beta", ".-2.");
                // The loop stops as soon as either string runs out. A version that is only a
                // longer form of the other therefore compares equal. For example, "1.2" against
                // "1.2.5" returns 0.
                while (!string.IsNullOrEmpty(currentVersion) && !string.IsNullOrEmpty(firmwareVersion))
                {
                    cStart = currentVersion.IndexOf('.');
                    fStart = firmwareVersion.IndexOf('.');
                    // With no '.' left, the whole rest of the string is the component.
                    var curComponent = currentVersion.Substring(0, cStart >= 0 ? cStart : currentVersion.Length);
                    var fComponent = firmwareVersion.Substring(0, fStart >= 0 ? fStart : firmwareVersion.Length);
                    // Each component is cut at its first character that is neither a digit nor
                    // '-'. For example, "10a" counts as 10.
                    for (var i = 0; i < curComponent.Length; i++)
                    {
                        // '-' is accepted at any position. A component such as "1-2" or a lone "-"
                        // survives the cut, and int.Parse then throws FormatException.
                        if ("-0123456789".IndexOf(curComponent[i]) < 0)
                        {
                            // Everything from the first other character on is dropped. For
                            // example, "2b7" counts as 2, and the 7 is never compared.
                            curComponent = curComponent.Substring(0, i);
                            break;
                        }
                    }

                    for (var i = 0; i < fComponent.Length; i++)
                    {
                        if ("-0123456789".IndexOf(fComponent[i]) < 0)
                        {
                            // The package component is cut by the same rule.
                            fComponent = fComponent.Substring(0, i);
                            break;
                        }
                    }

                    // A component with no leading digits counts as -1, so it sorts below 0.
                    var curVal = curComponent.Length > 0 ? int.Parse(curComponent) : -1;
                    // int.Parse throws OverflowException for a component outside the int range,
                    // such as an eleven-digit number.
                    var fVal = fComponent.Length > 0 ? int.Parse(fComponent) : -1;
                    result = curVal - fVal;
                    if (result != 0)
                    {
                        Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                        return result;
                    }

                    // Both strings move past their '.'. A trailing '.' leaves an empty string,
                    // which ends the loop. For "2.10" against "2.9", the first pass compares 2
                    // with 2 and leaves "10" and "9" for the second pass.
                    currentVersion = cStart >= 0 ? currentVersion.Substring(cStart + 1) : string.Empty;
                    firmwareVersion = fStart >= 0 ? firmwareVersion.Substring(fStart + 1) : string.Empty;
                }

                // Reached only when every compared component was equal or the loop never ran, so
                // the result is either 0 or the starting -1.
                Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                return result;
            }
            else if (compLogic.Equals("B", StringComparison.OrdinalIgnoreCase))
            {
                // Logic "B" reads fixed character positions from the "000_0000.000.000" layout.
                // Positions 4-7 hold the date, 9-11 the OS version and 13-15 the firmware version.
                // Strings shorter than 16 characters are reported as older (-1).
                if (currentVersion.Length < 16 || firmwareVersion.Length < 16)
                {
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: -1");
                    return -1;
                }

                // The separators at positions 3, 8 and 12 are not checked, and characters after
                // the 16th are ignored. For example, current "ABC_1234.105.020" against package
                // "ABC_1230.205.019" gives OS fields "005" and "005", which are equal. Firmware
                // "020" against "019" then gives a positive result.
                var curDate = currentVersion.Substring(4, 4);
                var curOsVersion = currentVersion.Substring(9, 3);
                var curFwVersion = currentVersion.Substring(13, 3);
                var fwDate = firmwareVersion.Substring(4, 4);
                var fwOsVersion = firmwareVersion.Substring(9, 3);
                var fwFwVersion = firmwareVersion.Substring(13, 3);
                // The first character of the OS field is replaced by '0', so only its last two
                // characters affect the result.
                curOsVersion = "0" + curOsVersion.Substring(1, curOsVersion.Length - 1);
                fwOsVersion = "0" + fwOsVersion.Substring(1, fwOsVersion.Length - 1);
                // The fields are compared as case-insensitive text in the order OS, firmware,
                // date. This only orders correctly because every field has the same fixed width.
                // The sign of the result follows string.Compare, not a numeric difference.
                result = string.Compare(curOsVersion, fwOsVersion, true);
                // A difference in the OS field decides the result at once, whatever the firmware
                // and date fields hold.
                if (result != 0)
                {
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                    return result;
                }

                result = string.Compare(curFwVersion, fwFwVersion, true);
                if (result != 0)
                {
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                    return result;
                }

                // The date decides only when the OS and firmware fields are equal. Three equal
                // fields give 0.
                result = string.Compare(curDate, fwDate, true);

                Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                return result;
            }
            else if (compLogic.Equals("C", StringComparison.OrdinalIgnoreCase))
            {
                // Logic "C" compares only the part after the first '.', one character at a time. A
                // version with no '.' or with '.' as its last character is reported as older (-1).
                currentVersion = currentVersion.Trim();
                firmwareVersion = firmwareVersion.Trim();
                if (currentVersion.IndexOf(".") < 0 || currentVersion.IndexOf(".") >= (currentVersion.Length - 1))
                {
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: -1");
                    return -1;
                }

                if (firmwareVersion.IndexOf(".") < 0 || firmwareVersion.IndexOf(".") >= (firmwareVersion.Length - 1))
                {
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: -1");
                    return -1;
                }

                // Only the first '.' acts as a separator; a later '.' is compared as a non-digit,
                // -1. For example, "A.1.2" against "A.12": 1 equals 1, then '.' gives -1 against
                // 2, so the result is -3.
                var cVersion = currentVersion.Substring(currentVersion.IndexOf(".") + 1);
                var fVersion = firmwareVersion.Substring(firmwareVersion.IndexOf(".") + 1);
                // This holds the longer of the two lengths, so the loop also covers the extra
                // characters of the longer version.
                var minLen = cVersion.Length > fVersion.Length ? cVersion.Length : fVersion.Length;
                for (var i = 0; i < minLen; i++)
                {
                    int ci, fi;
                    // A value of -2 never equals a digit or -1. The comparison therefore stops at
                    // the first position where only one side still has a character.
                    if (i >= cVersion.Length)
                    {
                        // A missing character counts as -2 and a non-digit counts as -1, so both
                        // sort below every digit. For example, "V.123" against "V.13": 1 equals 1,
                        // then 2 - 3 = -1. Likewise, "V.12" against "V.120" gives -2 - 0 = -2.
                        ci = -2;
                    }
                    else
                    {
                        // A digit maps to 0 through 9 by subtracting '0'.
                        ci = "0123456789".IndexOf(cVersion[i]) < 0 ? -1 : cVersion[i] - '0';
                    }

                    if (i >= fVersion.Length)
                    {
                        fi = -2;
                    }
                    else
                    {
                        fi = "0123456789".IndexOf(fVersion[i]) < 0 ? -1 : fVersion[i] - '0';
                    }

                    // The checks above leave at least one character after each '.', so the loop
                    // runs at least once and always replaces the starting -1. All positions equal
                    // gives 0.
                    if ((result = ci - fi) != 0)
                    {
                        break;
                    }
                }

                Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                return result;
            }
            else if (compLogic.Equals("D", StringComparison.OrdinalIgnoreCase))
            {
                // Logic "D" expects the colon-joined strings built by GetDeviceFirmwareVersion.
                // Entries are matched by position, so both strings must list their categories in
                // the same order. The package string must have at least as many entries as the
                // current one.
                if (string.IsNullOrEmpty(currentVersion))
                {
                    // An empty device version gives -1. An empty package version splits into one
                    // empty entry, and the fixed-position reads below then throw
                    // ArgumentOutOfRangeException.
                    Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: -1");
                    return -1;
                }

                // Empty entries are not dropped here. n entries need n-1 colons in each string,
                // matching the joins made by GetDeviceFirmwareVersion and
                // GetDeviceFirmwareVersionFromDb.
                var curVersionList = currentVersion.Split(':');
                var fwVersionList = firmwareVersion.Split(':');
                // These stay empty unless an entry contains ';'. When neither string has such an
                // entry, the language loop after this one does nothing.
                var curOpVersionList = new string[] { };
                var fwOpVersionList = new string[] { };
                // result restarts at 0, so two strings whose entries are all equal give 0.
                result = 0;
                // Entries are taken by position: entry i of the device string is compared only
                // with entry i of the package string.
                for (var index = 0; index < curVersionList.Length; index++)
                {
                    // An entry containing ';' is a list of optional-language versions. It is not
                    // compared by position; it is saved and matched by language code after this
                    // loop.
                    if (curVersionList[index].Contains(";") || fwVersionList[index].Contains(";"))
                    {
                        // If several entries contain ';', only the last one's lists are kept for
                        // the language pass.
                        curOpVersionList = curVersionList[index].Split(';');
                        fwOpVersionList = fwVersionList[index].Split(';');
                        continue;
                    }

                    // Every non-language entry in both strings needs at least 16 characters. The
                    // placeholder used for missing parts meets that.
                    var curDate = curVersionList[index].Substring(4, 4);
                    var curOsVersion = curVersionList[index].Substring(9, 3);
                    var curFwVersion = curVersionList[index].Substring(13, 3);
                    var fwDate = fwVersionList[index].Substring(4, 4);
                    var fwOsVersion = fwVersionList[index].Substring(9, 3);
                    var fwFwVersion = fwVersionList[index].Substring(13, 3);
                    // version is not number
                    if (fwOsVersion.Any(char.IsLetter) || fwFwVersion.Any(char.IsLetter))
                    {
                        // Setting -1 overrides any earlier positive result, and only a later
                        // positive difference can restore one. It is set before this entry's own
                        // comparison, so this entry can still make the result positive.
                        result = -1;
                    }

                    curOsVersion = "0" + curOsVersion.Substring(1, curOsVersion.Length - 1);
                    fwOsVersion = "0" + fwOsVersion.Substring(1, fwOsVersion.Length - 1);
                    // The fields are compared in the order OS, firmware, date, as in rule "B".
                    var tempValue = string.Compare(curOsVersion, fwOsVersion, true);
                    if (tempValue == 0)
                    {
                        tempValue = string.Compare(curFwVersion, fwFwVersion, true);
                    }

                    if (tempValue == 0)
                    {
                        tempValue = string.Compare(curDate, fwDate, true);
                    }
                    
                    // The first nonzero difference is kept, but any later positive difference
                    // replaces it. One newer component is therefore enough to make the whole
                    // result positive.
                    if (tempValue != 0)
                    {
                        // For example, entries that compare as -1 then +1 give +1. +1 then -1
                        // stays +1, and -1 then -3 stays -1.
                        if (result == 0 || tempValue > 0)
                        {
                            result = tempValue;
                        }
                    }
                }

                // Language pieces are split without removing empty entries. Every piece, including
                // an empty one after a trailing ';', therefore needs at least 16 characters. Each
                // device piece is compared with every package piece of the same code. Pieces with
                // no match add nothing.
                foreach (var cO in curOpVersionList)
                {
                    // Characters 6-7 of each language entry are its language code. Only entries
                    // with matching codes (compared case-insensitively) are compared, using the
                    // same field layout and the same rules as above.
                    var CLanguage = cO.Substring(6, 2);
                    foreach (var fO in fwOpVersionList)
                    {
                        var FLanguage = fO.Substring(6, 2);
                        // Both codes are upper-cased before comparing, so "ab" matches "AB".
                        if (CLanguage.ToUpper() == FLanguage.ToUpper())
                        {
                            var curDate = cO.Substring(4, 4);
                            var curOptVersion = cO.Substring(9, 3);
                            var curFwVersion = cO.Substring(13, 3);
                            var fwDate = fO.Substring(4, 4);
                            var fwOptVersion = fO.Substring(9, 3);
                            var fwFwVersion = fO.Substring(13, 3);
                            // version is not number
                            if (fwOptVersion.Any(char.IsLetter) || fwFwVersion.Any(char.IsLetter))
                            {
                                // The same rule as for positional entries applies: a letter in the
                                // package's fields forces -1 unless a later comparison is
                                // positive.
                                result = -1;
                            }

                            curOptVersion = "0" + curOptVersion.Substring(1, curOptVersion.Length - 1);
                            fwOptVersion = "0" + fwOptVersion.Substring(1, fwOptVersion.Length - 1);
                            var tempValue = string.Compare(curOptVersion, fwOptVersion, true);
                            if (tempValue == 0)
                            {
                                tempValue = string.Compare(curFwVersion, fwFwVersion, true);
                            }

                            if (tempValue == 0)
                            {
                                tempValue = string.Compare(curDate, fwDate, true);
                            }

                            if (tempValue != 0)
                            {
                                // Language pieces feed the same result as the positional entries.
                                // A newer language piece can therefore make the whole result
                                // positive.
                                if (result == 0 || tempValue > 0)
                                {
                                    result = tempValue;
                                }
                            }
                        }
                    }
                }

                Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: " + result);
                return result;
            }

            // An unrecognised comparison logic is reported as older (-1).
            Log.LogDebug("FirmwareUpgradeService.CompareFirmwareVersion(): RETURNING: -1");
            return -1;
        }

        /// <summary>
        /// Reads the version live over SNMP. For multi-part firmware types, the result is one entry
        /// per category in Category order, joined with ':'. This is the shape that logic "D" of
        /// CompareFirmwareVersion splits and aligns by position.
        /// </summary>
        public string GetDeviceFirmwareVersion(Firmware firmware, string modelName, SnmpParams snmpParams)
        {
            // firmware and snmpParams are required. modelName may be null and is passed unchanged
            // to the accessor reads that take it.
            if (firmware == null)
            {
                throw new ArgumentNullException("firmware");
            }

            if (snmpParams == null)
            {
                throw new ArgumentNullException("snmpParams");
            }

            Log.LogDebug("FirmwareUpgradeService.GetDeviceFirmwareVersion(): STARTED");

            // Stays empty for a Type that matches no branch, so such a firmware gets an empty
            // string rather than the placeholder.
            var retFWVer = string.Empty;
            // One accessor serves every read in this call.
            var accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            // Type is compared with string.Equals, which is ordinal and case-sensitive. A null
            // Type throws NullReferenceException.
            if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_IB2X))
            {
                // The single-value types return the reading as it is, with no placeholder for an
                // empty value.
                retFWVer = accessor.SnmpGetNICVersion(snmpParams);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_ONECPU))
            {
                retFWVer = accessor.SnmpGetSystemFirmware(snmpParams);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN))
            {
                retFWVer = accessor.SnmpGetSystemFirmware(snmpParams);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX))
            {
                retFWVer = accessor.SnmpGetFaxSystemFirmware(snmpParams);
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE2) || firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) || 
                     firmware.Type.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS) || firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2) ||
                     firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA) || firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE4) ||
                     Firmware.IsUnknownType(firmware.Type))
            {
                // Category is a colon-separated list of part names, and empty entries are dropped.
                // Names are matched case-insensitively, except "Sub Panel" and "OCR", which must
                // match exactly.
                var list = firmware.Category.Split(new string[] {":"}, StringSplitOptions.RemoveEmptyEntries);
                // Tracks whether an "Optional Language" category has already been read in this
                // call.
                var isFirstKM = true;
                // A matched category costs one SNMP read. A non-Optional category with table
                // indexes adds one more read per table.
                for (var index = 0; index < list.Length; index++)
                {
                    // A name that matches no branch leaves this empty. It then becomes the
                    // placeholder unless a table lookup below supplies a value.
                    var ver = string.Empty;
                    if (list[index].Equals("System", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetSystemFirmware(snmpParams);
                    }
                    else if (list[index].Equals("Fax", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFaxSystemFirmware(snmpParams);
                    }
                    else if (list[index].Equals("Network Interface", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetNICVersion(snmpParams);
                    }
                    else if (list[index].Equals("Scanner", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetScannerSystemFirmware(snmpParams);
                    }
                    else if (list[index].Equals("Panel", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetPanelSystemFirmware(snmpParams);
                    }
                    else if (list[index].Equals("Engine", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetEngineSystemFirmware(snmpParams);
                    }
                        // for alphard
                    else if (list[index].Equals("Motor", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetMotorFirmware(modelName, snmpParams);
                    }
                        // for alphard
                    else if (list[index].Equals("HighVolt", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetHighVoltFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Mailbox", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetMailbox3000Firmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Finisher 1000", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFinisher1000Firmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Finisher 3000 Main", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFinisher3000MainframeFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Feeder 3000", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFeeder3000Firmware(modelName, snmpParams);
                    }
                        // for alphard
                    else if (list[index].Equals("Sleep CPU", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetSleepFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Optional Language", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first "Optional Language" category is read. Later ones skip the
                        // append below as well, so they add no entry to the result.
                        if (!isFirstKM)
                        {
                            continue;
                        }

                        // When the package is not marked Optional, the panel language version is
                        // read. Otherwise the optional-languages version is tried first, and the
                        // panel value is used only if that comes back empty.
                        if (string.IsNullOrEmpty(firmware.Optional))
                        {
                            ver = accessor.SnmpGetPanelOptionalLanguageFirmware(modelName, snmpParams);
                        }
                        else
                        {
                            ver = accessor.SnmpGetOptionalLanguagesFirmware(modelName, snmpParams);
                            if (string.IsNullOrEmpty(ver))
                            {
                                ver = accessor.SnmpGetPanelOptionalLanguageFirmware(modelName, snmpParams);
                            }
                        }

                        // Set only after a read, so the first occurrence is the one read, wherever
                        // it sits in Category.
                        isFirstKM = false;
                    }
                    else if (list[index].Equals("Dictionary", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetPanelDictionaryFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Feeder 500", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFeeder500Firmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Finisher 3000 Middle", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFinisher3000MiddleFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Color Table", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetColorTableFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Color Table 2", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetColorTable2Firmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Copy Color Table 1", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetColorTable1ForCopyFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Copy Color Table 2", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetColorTable2ForCopyFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Browser", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetPanelBrowserFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Solution", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetSolutionFirmware(modelName, snmpParams);
                    }
                        // for mach range
                    else if (list[index].Equals("Document Processor", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetDocumentProcessorFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Feeder 500 ex", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFeeder500ExFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Sub Panel")) // for mach range
                    {
                        ver = accessor.SnmpGetSubPanelFirmware(modelName, snmpParams);
                    }
                        // for mach range
                    else if (list[index].Equals("OCR")) // for mach range
                    {
                        ver = accessor.SnmpGetOCRFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("ECM", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetECMFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Inner Finisher 300", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFinisher300InnerFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Common Paper Feeder", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFeederCommonFirmware(modelName, snmpParams);
                    }
                        // for ML-20425
                    else if (list[index].Equals("Finisher 1000/3000 Main", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFinisher10003000MainFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Optional Cassette", StringComparison.OrdinalIgnoreCase))
                    {
                        // The cassette readings are tried in the order 2, 3, 4, and the first
                        // non-empty one is used.
                        ver = accessor.SnmpGetOptionalCassette2Firmware(modelName, snmpParams);
                        if (string.IsNullOrEmpty(ver))
                        {
                            ver = accessor.SnmpGetOptionalCassette3Firmware(modelName, snmpParams);
                        }

                        if (string.IsNullOrEmpty(ver))
                        {
                            ver = accessor.SnmpGetOptionalCassette4Firmware(modelName, snmpParams);
                        }
                    }
                    else if (list[index].Equals("Product Line Platform", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetProductLinePlatformFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Panel Control App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetPanelControlSystemApp(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Extension Service Platform", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetExtensionServicePlatformFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Common Basic App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetCommonBasicAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("System Setting App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetSystemSettingAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Maintenance App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetMaintenaceAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Copy App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetCopyAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Print App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetPrintAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Send App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetSendAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Box App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetBoxAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Fax App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetFaxAppFirmware(modelName, snmpParams);
                    }
                        // for Package version information
                    else if (list[index].Equals("Web Page App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetWebPageAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Auth App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetAUTHAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("System", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetSystemFirmware(snmpParams);
                    }
                    else if (list[index].Equals("Service Cooperation App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetServiceCooperationAppFirmware(modelName, snmpParams);
                    }
                    else if (list[index].Equals("Package version information", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = accessor.SnmpGetPackageVersionInfo(modelName, snmpParams);
                    }

                    // for Package version information
                    var handler = ModelHandler.Instance;
                    // When this category has a non-empty index in KmFirmwareInfoTypes and the
                    // package is not Optional, the table reading replaces whatever was read above.
                    // The detail-table lookup runs after it, so the detail value wins when both
                    // apply.
                    var dictionaryKMFWInfoTypes = handler.KmFirmwareInfoTypes;
                    // MG-1417 IR-419
                    if (dictionaryKMFWInfoTypes.ContainsKey(list[index]))
                    {
                        // An entry with an empty index string counts as absent.
                        if (!string.IsNullOrEmpty(dictionaryKMFWInfoTypes[list[index]]))
                        {
                            // For a package marked Optional, the table readings are skipped and
                            // the branch reading above stands.
                            if (string.IsNullOrEmpty(firmware.Optional))
                            {
                                // This replaces ver even when the table reading is empty. The
                                // placeholder then follows, even if the branch above had read a
                                // value.
                                ver = accessor.SnmpGetFirmwareFromTable(modelName, snmpParams, dictionaryKMFWInfoTypes[list[index]]);
                            }
                        }
                    }

                    var dictionaryKMFWInfoDetailTypes = handler.KmFirmwareInfoDetailTypes;
                    if (dictionaryKMFWInfoDetailTypes.ContainsKey(list[index]))
                    {
                        if (!string.IsNullOrEmpty(dictionaryKMFWInfoDetailTypes[list[index]]))
                        {
                            if (string.IsNullOrEmpty(firmware.Optional))
                            {
                                // Runs after the table read, so a detail reading replaces it, even
                                // an empty one.
                                ver = accessor.SnmpGetFirmwareDetailsFromTable(modelName, snmpParams, dictionaryKMFWInfoDetailTypes[list[index]]);
                            }
                        }
                    }

                    // A missing part gets the all-zero placeholder. This keeps the entry count
                    // aligned with Category and keeps the fixed 16-character layout that the
                    // position-based comparisons read.
                    if (string.IsNullOrEmpty(ver))
                    {
                        ver = "000_0000.000.000"; // fixed digit
                    }

                    // A ':' goes before every entry except the first, so three parts give "a:b:c"
                    // and a single part has no separator.
                    if (retFWVer.Length > 0)
                    {
                        retFWVer += ":";
                    }

                    retFWVer += ver; // fixed digit
                }
            }

            // A result of n entries holds n-1 colons. An empty Category yields an empty string.
            Log.LogDebug("FirmwareUpgradeService.GetDeviceFirmwareVersion(): RETURNING: "+retFWVer);

            return retFWVer;
        }

        /// <summary>
        /// Builds the same string as GetDeviceFirmwareVersion, but from a stored DeviceFirmware
        /// record, with no device traffic. Any change to the category order or the placeholder must
        /// be made in both methods so that comparisons stay consistent.
        /// </summary>
        public string GetDeviceFirmwareVersionFromDb(Firmware firmware, DeviceFirmware deviceFirmware)
        {
            // No device is contacted. Every value comes from the record's fields and its stored
            // table strings.
            if (firmware == null)
            {
                throw new ArgumentNullException("firmware");
            }

            if (deviceFirmware == null)
            {
                throw new ArgumentNullException("deviceFirmware");
            }

            Log.LogDebug("FirmwareUpgradeService.GetDeviceFirmwareVersionFromDb(): STARTED");

            var retFWVer = string.Empty;
            // As in the live method, the single-value types return the stored field unchanged,
            // which may be null or empty.
            if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_IB2X))
            {
                retFWVer = deviceFirmware.NicFirmware;
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_ONECPU))
            {
                retFWVer = deviceFirmware.SystemFirmware;
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN))
            {
                retFWVer = deviceFirmware.SystemFirmware;
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX))
            {
                retFWVer = deviceFirmware.FaxSystemFirmware;
            }
            else if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE2) || firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) || 
                     firmware.Type.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS) || firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2) ||
                     firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA) || firmware.Type.Equals(Firmware.FIRMWARE_TYPE_WISECORE4) ||
                     Firmware.IsUnknownType(firmware.Type))
            {
                // Split exactly as in the live method, so both methods produce entries in the same
                // order for the same Category.
                var list = firmware.Category.Split(new string[] {":"}, StringSplitOptions.RemoveEmptyEntries);
                var isFirstKM = true;
                for (var index = 0; index < list.Length; index++)
                {
                    var ver = string.Empty;
                    if (list[index].Equals("System", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.SystemFirmware;
                    }
                    else if (list[index].Equals("Fax", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.FaxSystemFirmware;
                    }
                    else if (list[index].Equals("Network Interface", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.NicFirmware;
                    }
                    else if (list[index].Equals("Scanner", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ScannerFirmware;
                    }
                    else if (list[index].Equals("Panel", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.PanelFirmware;
                    }
                    else if (list[index].Equals("Engine", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.EngineFirmware;
                    }
                        // for alphard
                    else if (list[index].Equals("Motor", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.MotorFirmware;
                    }
                        // for alphard
                    else if (list[index].Equals("HighVolt", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.HighVoltFirmware;
                    }
                    else if (list[index].Equals("Mailbox", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Mailbox3000Firmware;
                    }
                    else if (list[index].Equals("Finisher 1000", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Finisher1000Firmware;
                    }
                    else if (list[index].Equals("Finisher 3000 Main", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Finisher3000MainframeFirmware;
                    }
                    else if (list[index].Equals("Feeder 3000", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Feeder3000Firmware;
                    }
                        // for alphard
                    else if (list[index].Equals("Sleep CPU", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.SleepFirmware;
                    }
                    else if (list[index].Equals("Optional Language", StringComparison.OrdinalIgnoreCase))
                    {
                        // Later "Optional Language" categories are skipped before the join, so
                        // they add no entry. This keeps this string aligned with the live one.
                        if (!isFirstKM)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(firmware.Optional))
                        {
                            ver = deviceFirmware.PanelOptionalLanguageFirmware;
                        }
                        else
                        {
                            // For Optional packages the stored multi-language field is preferred.
                            // The panel field is the fallback when it is null or empty.
                            ver = deviceFirmware.OptionalLanguagesFirmware;
                            if (string.IsNullOrEmpty(ver))
                            {
                                ver = deviceFirmware.PanelOptionalLanguageFirmware;
                            }
                        }

                        isFirstKM = false;
                    }
                    else if (list[index].Equals("Dictionary", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.PanelDictionaryFirmware;
                    }
                    else if (list[index].Equals("Feeder 500", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Feeder500Firmware;
                    }
                    else if (list[index].Equals("Finisher 3000 Middle", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Finisher3000MiddleFirmware;
                    }
                    else if (list[index].Equals("Color Table", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ColorFirmware1;
                    }
                    else if (list[index].Equals("Color Table 2", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ColorFirmware2;
                    }
                    else if (list[index].Equals("Copy Color Table 1", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ColorTable1ForCopyFirmware;
                    }
                    else if (list[index].Equals("Copy Color Table 2", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ColorTable2ForCopyFirmware;
                    }
                    else if (list[index].Equals("Browser", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.BrowserFirmware;
                    }
                    else if (list[index].Equals("Solution", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.SolutionFirmware;
                    }
                        // for mach range
                    else if (list[index].Equals("Document Processor", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.DocumentProcessorFirmware;
                    }
                    else if (list[index].Equals("Feeder 500 ex", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Feeder500ExFirmware;
                    }
                    else if (list[index].Equals("Sub Panel")) // for mach range
                    {
                        ver = deviceFirmware.SubPanelFirmware;
                    }
                        // for mach range
                    else if (list[index].Equals("OCR")) // for mach range
                    {
                        ver = deviceFirmware.OCRFirmware;
                    }
                    else if (list[index].Equals("ECM", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ECMFirmware;
                    }
                    else if (list[index].Equals("Inner Finisher 300", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Finisher300InnerFirmware;
                    }
                    else if (list[index].Equals("Common Paper Feeder", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.FeederCommonFirmware;
                    }
                        // for ML-20425
                    else if (list[index].Equals("Finisher 1000/3000 Main", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.Finisher10003000MainFirmware;
                    }
                    else if (list[index].Equals("Optional Cassette", StringComparison.OrdinalIgnoreCase))
                    {
                        // Cassette fields are tried in the order 2, 3, 4, like the live reads.
                        ver = deviceFirmware.OptionalCassette2Firmware;
                        if (string.IsNullOrEmpty(ver))
                        {
                            ver = deviceFirmware.OptionalCassette3Firmware;
                        }

                        if (string.IsNullOrEmpty(ver))
                        {
                            ver = deviceFirmware.OptionalCassette4Firmware;
                        }
                    }
                    else if (list[index].Equals("Product Line Platform", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ProductLinePlatform;
                    }
                    else if (list[index].Equals("Panel Control App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.PanelControlSystemApp;
                    }
                    else if (list[index].Equals("Extension Service Platform", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ExtensionServicePlatform;
                    }
                    else if (list[index].Equals("Common Basic App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.CommonBasicApp;
                    }
                    else if (list[index].Equals("System Setting App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.SystemSettingApp;
                    }
                    else if (list[index].Equals("Maintenance App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.MaintenaceApp;
                    }
                    else if (list[index].Equals("Copy App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.CopyApp;
                    }
                    else if (list[index].Equals("Print App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.PrintApp;
                    }
                    else if (list[index].Equals("Send App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.SendApp;
                    }
                    else if (list[index].Equals("Box App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.BoxApp;
                    }
                    else if (list[index].Equals("Fax App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.FaxApp;
                    }
                        // for Package version information
                    else if (list[index].Equals("Web Page App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.WebPageApp;
                    }
                    else if (list[index].Equals("Auth App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.AUTHApp;
                    }
                    else if (list[index].Equals("System", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ControllerFirmwarePackage;
                    }
                    else if (list[index].Equals("Service Cooperation App", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.ServiceCooperationApp;
                    }
                    else if (list[index].Equals("Package version information", StringComparison.OrdinalIgnoreCase))
                    {
                        ver = deviceFirmware.PackageVersionInfo;
                    }

                    // for Package version information
                    var handler = ModelHandler.Instance;
                    var dictionaryKMFWInfoTypes = handler.KmFirmwareInfoTypes;
                    // MG-1417 IR-419
                    if (dictionaryKMFWInfoTypes.ContainsKey(list[index]))
                    {
                        // The conditions match the live method: the category needs a non-empty
                        // index string, and the package must not be Optional.
                        if (!string.IsNullOrEmpty(dictionaryKMFWInfoTypes[list[index]]))
                        {
                            if (string.IsNullOrEmpty(firmware.Optional))
                            {
                                // If the stored table is empty, unreadable or lacks the index,
                                // GetVersionFromTable returns null, and the value read from the
                                // record is kept.
                                ver = GetVersionFromTable(dictionaryKMFWInfoTypes, list[index], deviceFirmware.FirmwareFromTable) ?? ver;
                            }
                        }
                    }

                    var dictionaryKMFWInfoDetailTypes = handler.KmFirmwareInfoDetailTypes;
                    if (dictionaryKMFWInfoDetailTypes.ContainsKey(list[index]))
                    {
                        if (!string.IsNullOrEmpty(dictionaryKMFWInfoDetailTypes[list[index]]))
                        {
                            if (string.IsNullOrEmpty(firmware.Optional))
                            {
                                // The detail table is consulted last, so a hit here replaces a
                                // value from the first table. A miss keeps whatever ver already
                                // held.
                                ver = GetVersionFromTable(dictionaryKMFWInfoDetailTypes, list[index], deviceFirmware.FirmwareDetailsFromTable) ?? ver;
                            }
                        }
                    }

                    // An empty stored field with no table hit becomes the placeholder, so the
                    // entry count still equals the number of categories read.
                    if (string.IsNullOrEmpty(ver))
                    {
                        ver = "000_0000.000.000"; // fixed digit
                    }

                    // Joined the same way as the live method, so logic "D" can compare a stored
                    // string with a live one.
                    if (retFWVer.Length > 0)
                    {
                        retFWVer += ":";
                    }

                    retFWVer += ver; // fixed digit
                }
            }

            Log.LogDebug("FirmwareUpgradeService.GetDeviceFirmwareVersionFromDb(): RETURNING: "+retFWVer);

            // For the same firmware, this string has the same entry count and order as
            // GetDeviceFirmwareVersion's; only the values can differ.
            return retFWVer;
        }

        /// <summary>
        /// Returns the stored version for one category. The simple firmware types return the raw
        /// field, which may be null or empty because no placeholder is applied to them. Unlike the
        /// two methods above, the table lookups here do not depend on the optional flag.
        /// </summary>
        public string GetPreviousVersion(string category, string version, string type, string optional, DeviceFirmware previous)
        {
            // type is required even for the single-value types. category and version are checked
            // before the type decides whether they are used.
            if (string.IsNullOrWhiteSpace(category) || string.IsNullOrWhiteSpace(version) || string.IsNullOrWhiteSpace(type))
            {
                // A blank category, version or type throws without a parameter name.
                throw new ArgumentNullException();
            }

            // The blank-argument check runs first, so blank arguments throw before a null record
            // is reported.
            if (previous == null)
            {
                throw new ArgumentNullException("previous");
            }

            Log.LogDebug("FirmwareUpgradeService.GetPreviousVersion(): STARTED");

            // The single-value types ignore category, version and optional.
            if (type.Equals(Firmware.FIRMWARE_TYPE_IB2X))
            {
                return previous.NicFirmware;
            }
            
            if (type.Equals(Firmware.FIRMWARE_TYPE_ONECPU))
            {
                return previous.SystemFirmware;
            }
            
            if (type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN))
            {
                return previous.SystemFirmware;
            }
            
            if (type.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX))
            {
                return previous.FaxSystemFirmware;
            }

            // A type outside every branch returns this empty string, because the placeholder step
            // is inside the multi-part branch.
            var ver = string.Empty;
            if (type.Equals(Firmware.FIRMWARE_TYPE_WISECORE2) ||
                type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) ||
                type.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS) ||
                type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2) ||
                type.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA) ||
                type.Equals(Firmware.FIRMWARE_TYPE_WISECORE4) ||
                Firmware.IsUnknownType(type))
            {
                // category is a single name, not a colon-separated list, so a list such as
                // "System:Fax" matches no branch.
                if (category.Equals("System", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.SystemFirmware;
                }
                else if (category.Equals("Fax", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.FaxSystemFirmware;
                }
                else if (category.Equals("Network Interface", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.NicFirmware;
                }
                else if (category.Equals("Scanner", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ScannerFirmware;
                }
                else if (category.Equals("Panel", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.PanelFirmware;
                }
                else if (category.Equals("Engine", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.EngineFirmware;
                }
                    // for alphard
                else if (category.Equals("Motor", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.MotorFirmware;
                }
                    // for alphard
                else if (category.Equals("HighVolt", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.HighVoltFirmware;
                }
                else if (category.Equals("Mailbox", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Mailbox3000Firmware;
                }
                else if (category.Equals("Finisher 1000", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Finisher1000Firmware;
                }
                else if (category.Equals("Finisher 3000 Main", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Finisher3000MainframeFirmware;
                }
                else if (category.Equals("Feeder 3000", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Feeder3000Firmware;
                }
                    // for alphard
                else if (category.Equals("Sleep CPU", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.SleepFirmware;
                }
                else if (category.Equals("Optional Language", StringComparison.OrdinalIgnoreCase))
                {
                    // optional plays the role of Firmware.Optional in the other two methods.
                    if (string.IsNullOrEmpty(optional))
                    {
                        ver = previous.PanelOptionalLanguageFirmware;
                    }
                    else
                    {
                        ver = previous.OptionalLanguagesFirmware;
                        if (string.IsNullOrEmpty(ver))
                        {
                            ver = previous.PanelOptionalLanguageFirmware;
                        }
                    }
                }
                else if (category.Equals("Dictionary", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.PanelDictionaryFirmware;
                }
                else if (category.Equals("Feeder 500", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Feeder500Firmware;
                }
                else if (category.Equals("Finisher 3000 Middle", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Finisher3000MiddleFirmware;
                }
                else if (category.Equals("Color Table", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ColorFirmware1;
                }
                else if (category.Equals("Color Table 2", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ColorFirmware2;
                }
                else if (category.Equals("Copy Color Table 1", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ColorTable1ForCopyFirmware;
                }
                else if (category.Equals("Copy Color Table 2", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ColorTable2ForCopyFirmware;
                }
                else if (category.Equals("Browser", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.BrowserFirmware;
                }
                else if (category.Equals("Solution", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.SolutionFirmware;
                }
                    // for mach range
                else if (category.Equals("Document Processor", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.DocumentProcessorFirmware;
                }
                else if (category.Equals("Feeder 500 ex", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Feeder500ExFirmware;
                }
                else if (category.Equals("Sub Panel")) // for mach range
                {
                    ver = previous.SubPanelFirmware;
                }
                    // for mach range
                else if (category.Equals("OCR")) // for mach range
                {
                    ver = previous.OCRFirmware;
                }
                else if (category.Equals("ECM", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ECMFirmware;
                }
                else if (category.Equals("Inner Finisher 300", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Finisher300InnerFirmware;
                }
                else if (category.Equals("Common Paper Feeder", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.FeederCommonFirmware;
                }
                    // for ML-20425
                else if (category.Equals("Finisher 1000/3000 Main", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.Finisher10003000MainFirmware;
                }
                else if (category.Equals("Optional Cassette", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.OptionalCassette2Firmware;
                    if (string.IsNullOrEmpty(ver))
                    {
                        ver = previous.OptionalCassette3Firmware;
                    }

                    if (string.IsNullOrEmpty(ver))
                    {
                        ver = previous.OptionalCassette4Firmware;
                    }
                }
                else if (category.Equals("Product Line Platform", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ProductLinePlatform;
                }
                else if (category.Equals("Panel Control App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.PanelControlSystemApp;
                }
                else if (category.Equals("Extension Service Platform", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ExtensionServicePlatform;
                }
                else if (category.Equals("Common Basic App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.CommonBasicApp;
                }
                else if (category.Equals("System Setting App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.SystemSettingApp;
                }
                else if (category.Equals("Maintenance App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.MaintenaceApp;
                }
                else if (category.Equals("Copy App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.CopyApp;
                }
                else if (category.Equals("Print App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.PrintApp;
                }
                else if (category.Equals("Send App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.SendApp;
                }
                else if (category.Equals("Box App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.BoxApp;
                }
                else if (category.Equals("Fax App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.FaxApp;
                }
                    // for Package version information
                else if (category.Equals("Web Page App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.WebPageApp;
                }
                else if (category.Equals("Auth App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.AUTHApp;
                }
                else if (category.Equals("System", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ControllerFirmwarePackage;
                }
                else if (category.Equals("Service Cooperation App", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.ServiceCooperationApp;
                }
                else if (category.Equals("Package version information", StringComparison.OrdinalIgnoreCase))
                {
                    ver = previous.PackageVersionInfo;
                }// for Package version information
                var handler = ModelHandler.Instance;
                var dictionaryKMFWInfoTypes = handler.KmFirmwareInfoTypes;
                // MG-1417 IR-419
                if (dictionaryKMFWInfoTypes.ContainsKey(category))
                {
                    // The lookups here run whenever the index string is non-empty. For an Optional
                    // package, a stored table value can therefore replace the field read above.
                    if (!string.IsNullOrEmpty(dictionaryKMFWInfoTypes[category]))
                    {
                        // A table miss returns null and keeps the field value. An empty string
                        // stored in the table does replace it and then becomes the placeholder.
                        ver = GetVersionFromTable(dictionaryKMFWInfoTypes, category, previous.FirmwareFromTable) ?? ver;
                    }
                }

                var dictionaryKMFWInfoDetailTypes = handler.KmFirmwareInfoDetailTypes;
                if (dictionaryKMFWInfoDetailTypes.ContainsKey(category))
                {
                    if (!string.IsNullOrEmpty(dictionaryKMFWInfoDetailTypes[category]))
                    {
                        ver = GetVersionFromTable(dictionaryKMFWInfoDetailTypes, category, previous.FirmwareDetailsFromTable) ?? ver;
                    }
                }

                // The stored optional-language value lists several languages separated by ';'. The
                // entry whose characters 6-7 equal those of the requested version is chosen. If
                // none match, the result becomes the placeholder.
                if (category.Equals("Optional Language", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(ver))
                {
                    // Empty pieces are dropped here, unlike the language split in rule "D".
                    var allLanguages = ver.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                    // version and every stored piece must have at least 8 characters, or Substring
                    // throws ArgumentOutOfRangeException. Unlike rule "D", the codes here are
                    // compared case-sensitively.
                    var language = version.Substring(6, 2);
                    // For example, pieces with codes "ab" and "cd" and a version with code "cd"
                    // return the second piece.
                    ver = allLanguages.FirstOrDefault(x => x.Substring(6, 2) == language);
                }

                if (string.IsNullOrEmpty(ver))
                {
                    ver = "000_0000.000.000"; //  fixed digit
                }
            }

            Log.LogDebug("FirmwareUpgradeService.GetPreviousVersion(): RETURNING: "+ver);
            // For the multi-part types the result is never empty. For the single-value types it
            // may be null or empty.
            return ver;
        }

        /// <summary>
        /// The table is a JSON object with integer keys and string values. The value mapped to the
        /// category in kmFwInfoTypes is parsed as the key. The method returns null for an empty
        /// table, JSON that fails deserialisation, a non-numeric index or a missing key, and
        /// callers then keep their own value.
        /// </summary>
        private string GetVersionFromTable(Dictionary<string,string> kmFwInfoTypes, string category, string table)
        {
            // A null or empty table string returns null at once, without logging.
            if(string.IsNullOrEmpty(table)) return null;

            Dictionary<int, string> table1 = null;

            try
            {
                // Keys must be integer strings. For example, the table {"3":"x"} with an index
                // string of "3" returns "x".
                table1 = JsonConvert.DeserializeObject<Dictionary<int, string>>(table);
            }
            catch (JsonSerializationException e)
            {
                // The message names GetDeviceFirmwareVersionFromDb whichever method called. After
                // logging, table1 stays null and the method returns null.
                Log.LogError($"FirmwareUpgradeService.GetDeviceFirmwareVersionFromDb(): {e}: {table}");
            }

            if (table1 != null)
            {
                int index;
                // Callers have already checked that the category is a key with a non-empty value,
                // so the indexer finds it. An index string such as "x" fails TryParse and gives
                // null.
                if (int.TryParse(kmFwInfoTypes[category], out index) && table1.ContainsKey(index))
                {
                    // The stored value is returned as it is. A null stored value also yields null,
                    // and the caller keeps its own value.
                    return table1[index];
                }
            }
            return null;
        }


        /// <summary>
        /// When deviceFirmware is given, the version comes from the stored record; otherwise the
        /// device is queried over SNMP. deviceVersion is set in both cases before any matching.
        /// </summary>
        public bool IsDeviceMatchesWithFirmware(FirmwareUpgradeModel device, Firmware firmware, out string deviceVersion, DeviceFirmware deviceFirmware)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            Log.LogDebug("IsDeviceMatchesWithFirmware(): STARTED, deviceID is {0}, modelName is [{1}]", device.DeviceId, device.ModelName);
            Log.LogDebug("IsDeviceMatchesWithFirmware(): firmware.Model is [{0}]", firmware.Model);
            // A supplied record takes priority, and the device is then not contacted for the
            // version.
            if (deviceFirmware != null)
            {
                deviceVersion = GetDeviceFirmwareVersionFromDb(firmware, deviceFirmware);
            }
            else
            {
                // device.AdaptorParams must not be null. A null SNMP parameter set makes
                // GetDeviceFirmwareVersion throw ArgumentNullException.
                deviceVersion = GetDeviceFirmwareVersion(firmware, device.ModelName, device.AdaptorParams.AdaptorSnmpParams);
            }

            // An IB2X package matches when the device's reported version starts with the package
            // Model, not when the model names match.
            if (firmware.Type.Equals(Firmware.FIRMWARE_TYPE_IB2X))
            {
                Log.LogDebug("IsDeviceMatchesWithFirmware(): IB2X case, deviceVersion is " + (deviceVersion??"<null>"));
                // For example, a package Model "IB-23" matches a device version "IB-23 Ver 2.10".
                // This StartsWith is case-sensitive and uses the current culture.
                return deviceVersion != null && deviceVersion.StartsWith(firmware.Model);
            }

            // For every other type, Model is a comma-separated list. A device matches when its
            // trimmed model name equals one entry exactly, with case-sensitive comparison.
            var models = new List<string>(firmware.Model.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries));
            // For example, Model "X1, X2" gives entries "X1" and " X2", and a device model " X2 "
            // matches the second after trimming; "x2" would not match.
            foreach (var model in models)
            {
                Log.LogDebug("IsDeviceMatchesWithFirmware(): Trying model [{0}]", model.Trim());
                // device.ModelName must not be null, since it is trimmed for each entry. A Model
                // with no entries skips the loop and returns false.
                if (model.Trim().Equals(device.ModelName.Trim()))
                {
                    Log.LogDebug("IsDeviceMatchesWithFirmware(): Match found. RETURNING True");
                    return true;
                }
            }

            Log.LogDebug("IsDeviceMatchesWithFirmware(): Match not found. RETURNING False");
            return false;
        }

        /// <summary>
        /// serverAgentInfo is not checked and is passed unchanged to the controller.
        /// </summary>
        public UpgradeResult UpgradeDevice(FirmwareUpgradeModel device, Firmware firmware, ServerAgentInfo serverAgentInfo)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (firmware == null)
            {
                throw new ArgumentNullException("firmware");
            }

            // The device, firmware and agent info are bundled into UpgradeParams for the private
            // Upgrade.
            return Upgrade(new UpgradeParams(device, firmware, serverAgentInfo));
        }

        /// <summary>
        /// The order is: report start, build the target, drop any cached session, log in, then
        /// upgrade. Dropping the session first forces a new login for this run.
        /// </summary>
        private UpgradeResult Upgrade(UpgradeParams parameters)
        {
            // Progress events are raised only while this flag is set, so it must be set before the
            // first UpgradeProgress call.
            UpgradeInProgress = true;
            var firmware = parameters.Firmware;

            Log.LogDebug("Initialize controller");
            // A new controller is created for every call, and this service subscribes to that
            // controller's progress event.
            IFirmwareController controller = new FirmwareController.FirmwareController();
            // Controller progress is routed through FwControllerProgressReport, which rebuilds the
            // event arguments from the controller's target and raises OnUpgradeProgress.
            controller.ProgressReport += FwControllerProgressReport;

            var device = parameters.Device;
            Log.LogDebug("Run upgrade for device. IP = "+ device.IpAddress);
            // A percentage of -1 with an empty message marks the start of the upgrade, before any
            // real progress is reported.
            var e = new UpgradeEventArgs(firmware, device.DeviceId, device.ModelName, device.IpAddress) { Message = string.Empty, Percentage = -1 };
            // This start event uses the constructor without a target, so listeners get no
            // UpgradeTarget with it, unlike the events relayed from the controller.
            UpgradeProgress(e);
            Log.LogDebug("Upgrade():  new UpgradeTarget");
            // The target copies address, id, model name and the four adaptor parameter sets, so
            // device.AdaptorParams must not be null.
            var upgradeTarget = new UpgradeTarget(device.IpAddress, device.DeviceId)
            {
                SnmpParams = device.AdaptorParams.AdaptorSnmpParams,
                TcpParams = device.AdaptorParams.AdaptorTcpParams,
                FtpParams = device.AdaptorParams.AdaptorFtpParams,
                SoapParams = device.AdaptorParams.AdaptorSoapParams,
                ModelName = device.ModelName,

            };
            Log.LogDebug("Upgrade():  before Thread.Sleep(1000);");

            // Together with the second sleep inside the try, about two seconds pass between the
            // start event and dropping the session.
            System.Threading.Thread.Sleep(1000);

            try
            {
                System.Threading.Thread.Sleep(1000);
                // Keyed by IP address. This runs inside the outer try, so a ConnectException
                // thrown here is reported as Failed_Connect.
                SessionCacheManager.Instance.DestroySession(device.IpAddress);
                ILoginController loginController = null;
                bool isAuthenticated = false;
                try
                {
                    Log.LogDebug("Upgrade():  before LoginController.GetLoginController() ");

                    // Getting the login controller, reading the generation and logging in share
                    // one catch. A failure in any of them is treated as a failed login.
                    loginController = LoginController.GetLoginController(device.AdaptorParams, device.ModelName, device.DeviceId);

                    Log.LogDebug("Upgrade():  after LoginController.GetLoginController() ");

                    var deviceGeneration = DeviceController.DeviceController.GetDeviceGeneration(device.ModelName);
                    // GDI3 devices are treated as authenticated without a login. SF devices log in
                    // at Administrator level, and all other devices at Login level.
                    if ("GDI3".Equals(deviceGeneration))
                    {
                        isAuthenticated = true;
                    }
                    else
                    {
                        // Login returns whether it succeeded. An exception from it goes to the
                        // catch below.
                        isAuthenticated = DeviceController.DeviceController.GetDeviceGeneration(device.ModelName).Equals("SF") ? loginController.Login(LoginController.LoginLevel.Level2) : loginController.Login(LoginController.LoginLevel.Level1);
                    }
                }
                catch (Exception exception)
                {
                    // Any exception ends here, including a connection failure. During login it
                    // therefore yields AccessDenied rather than the Failed_Connect of the outer
                    // catch.
                    Log.LogDebug("Upgrade(): Exception: ", exception);
                    isAuthenticated = false;
                }
                if (!isAuthenticated)
                {
                    Log.LogDebug($"FirmwareUpgradeService.Upgrade: Access denied for {device.DeviceId ?? string.Empty}. Reason: Authentication Error");
                    // The controller is not started in this case. The result has status
                    // AccessDenied and the message "Authentication Error".
                    return new UpgradeResult(OperationStatusInfo.AccessDenied,"Authentication Error");

                }
                Log.LogDebug("Access granted for {0}. Starting upgrade...", device.DeviceId);
                // The controller's result is returned unchanged. While it runs, its progress
                // reaches listeners through FwControllerProgressReport.
                return controller.Upgrade(firmware, upgradeTarget,parameters.ServerAgentInfo);
            }
            catch (ConnectException)
            {
                Log.LogDebug("FirmwareUpgradeService.Upgrade: Can't connect to " + device.IpAddress);
                return new UpgradeResult(OperationStatusInfo.Failed_Connect, "NoResponse");
            }
         }

        /// <summary>
        /// The returned query is deferred. Parsing and decryption run each time it is enumerated,
        /// and a non-numeric Port, NumRetries or Timeout makes int.Parse throw at that point.
        /// </summary>
        private static readonly DevicePropertiesEnum[] FirmwareInfoProperties =
        {
            DevicePropertiesEnum.ModelName, DevicePropertiesEnum.BaseModelName, DevicePropertiesEnum.IpAddress, DevicePropertiesEnum.SerialNumber,
            DevicePropertiesEnum.BrandName, DevicePropertiesEnum.Description, DevicePropertiesEnum.TcpIpPort, DevicePropertiesEnum.SnmpV3Password,
            DevicePropertiesEnum.SnmpRetries, DevicePropertiesEnum.SnmpV3UserName, DevicePropertiesEnum.SnmpV3AuthenticationMethod,
            DevicePropertiesEnum.CommandCenterPassword, DevicePropertiesEnum.SnmpTimeout, DevicePropertiesEnum.Password, DevicePropertiesEnum.UserName,
            DevicePropertiesEnum.UseSnmpV12, DevicePropertiesEnum.WriteCommunity, DevicePropertiesEnum.ReadCommunity, DevicePropertiesEnum.IsUseSSL,
            DevicePropertiesEnum.SnmpV3EncryptionType
        };

        /// <summary>
        /// deviceIds and the property list are passed to RestAPICallHelper.GetPropertyRows, and
        /// each returned row becomes one FirmwareUpgradeModel.
        /// </summary>
        public async Task<IEnumerable<FirmwareUpgradeModel>> GetDevicesFirmwareInfo(IEnumerable<string> deviceIds, string deviceServiceRoute)
        {

            // Every one of the 20 properties in FirmwareInfoProperties is read by the projection
            // below.
            var propertyRows = await RestAPICallHelper.GetPropertyRows(deviceServiceRoute, deviceIds, FirmwareInfoProperties);
            // The model name is BaseModelName, or ModelName when BaseModelName is null, empty or
            // whitespace. Flags match exact strings. A UseSnmpV12 of "True" or "1" turns SNMPv3
            // off, and any other value, including null, leaves it on. IsUseSSL enables SSL only
            // for "1" or "True". An encryption type of "2" gives "DES", and any other value gives
            // "AES". The three passwords are decrypted with the shared encryption instance.
            return from propertyRow in propertyRows
                   select new FirmwareUpgradeModel
                   {
                       // DeviceId comes straight from the row. Every other value is read from the
                       // row's Properties by its enum key.
                       DeviceId = propertyRow.DeviceId,
                       ModelName = string.IsNullOrWhiteSpace(propertyRow.Properties[DevicePropertiesEnum.BaseModelName]) ? propertyRow.Properties[DevicePropertiesEnum.ModelName] : propertyRow.Properties[DevicePropertiesEnum.BaseModelName],
                       IpAddress = propertyRow.Properties[DevicePropertiesEnum.IpAddress],
                       SerialNumber = propertyRow.Properties[DevicePropertiesEnum.SerialNumber],
                       BrandName = propertyRow.Properties[DevicePropertiesEnum.BrandName],
                       Description = propertyRow.Properties[DevicePropertiesEnum.Description],
                       DiscoveryParams = new FirmwareUpgradeModel.CommunicationParams
                       {
                           TcpIpPort = int.Parse(propertyRow.Properties[DevicePropertiesEnum.TcpIpPort]),
                           Password = encryption.Decrypt(propertyRow.Properties[DevicePropertiesEnum.SnmpV3Password]),
                           SnmpRetries = int.Parse(propertyRow.Properties[DevicePropertiesEnum.SnmpRetries]),
                           UserName = propertyRow.Properties[DevicePropertiesEnum.SnmpV3UserName],
                           AuthMode = propertyRow.Properties[DevicePropertiesEnum.SnmpV3AuthenticationMethod],
                           CommandCenterPassword = encryption.Decrypt(propertyRow.Properties[DevicePropertiesEnum.CommandCenterPassword]),
                           CommunicationTimeout = int.Parse(propertyRow.Properties[DevicePropertiesEnum.SnmpTimeout]),
                           DevicePass = encryption.Decrypt(propertyRow.Properties[DevicePropertiesEnum.Password]),
                           DeviceLogin = propertyRow.Properties[DevicePropertiesEnum.UserName],
                           UserSnmpv3 = (propertyRow.Properties[DevicePropertiesEnum.UseSnmpV12] != "True" && propertyRow.Properties[DevicePropertiesEnum.UseSnmpV12] != "1"),
                           WriteCommunity = propertyRow.Properties[DevicePropertiesEnum.WriteCommunity],
                           ReadCommunity = propertyRow.Properties[DevicePropertiesEnum.ReadCommunity],
                           //1 means enabled
                           UseSsl = propertyRow.Properties[DevicePropertiesEnum.IsUseSSL] == "1" || propertyRow.Properties[DevicePropertiesEnum.IsUseSSL] == "True" ? true : false,
                           Privacy = propertyRow.Properties[DevicePropertiesEnum.SnmpV3EncryptionType] == "2" ? "DES" : "AES"
                       }
                   };
       }
    
        #endregion IFirmwareUpgradeService Members
    }
}
