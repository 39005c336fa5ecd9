/*
 * Manages applications on a device model that has no deactivation support: installing, upgrading,
 * activating, uninstalling and listing them. Each operation follows the same path. It checks for
 * cancellation, reads the device status and authenticates through the security operator. It then
 * prepares request data with DeviceHelper and sends it to the adaptor's SNMP address over the
 * given IPP path. Finally it polls the application operator until the device reports the expected
 * state or the polling timeout runs out. The two operators are built once in the constructor and
 * shared by all operations. Progress is reported through the base class, and an exception whose
 * message is "exc_timeout" becomes a timeout result rather than an unknown error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Collections;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.HyPASController.Helpers;
using OBROVIK.AccessDevice.HyPASController.Helpers.Extensions;
using OBROVIK.AccessDevice.HyPASController.Models;
using OBROVIK.AccessDevice.HyPASController.Operators;
using OBROVIK.AccessDevice.HyPASController.Types;

namespace OBROVIK.AccessDevice.HyPASController
{
    /// <summary>
    /// Holds one security operator and one application operator, both wired to the base class's MIB
    /// dictionary and registered with InitOperator during construction.
    /// </summary>
    internal sealed class HyPASLegacyController : HyPASBaseController 
    {
        /// <summary>
        /// Unlocks, relocks and queries the device's security state, which IsAuthenticated uses to
        /// test whether the admin credentials are accepted.
        /// </summary>
        private readonly UserSecurityOp _securityOperator;
        /// <summary>
        /// Queries installed applications and their states; it is built with the maximum
        /// application count read from the device.
        /// </summary>
        private readonly ApplicationOp _applicationOperator;

        #region Controller 

        /// <summary>
        /// Factory entry point; a null logger is rejected with ArgumentException before any device
        /// access, because the constructor logs through it on failure.
        /// </summary>
        public static IHyPASController GetController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, int pollingInterval, int pollingTimeout, ILogger logger)
        {
            if (logger == null)
            {
                throw new ArgumentException("logger");
            }
            return new HyPASLegacyController(adminValue, adaptorParams, modelName, pollingInterval, pollingTimeout, logger);
        }

        /// <summary>
        /// The maximum application count is read before the operators exist, because ApplicationOp
        /// needs it at construction. Any failure is logged and rethrown, so no half-built
        /// controller is returned.
        /// </summary>
        protected HyPASLegacyController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, int pollingInterval, int pollingTimeout, ILogger logger) : base(modelName, adminValue, adaptorParams, pollingInterval, pollingTimeout, logger)
        {
            try
            {
                var maximumCount = GetMaximumApplicationCount();
                _securityOperator = new UserSecurityOp(adminValue, MibDictionary);
                _applicationOperator = new ApplicationOp(MibDictionary, adaptorParams, modelName, maximumCount, logger);
                InitOperator(_securityOperator);
                InitOperator(_applicationOperator);
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"HyPASLegacyController() has failed. Exception: {ex}");
                throw;
            }
        }
        #endregion

        #region IHyPASController

        /// <summary>
        /// Installs or upgrades a package and reports progress at 10, 20, 50, 60, 80 and 90. Each
        /// check that fails returns early with its own error kind: package, device status,
        /// authentication, validation or IPPS.
        /// </summary>
        protected override HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall)
        {
            var result = new HyPasResult();
            this.Logger.LogDebug($"InstallOrUpgrade(\"{ippPath}\") started");

            base.OnProgressChanged(10);

            try
            {
                if (this.IsCancelationPending)
                {
                    this.Logger.LogDebug("InstallOrUpgrade(): operation canceled");
                    result.Cancel();
                    return result;
                }

                // True only when the operator's maximum is exactly 5; the flag is passed on to
                // package parsing.
                var isMaximalPackageSupported = (_applicationOperator.MaximalApplicationCount == 5);

                var packageHelper = new PackageHelper(package);
                // A null package info means the bytes could not be parsed, and this is reported as
                // a package error.
                var packageInfo = this.GetPackageInfo(packageHelper, isMaximalPackageSupported);
                this.Logger.LogDebug($"InstallOrUpgrade(): package helper data: \"{packageHelper}\", package information: {packageInfo}");
                if (packageInfo == null)
                {
                    this.Logger.LogError("InstallOrUpgrade() has failed. Invalid package");
                    result.PackageError();
                    return result;
                }

                base.OnProgressChanged(20);

                var deviceStatus = this.GetDeviceStatus();
                // A null status returns DeviceStatusError with null, the same as a status the base
                // class rejects.
                var installable = this.IsInstallableStatus(deviceStatus);
                if (deviceStatus == null || !installable)
                {
                    this.Logger.LogError($"InstallOrUpgrade() has failed. Not installable device status");
                    result.DeviceStatusError(deviceStatus);
                    return result;
                }
                this.Logger.LogDebug($"InstallOrUpgrade(): IsInstallableStatus = {installable}");

                // Authentication is evaluated before progress reaches 50 but acted on after, so a
                // failed login still reports 50 before returning.
                var isAuthenticated = this.IsAuthenticated();

                base.OnProgressChanged(50);

                if (!isAuthenticated)
                {
                    result.AuthenticationError();
                    return result;
                }

                // Only a FAILED validation result stops the operation; NO_RESULT from the validate
                // overrides means go ahead.
                var validationResult = this.ValidateOperationPackage(packageInfo, isInstall);
                if (validationResult.Result == Result.FAILED)
                {
                    return validationResult;
                }

                base.OnProgressChanged(60);

                var sAddress = this.AdaptorParams.AdaptorSnmpParams.Address;

                var deviceWorker = new DeviceHelper();

                deviceWorker.PrepareInstallData(package, out var data);
                // A non-zero status code from the send is treated as an IPPS failure; zero means
                // the device accepted the request, not that installation finished.
                var statusCode = deviceWorker.SentDataToDevice(sAddress, ippPath, data);

                base.OnProgressChanged(80);

                if (statusCode != 0)
                {
                    this.Logger.LogError($"InstallOrUpgrade(): statusCode != 0");

                    result.IppsError();
                    return result;
                }

                this.Logger.LogDebug($"InstallOrUpgrade(): statusCode = 0");

                var applicationValue = new ApplicationValue
                {
                    ApplicationID = packageInfo.ApplicationID,
                    ApplicationVersion = packageInfo.ApplicationVersion,
                    ApplicationName = packageInfo.ApplicationName
                };

                // Polls for both ID and version, so an upgrade is only confirmed once the new
                // version shows up. With timeout 60 and interval 10 there are at most six checks,
                // with a sleep of PollingInterval seconds after each miss, including the last.
                var verificationResult = false;
                for (var waiting = 0; waiting < this.PollingTimeout; waiting += this.PollingInterval)
                {
                    verificationResult = _applicationOperator.IsApplicationInstalled(applicationValue.ApplicationID, applicationValue.ApplicationVersion);
                    if (verificationResult)
                    {
                        break;
                    }

                    this.Logger.LogDebug("InstallOrUpgrade() in progress...");
                    Thread.Sleep(TimeSpan.FromSeconds(this.PollingInterval));
                }

                if (verificationResult)
                {
                    this.Logger.LogDebug($"InstallOrUpgrade(): isInstalled = true");
                    result.Success();
                }
                else
                {
                    // Not seeing the application within the timeout is reported as an unknown
                    // error, not a timeout; TimeoutError comes only from an "exc_timeout"
                    // exception.
                    this.Logger.LogDebug($"InstallOrUpgrade(): bIsInstalled = false");
                    result.UnknownError();
                }

                base.OnProgressChanged(90);
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"InstallOrUpgrade() has failed. Exception: {ex}");

                // The timeout is recognised by exact message text, so other exceptions fall
                // through to UnknownError.
                if (ex.Message == "exc_timeout")
                {
                    result.TimeoutError();
                }
                else 
                {
                    result.UnknownError();
                }
            }
            this.Logger.LogDebug($"InstallOrUpgrade(\"{ippPath}\") returned {result}");
            return result;

        }

        /// <summary>
        /// Activates an installed application. The activationType argument is not used here; the
        /// request is built from the serial number, application ID and activation code only.
        /// </summary>
        public override HyPasResult Activate(string serialNumber, string applicationId, string activationCode, ApplicationValue.EState activationType, string sIppPath, bool isAfterInstall)
        {
            var result = new HyPasResult();
            // Passed with each progress report inside the try block; it yields true only when this
            // call is not a follow-up to an install. The final report at 100 is made without it.
            var checkProgress = new Func<bool>(() => { return !isAfterInstall; });

            this.Logger.LogDebug($"Activate(\"{serialNumber}\", \"{applicationId}\", activationCode, \"{sIppPath}\", \"{isAfterInstall}\") started");

            base.OnProgressChanged(10, checkProgress);

            try
            {
                if (IsCancelationPending)
                {
                    this.Logger.LogDebug("Activate() operation has been canceled");
                    result.Cancel();
                    return result;
                }

                var deviceStatus = this.GetDeviceStatus();
                if (deviceStatus == null || !this.IsInstallableStatus(deviceStatus))
                {
                    this.Logger.LogError($"Activate() has failed. NOT installable device status");
                    result.DeviceStatusError(deviceStatus);
                    return result;
                }

                base.OnProgressChanged(30, checkProgress);

                var isAuthenticated = this.IsAuthenticated();
                var address = this.AdaptorParams.AdaptorSnmpParams.Address;
                this.Logger.LogDebug($"Activate(): address=\"{address}\", authenticated=\"{isAuthenticated}\"");

                base.OnProgressChanged(50, checkProgress);

                if (!isAuthenticated)
                {
                    this.Logger.LogError("Activate() operation has failed. Authentication error");
                    result.AuthenticationError();
                    return result;
                }

                // A null result means the application is not on the device, which ends with
                // NotInstalledError before anything is sent.
                var applicationValue = _applicationOperator.VerifyApplication(applicationId);
                if (applicationValue == null)
                {
                    this.Logger.LogError("Activate() operation has failed. Application has NOT been installed");
                    result.NotInstalledError();
                    return result;
                }
                // An application that is already active counts as success without sending an
                // activation request.
                if (applicationValue.ApplicationState == ApplicationValue.EState.eActivated)
                {
                    this.Logger.LogDebug($"Activate() operation succeed. \"{applicationValue.ApplicationName}\" application has been already activated");
                    result.Success();
                    return result;
                }
                // Right after an install, finding the application in trial mode is treated as a
                // failure rather than something to activate.
                if (isAfterInstall && (applicationValue.ApplicationState == ApplicationValue.EState.eTrialMode))
                {
                    this.Logger.LogError("Activate(): isAfterInstall && applicationValue.ApplicationState = ApplicationValue.EState.eTrialMode");
                    result.UnknownError();
                    return result;
                }

                base.OnProgressChanged(70, checkProgress);

                var deviceHelpers = new DeviceHelper();
                deviceHelpers.PrepareActivateData(serialNumber, applicationId, activationCode, out var data);
                var statusCode = deviceHelpers.SentDataToDevice(address, sIppPath, data);

                base.OnProgressChanged(90, checkProgress);

                if (statusCode != 0)
                {
                    this.Logger.LogError($"Activate() operation has failed. statusCode != 0");
                    result.IppsError();
                }
                else
                {
                    this.Logger.LogDebug($"Activate(): statusCode = 0");

                    var isActivated = false;
                    var isApplicationInstalled = false;

                    // Polls until the application is active, or until the operator clears
                    // isApplicationInstalled through the ref argument, which stops the wait early
                    // because the application vanished.
                    for (var waiting = 0; waiting < this.PollingTimeout; waiting += this.PollingInterval)
                    {
                        isActivated = _applicationOperator.IsApplicationActivated(applicationId, ref isApplicationInstalled);
                        if (isActivated || !isApplicationInstalled)
                        {
                            break;
                        }
                        this.Logger.LogDebug("Not isActivated yet, keep checking...");
                        Thread.Sleep(TimeSpan.FromSeconds(this.PollingInterval));
                    }
                    if (isActivated)
                    {
                        this.Logger.LogDebug($"Activate() operation completed successfully. isActivated = true");
                        result.Success();
                    }
                    else if (!isApplicationInstalled)
                    {
                        this.Logger.LogError($"Activate() operation has failed. Application has not been installed. isInstalled = false.");
                        result.NotInstalledError();
                    }
                    else
                    {
                        this.Logger.LogError($"Activate() operation has failed. bInstalled = true");
                        result.UnknownError();
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogDebug("Installer: " + ex);
                if (ex.Message == "exc_timeout")
                {
                    this.Logger.LogError($"Activate() has failed. Timeout");
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            this.OnProgressChanged(100);
            this.Logger.LogDebug($"Activate(\"{serialNumber}\", \"{applicationId}\", activationCode, \"{sIppPath}\", \"{isAfterInstall}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Always throws; callers of this model must not request deactivation.
        /// </summary>
        public override HyPasResult Deactivate(string sSerialNumber, string sApplicationId, string sIppPath)
        {
            throw new NotSupportedException("Legacy models do not support HyPAS deactivation feature");
        }

        /// <summary>
        /// Handles several applications at once and returns one result per ID. Duplicate IDs make
        /// the initial Dictionary.Add throw before any device work.
        /// </summary>
        public override Dictionary<string, HyPasResult> Uninstall(string serialNumber, IEnumerable<string> applicationIds, string ippPath, bool deactivate, bool uninstall = true)
        {
            var joinedApplications = string.Join(",", applicationIds);
            this.Logger.LogDebug($"Uninstall(\"{serialNumber}\", \"{joinedApplications}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") started");

            base.OnProgressChanged(10);

            var results = new Dictionary<string, HyPasResult>();
            foreach (var app in applicationIds)
            {
                results.Add(app, new HyPasResult());
            }

            // Deactivation is not sent to the device for this model; when requested, every entry
            // is simply marked Success. If uninstall is also true, those results may be
            // overwritten below.
            if (deactivate)
            {
                foreach (var app in results)
                {
                    app.Value.Success();
                }
            }

            if (uninstall)
            {
                try
                {
                    if (this.IsCancelationPending)
                    {
                        foreach (var app in results)
                        {
                            app.Value.Cancel();
                        }
                        return results;
                    }
                    // The helper is created once and reused for every application in the loop.
                    var sAddress = AdaptorParams.AdaptorSnmpParams.Address;
                    var deviceWorker = new DeviceHelper();
                    var deviceStatus = this.GetDeviceStatus();
                    
                    this.Logger.LogDebug($"Uninstall(): deviceStatus=\"{deviceStatus}\"");

                    // Unlike the single-application overload, a null status gives UnknownError to
                    // every entry, while a rejected status gives DeviceStatusError.
                    if (deviceStatus == null)
                    {
                        foreach (var app in results)
                        {
                            app.Value.UnknownError();
                        }
                        return results;
                    }

                    base.OnProgressChanged(20);

                    if (!this.IsInstallableStatus(deviceStatus))
                    {
                        foreach (var app in results)
                        {
                            app.Value.DeviceStatusError(deviceStatus);
                        }
                        return results;
                    }

                    base.OnProgressChanged(30);

                    this.Logger.LogDebug($"Uninstall(): Status isInstallable");

                    if (!this.IsAuthenticated())
                    {
                        foreach (var app in results)
                        {
                            app.Value.AuthenticationError();
                        }
                        return results;
                    }

                    this.Logger.LogDebug($"Uninstall(): Authentication passed");

                    // The remaining 50 points are split evenly with integer division. For example,
                    // three applications give a delta of 16, so progress goes 66, 82, 98, and 100
                    // is reported only at the end. Progress advances only for applications whose
                    // removal is confirmed.
                    var progress = 50U;
                    var delta = (uint)((100U - progress) / applicationIds.Count());
                    base.OnProgressChanged(progress);

                    // Tracks the ID being processed so the per-item catch can mark the right
                    // entry.
                    string currentKey = null;
                    foreach (var app in applicationIds)
                    {
                        try
                        {
                            currentKey = app;
                            var result = results[app];

                            // An application that is not present is reported as NotInstalledError
                            // and skipped, and the loop moves on to the next ID.
                            if (!_applicationOperator.IsApplicationInstalled(app))
                            {
                                this.Logger.LogError($"Uninstall() has succeed when trying to uninstall application which is not installed on the device");
                                result.NotInstalledError();
                                continue;
                            }
                            deviceWorker.PrepareUninstallData(app, out var data);
                            var statusCode = deviceWorker.SentDataToDevice(sAddress, ippPath, data);
                            if (statusCode != 0)
                            {
                                this.Logger.LogError($"Uninstall() operation has failed. Fail to send data via IPPS");
                                result.IppsError();
                                continue;
                            }
                            // Polls until the application is gone (condition false) and replaces
                            // the entry with that outcome, Success or UnknownError.
                            result = this.IsApplicationInstalled(app, false);
                            results[app] = result;
                            if (result.Result != Result.SUCCESS)
                            {
                                continue;
                            }

                            var updatedProgress = progress + delta;
                            if (updatedProgress <= 100)
                            {
                                progress = updatedProgress;
                                base.OnProgressChanged(progress);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Logger.LogError($"Uninstall() has failed. Exception: {ex}");

                            if (ex.Message == "exc_timeout")
                            {
                                results[currentKey].TimeoutError();
                            }
                            else
                            {
                                results[currentKey].UnknownError();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.Logger.LogError($"Uninstall() has failed. Exception: {ex}");

                    if (ex.Message == "exc_timeout")
                    {
                        foreach (var app in results)
                        {
                            app.Value.TimeoutError();
                        }
                    }
                    else
                    {
                        foreach (var app in results)
                        {
                            app.Value.UnknownError();
                        }
                    }
                }
            }
            base.OnProgressChanged(100);
            this.Logger.LogDebug($"Uninstall(\"{serialNumber}\", \"{joinedApplications}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") returned {results}");
            return results;
        }
        
        /// <summary>
        /// Single-application uninstall, reporting progress at 10, 30, 50, 60, 80, 90 and 100.
        /// </summary>
        public override HyPasResult Uninstall(string applicationId, string ippPath)
        {
            this.Logger.LogDebug($"Uninstall(\"{applicationId}\", \"{ippPath}\") started");

            var result = new HyPasResult();

            base.OnProgressChanged(10);

            try
            {
                if (this.IsCancelationPending)
                {
                    result.Cancel();
                    return result;
                }
                var sAddress = this.AdaptorParams.AdaptorSnmpParams.Address;
                var deviceStatus = this.GetDeviceStatus();
                this.Logger.LogDebug($"Uninstall(): deviceStatus=\"{deviceStatus}\"");

                // A null status is passed to DeviceStatusError here, not turned into UnknownError
                // as in the batch overload.
                if (deviceStatus == null || !this.IsInstallableStatus(deviceStatus))
                {
                    result.DeviceStatusError(deviceStatus);
                    return result;
                }

                base.OnProgressChanged(30);

                this.Logger.LogDebug($"Uninstall(): Status isInstallable");
                if (!this.IsAuthenticated())
                {
                    result.AuthenticationError();
                    return result;
                }

                base.OnProgressChanged(50);

                this.Logger.LogDebug($"Uninstall(): Athentification passed");

                if (!_applicationOperator.IsApplicationInstalled(applicationId))
                {
                    this.Logger.LogError($"Uninstall() operation has failed. Application has not been installed");
                    result.NotInstalledError();
                    return result;
                }
                base.OnProgressChanged(60);

                var deviceWorker = new DeviceHelper();
                deviceWorker.PrepareUninstallData(applicationId, out var data);
                var statusCode = deviceWorker.SentDataToDevice(sAddress, ippPath, data);

                base.OnProgressChanged(80);

                // On an IPPS failure the method continues to the 90 and 100 progress reports and
                // then returns the error.
                if (statusCode != 0)
                {
                    this.Logger.LogError($"Uninstall() operation has failed. Fail to send data via IPPS");
                    result.IppsError();
                }
                else
                {
                    // Waits for the application to disappear. A non-success outcome returns at
                    // once, skipping the 90 and 100 progress reports.
                    result = this.IsApplicationInstalled(applicationId, false);
                    if (result.Result != Result.SUCCESS)
                    {
                        return result;
                    }
                }
                base.OnProgressChanged(90);
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"Uninstall() has failed. Exception: {ex}");

                if (ex.Message == "exc_timeout")
                {
                    result.TimeoutError();
                }
                else
                {
                    result.UnknownError();
                }
            }

            base.OnProgressChanged(100);
            Logger.LogDebug($"Uninstall(\"{applicationId}\", \"{ippPath}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Returns an empty list, not null, when authentication fails, so callers cannot tell "no
        /// applications" from "not authenticated".
        /// </summary>
        public override List<ApplicationValue> GetApplications()
        {
            var rtn = new List<ApplicationValue>();

            if (this.IsAuthenticated())
            {
                rtn = _applicationOperator.GetApplicationList();
            }

            return rtn;
        }

        /// <summary>
        /// Fails with MAX_APPLICATION_REACHED when the operator returns an application for the
        /// index equal to the maximum count. Otherwise it returns NO_RESULT, which lets the install
        /// go ahead.
        /// </summary>
        protected override HyPasResult ValidateInstallPackage(PackageInfo packageInfo)
        {
            var result = new HyPasResult
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE
            };

            if (_applicationOperator.GetApplication(_applicationOperator.MaximalApplicationCount) != null)
            {
                result.Result = Result.FAILED;
                result.Reason = Reason.MAX_APPLICATION_REACHED;
            }

            return result;
        }

        /// <summary>
        /// An upgrade needs the application to be present already; otherwise it fails with
        /// NOT_INSTALLED.
        /// </summary>
        protected override HyPasResult ValidateUpgradePackage(string applicationId)
        {
            var result = new HyPasResult
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE
            };

            if (_applicationOperator.VerifyApplication(applicationId) == null)
            {
                result.Result = Result.FAILED;
                result.Reason = Reason.NOT_INSTALLED;
            }

            return result;
        }
        #endregion

        #region Public functions
        /// <summary>
        /// This controller holds no resources that need releasing.
        /// </summary>
        public override void CleanUp()
        {
            //DO NOTHING            
        }
        #endregion
        #region Private Function
        private void LockSecurity()
        {
            Logger.LogDebug("LockSecurity(): Lock user's table");
            _securityOperator.LockSecurity();
        }
        private void UnlockSecurity()
        {
            Logger.LogDebug("UnlockSecurity(): Unlock user's table");
            _securityOperator.UnLockSecurity();
        }
        private bool IsSecurityUnlocked()
        {
            Logger.LogDebug("IsSecurityUnlocked() started");
            bool result = _securityOperator.IsSecurityUnlocked();
            Logger.LogDebug($"IsSecurityUnlocked() returned \"{result}\"");
            return result;
        }

        /// <summary>
        /// Tests the credentials by unlocking security and checking that the unlock took effect. It
        /// relocks only if security was locked beforehand and the unlock succeeded, so a state that
        /// was already unlocked is left unlocked. The result is the unlock state after the attempt.
        /// </summary>
        private bool IsAuthenticated()
        {
            bool isOtherUserLoggedIn = IsSecurityUnlocked();
            this.Logger.LogDebug($"IsAuthenticated(): isOtherUserLoggedIn=\"{isOtherUserLoggedIn}\"");

            UnlockSecurity();
            bool result = IsSecurityUnlocked();
            this.Logger.LogDebug($"IsAuthenticated(): result=\"{result}\"");
            
            if(!isOtherUserLoggedIn && result)
            {
                this.Logger.LogDebug("IsAuthenticated(): Locking security...");
                LockSecurity();
            }
            this.Logger.LogDebug($"IsAuthenticated() returned \"{result}\"");
            return result;
        }

        /// <summary>
        /// Polls until the installed flag equals the given condition; passing false waits for
        /// removal. It succeeds as soon as they match, and gives UnknownError if they still differ
        /// when PollingTimeout is used up, checking once per PollingInterval seconds.
        /// </summary>
        private HyPasResult IsApplicationInstalled(string applicationId, bool condition)
        {
            this.Logger.LogDebug($"IsApplicationInstalled(\"{applicationId}\") started. Polling configuration: interval=\"{PollingInterval}\", timeout=\"{PollingTimeout}\"");
            var result = new HyPasResult();

            var isInstalled = false;
            for (int waiting = 0; waiting < PollingTimeout; waiting += PollingInterval)
            {
                isInstalled = _applicationOperator.IsApplicationInstalled(applicationId);
                if (isInstalled == condition)
                {
                    break;
                }
                Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
            }

            if (isInstalled == condition)
            {
                result.Success();
            }
            else
            {
                result.UnknownError();
            }

            this.Logger.LogDebug($"IsApplicationInstalled(\"{applicationId}\", \"{condition}\") returned {result}");
            return result;
        }
        #endregion
    }
}
