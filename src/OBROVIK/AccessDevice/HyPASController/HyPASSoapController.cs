/*
 * Manages applications on a device through a SOAP management service: it installs or upgrades
 * packages, activates, deactivates, uninstalls and lists them. The install, activate, deactivate
 * and uninstall operations follow the same order. They report progress, stop on cancellation,
 * check the device status and the device's secured-protocol properties, then call Login to store a
 * user token on the shared service. After that they send the SOAP requests and, in most paths,
 * call Logout in a finally block, which clears the token again. Install and uninstall requests
 * return an operation id that CheckOperationResult polls until the device reports completion or
 * the polling budget runs out. The batch Uninstall logs in once and uses private Deactivate and
 * Uninstall helpers that neither log in nor log out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.HyPASController.Exceptions;
using OBROVIK.AccessDevice.HyPASController.Helpers;
using OBROVIK.AccessDevice.HyPASController.Helpers.Converters;
using OBROVIK.AccessDevice.HyPASController.Helpers.Extensions;
using OBROVIK.AccessDevice.HyPASController.Models;
using OBROVIK.AccessDevice.HyPASController.Types;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace OBROVIK.AccessDevice.HyPASController
{
    /// <summary>
    /// The session state lives in _managementService.UserToken: Login sets it and Logout clears it.
    /// GetApplicationById, GetHyPASList, the validators and the private helpers read the device
    /// through the same service, so a caller must run Login before them and Logout afterwards.
    /// </summary>
    internal sealed class HyPASSoapController : HyPASBaseController
    {
        /// <summary>
        /// The factory is used once, in the constructor, to build the management service.
        /// </summary>
        private readonly ISoapServiceFactory _soapServiceFactory = new SoapServiceFactory();
        /// <summary>
        /// The service is built once per controller, and every call shares it along with its
        /// UserToken. After CleanUp sets this to null, Login throws "exc_unexpected" at its null
        /// check.
        /// </summary>
        private DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.IHypasApplicationManagementService _managementService;
        /// <summary>
        /// Provides Login(true), which returns the token stored on the service, and Logout(token).
        /// The constructor builds it from the adaptor parameters after they have been forced to
        /// SSL.
        /// </summary>
        private ILoginController _loginController;

        /// <summary>
        /// Only forwards its arguments to the constructor, which takes modelName first rather than
        /// userValue, so both signatures must be kept in step.
        /// </summary>
        public static IHyPASController GetController(Types.UserValue userValue, AdaptorParams adaptorParams, string modelName, int pollingInterval, int pollingTimeout, bool useSSL, ILogger logger)
        {
            return new HyPASSoapController(modelName, userValue, adaptorParams, pollingInterval, pollingTimeout, useSSL, logger);
        }

        public HyPASSoapController(string modelName, Types.UserValue userValue, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, bool useSSL, ILogger logger)
            : base(modelName, userValue, adaptorParams, pollingInterval, pollingTimeout, logger)
        {
            // Whatever useSSL the caller passes is replaced with true. The caller's adaptor SOAP
            // parameters object is changed in place to SSL on port 9091, and the login controller
            // below is built from it.
            useSSL = true;
            adaptorParams.AdaptorSoapParams.IsUseSSL = true;
            adaptorParams.AdaptorSoapParams.SoapPort = 9091;

            // Copies the SOAP settings from the base class's AdaptorParams into a new SoapParams.
            // The service endpoint and its timeout are taken from this copy, not from
            // adaptorParams.
            SoapParams soapParams =
                new SoapParams(
                AdaptorParams.AdaptorSoapParams.Address,
                AdaptorParams.AdaptorSoapParams.IsUseSoap,
                AdaptorParams.AdaptorSoapParams.IsUseSSL,
                AdaptorParams.AdaptorSoapParams.SoapPort,
                AdaptorParams.AdaptorSoapParams.SoapTimeout,
                AdaptorParams.AdaptorSoapParams.User,
                AdaptorParams.AdaptorSoapParams.Password,
                AdaptorParams.AdaptorSoapParams.Version,
                AdaptorParams.AdaptorSoapParams.VersionSystem);

            // useSSL was set to true above, so this branch runs on every construction and repeats
            // the SSL flag and port 9091 on the copy.
            if (useSSL)
            {
                soapParams.IsUseSSL = true;
                soapParams.SoapPort = 9091;
            }

            _loginController = DeviceController.LoginController.LoginController.GetLoginController(adaptorParams, ModelName, string.Empty);
            // The service URL is taken from soapParams.Uri, and the debug line below logs the
            // resulting URL.
            _managementService = _soapServiceFactory.CreateHyPASManagementService(soapParams.Uri, soapParams.SoapTimeout);
            Logger.LogDebug($"{nameof(HyPASSoapController)}() created SOAP service with url = \"{_managementService.Url}\"");
        }

        /// <summary>
        /// Progress runs 10, 20, 30, 40, 70, 80. Cancellation, the package parse and the device
        /// status are checked before any login, so their early returns need no Logout. The first
        /// try covers only the protocol check and Login, and maps their exceptions through
        /// Helper.ExceptionHandler. The second try validates, installs and polls, and its finally
        /// logs out even when validation fails.
        /// </summary>
        protected override HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall)
        {
            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(\"{ippPath}\") operation started");

            OnProgressChanged(10, null);
            HyPasResult result = new HyPasResult();
            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(InstallOrUpgrade)}() operation has been canceled");
                result.Cancel();
                return result;
            }

            // Only the result of comparing the device's maximum application count with 5 is passed
            // to GetPackageInfo. This query runs before Login.
            var isHyPasCountFiveInDevice = (GetMaximumApplicationCount() == 5);
            PackageHelper packageHelper = new PackageHelper(package);
            PackageInfo packageInfo = GetPackageInfo(packageHelper, isHyPasCountFiveInDevice);
            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(): package helper data: {packageHelper}. Package information: \"{packageInfo}\"");
            // A package that GetPackageInfo cannot read stops the operation with PackageError
            // before the device status is read.
            if (packageInfo == null)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() operation has failed. Can not retrieve package information");
                result.PackageError();
                return result;
            }

            // The device status is read without a user token, and a non-installable status returns
            // DeviceStatusError with that status string.
            string deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() operation has failed. \"{deviceStatus}\" device status is not installable");
                result.DeviceStatusError(deviceStatus);
                return result;
            }

            try
            {
                OnProgressChanged(20, null);

                // IsSecuredProtocolEnabled can throw ProtocolViolationException for some device
                // errors. The catch below turns that into a result, so it never escapes this
                // method.
                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    result.HttpsError();

                    return result;
                }

                OnProgressChanged(30, null);

                // On success, Login leaves a token on _managementService that every following
                // request in this method uses. On failure it throws HyPASControllerException with
                // a message key.
                Login();
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Authentication error. Exception: {e}");
                result = Helper.ExceptionHandler(e);

                return result;
            }

            try
            {
                // Only a FAILED validation result stops the install, and it is returned as is. Any
                // other result, such as NO_RESULT, lets the install go ahead.
                HyPasResult validationResult = ValidateOperationPackage(packageInfo, isInstall);
                if (validationResult.Result == Result.FAILED)
                {
                    Logger.LogError($"{nameof(InstallOrUpgrade)}() has failed. Validation result is {validationResult}");
                    return validationResult;
                }

                OnProgressChanged(40, null);

                // The whole package byte array is sent in one request as the application data.
                var request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.install_hypas_applicationRequest();

                request.application_data = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.BINARY_DATA_TYPE();
                request.application_data.Value = package;

                DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.install_hypas_applicationResponse response = _managementService.install_hypas_application(request);

                // A non-success code is copied into result through ToHyPasResult and returned at
                // once, without polling.
                if (response != null && response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    Logger.LogWarning($"{nameof(InstallOrUpgrade)}() has failed. Response result \"{response.result}\"");
                    response.result.ToHyPasResult(result);

                    return result;
                }

                //installing in progress
                OnProgressChanged(70, null);

                // checkInstallStatus set to true makes polling wait for install_status COMPLETED
                // and not just a SUCCESS result code. The polled result replaces the result
                // object.
                result = CheckOperationResult(response.id, checkInstallStatus: true);
                OnProgressChanged(80, null);
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(InstallOrUpgrade)}() operation has failed. Exception: {e}");
                result = Helper.ExceptionHandler(e);
            }
            finally
            {
                // Logout converts and rethrows any failure. An exception here leaves
                // InstallOrUpgrade instead of returning result.
                Logout(_managementService.UserToken);
            }

            Logger.LogDebug($"{nameof(InstallOrUpgrade)}(\"{ippPath}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Same skeleton as the install path, with progress 10, 30, 40, 50, 70, then 90 in finally.
        /// Every return after a successful Login, including the early ones for a missing, already
        /// activated or trial-locked app, passes through the finally block and its Logout.
        /// </summary>
        public override HyPasResult Activate(string serialNumber, string applicationId, string activationCode, ApplicationValue.EState activationType, string ippPath, bool isAfterInstall)
        {
            Logger.LogDebug($"{nameof(Activate)}({serialNumber}, {applicationId}, activationCode, {activationType}, ippPath, {isAfterInstall}) started");

            //if activation occure after installation, then we cannot support proper progress pulling.
            Func<bool> inProgress = () => !isAfterInstall;

            // inProgress is sent with each progress report from here to 70. It returns false when
            // this activation follows an install.
            OnProgressChanged(10, inProgress);
            HyPasResult result = new HyPasResult();
            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Activate)}() operation has been canceled");
                result.Cancel();
                return result;
            }

            string deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($"{nameof(Activate)}() operation has failed. \"{deviceStatus}\" device status is not installable");
                result.DeviceStatusError(deviceStatus);
                return result;
            }

            try
            {
                OnProgressChanged(30, inProgress);

                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    result.HttpsError();

                    return result;
                }

                OnProgressChanged(40, inProgress);

                Login();
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Activate)}() operation has failed. Authentication error. Exception: {e}");
                result = Helper.ExceptionHandler(e);
                return result;
            }

            try
            {
                OnProgressChanged(50, inProgress);

                // The lookup uses the token set by Login. A null result covers both an app that is
                // not on the device and a failed or empty search response.
                ApplicationValue app = GetApplicationById(applicationId);

                if (app == null)
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. Application has not been installed");
                    result.NotInstalledError();
                    return result;
                }

                //Nothing to do if application is activated already. Return success.
                if (app.ApplicationState == ApplicationValue.EState.eActivated)
                {
                    Logger.LogDebug($"{nameof(Activate)}() returned success. \"{app.ApplicationName}\" application has been already activated");
                    result.Success();
                    return result;
                }

                // When activation follows an install, an app already in trial mode gives
                // UnknownError and not Success.
                if (isAfterInstall && app.ApplicationState == ApplicationValue.EState.eTrialMode)
                {
                    Logger.LogError($"{nameof(Activate)}() operation has failed. \"{app.ApplicationName}\" application has been already activated in trial mode");
                    result.UnknownError();
                    return result;
                }

                // A trial activation is refused only when the app says explicitly that trial
                // cannot be enabled. A null TrialLicenseCanBeEnabled lets the request go ahead.
                if (activationType == ApplicationValue.EState.eTrialMode)
                {
                    if (app.TrialLicenseCanBeEnabled.HasValue)
                    {
                        if (!app.TrialLicenseCanBeEnabled.Value)
                        {
                            Logger.LogError($"{nameof(Activate)}() operation has failed. \"{app.ApplicationName}\" application does not allow trial license activation");
                            result.TrialActivationNotSupportedError();
                            return result;
                        }
                    }
                }

                // Every dash is removed, so "ABCD-EFGH-12" is sent as "ABCDEFGH12". A null, empty
                // or whitespace code is sent unchanged.
                if (!string.IsNullOrWhiteSpace(activationCode))
                {
                    if (activationCode.Contains("-"))
                    {
                        activationCode = activationCode.Replace("-", string.Empty);
                    }
                }

                OnProgressChanged(70, inProgress);

                var request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.activate_hypas_applicationRequest();

                request.application_number = applicationId;
                request.activation_key = activationCode;
                // Every activationType other than eTrialMode asks for an unlimited license.
                request.license_type = activationType == ApplicationValue.EState.eTrialMode
                    ? DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.LICENSE_TYPE.LICENSE_TYPE_TRIAL
                    : DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.LICENSE_TYPE.LICENSE_TYPE_UNLIMITED;

                DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.activate_hypas_applicationResponse response = _managementService.activate_hypas_application(request);

                // With a null response, result keeps the state it was constructed with, which is
                // the value returned.
                if (response != null)
                {
                    response.result.ToHyPasResult(result);
                    if (response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                    {
                        Logger.LogError($"{nameof(Activate)}() operation has failed. Response result \"{response.result}\"");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Activate)}() operation has failed. Exception: {e}");
                result = Helper.ExceptionHandler(e);
            }
            finally
            {
                // Progress reports 90 with no delegate, and the session ends, on every path out of
                // the second try, including exceptions.
                OnProgressChanged(90, null);

                Logout(_managementService.UserToken);
                Logger.LogDebug($"{nameof(Activate)}({serialNumber}, {applicationId}, activationCode, {activationType}, ippPath, {isAfterInstall}) returned {result}");
            }

            return result;
        }

        /// <summary>
        /// Same skeleton as Activate, with progress 10, 30, 40, 50, 60. It fails with
        /// NotInstalledError when the app is missing on the device.
        /// </summary>
        public override HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath)
        {
            Logger.LogDebug($"{nameof(Deactivate)}(\"{serialNumber}\", \"{applicationId}\", \"{ippPath}\") started");

            OnProgressChanged(10, null);
            HyPasResult result = new HyPasResult();
            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Deactivate)}() operation has been canceled");
                result.Cancel();
                return result;
            }

            string deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($"{nameof(Deactivate)}() operation has failed. \"{deviceStatus}\" device status is not installable");
                result.DeviceStatusError(deviceStatus);
                return result;
            }

            try
            {
                OnProgressChanged(30, null);

                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(Deactivate)}() operation has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    result.HttpsError();

                    return result;
                }

                OnProgressChanged(40, null);

                Login();
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Deactivate)}() operation has failed. Exception: {e}");
                result = Helper.ExceptionHandler(e);
                return result;
            }

            try
            {
                OnProgressChanged(50, null);

                ApplicationValue app = GetApplicationById(applicationId);

                if (app == null)
                {
                    Logger.LogError($"{nameof(Deactivate)}() operation has failed. Application has not been not installed");
                    result.NotInstalledError();
                    return result;
                }

                // An app that is not activated yields Success, so deactivating it counts as
                // already done. Only the log entry is written at error level.
                if (app.ApplicationState == ApplicationValue.EState.eNotActivated)
                {
                    Logger.LogError($"{nameof(Deactivate)}() operation has failed. \"{app.ApplicationName}\" application has not been activated");
                    result.Success();
                    return result;
                }

                OnProgressChanged(60, null);

                var request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.deactivate_hypas_applicationRequest();
                request.application_number = applicationId;

                DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.deactivate_hypas_applicationResponse response = _managementService.deactivate_hypas_application(request);

                if (response != null)
                {
                    response.result.ToHyPasResult(result);
                    if (response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                    {
                        Logger.LogError($"{nameof(Deactivate)}() operation has failed. Response result \"{response.result}\"");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Deactivate)}(): operation has failed. Exception: {e}");
                result = Helper.ExceptionHandler(e);
            }
            finally
            {
                // The finally block reports 60 again, not a final value, before logging out.
                OnProgressChanged(60, null);
                Logout(_managementService.UserToken);
            }

            Logger.LogDebug($"{nameof(Deactivate)}(\"{serialNumber}\", \"{applicationId}\", \"{ippPath}\") returned {result}");
            return result;
        }

        /// <summary>
        /// Handles several applications inside one login session and returns one HyPasResult per
        /// id. The checks before login fill every entry with the same failure. In the loop, each
        /// app is deactivated first when deactivate is true, then uninstalled when uninstall is
        /// true, and a failure on one app does not stop the others.
        /// </summary>
        public override Dictionary<string, HyPasResult> Uninstall(string serialNumber, IEnumerable<string> applicationIds, string ippPath, bool deactivate, bool uninstall = true)
        {
            Logger.LogDebug($"{nameof(Uninstall)}(\"{serialNumber}\", \"{BasicHelper.GetString(applicationIds)}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") started");

            OnProgressChanged(10, null);

            var results = new Dictionary<string, HyPasResult>();
            // applicationIds is enumerated here, for the count, in the loop and in the logs, so it
            // must yield the same sequence each time. A duplicate id makes Dictionary.Add throw
            // ArgumentException before any device call.
            foreach (string applicationId in applicationIds)
            {
                results.Add(applicationId, new HyPasResult());
            }

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Uninstall)}() operation has been canceled");
                foreach (var result in results)
                {
                    result.Value.Cancel();
                }

                return results;
            }

            string deviceStatus = GetDeviceStatus();
            if (!IsInstallableStatus(deviceStatus))
            {
                Logger.LogError($"{nameof(Uninstall)}() operation has failed. \"{deviceStatus}\" device status is not installable");
                foreach (var result in results)
                {
                    result.Value.DeviceStatusError(deviceStatus);
                }

                return results;
            }

            try
            {
                OnProgressChanged(30, null);

                if (!IsSecuredProtocolEnabled())
                {
                    Logger.LogError($"{nameof(Uninstall)}() operation has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                    foreach (var result in results)
                    {
                        result.Value.HttpsError();
                    }

                    return results;
                }

                OnProgressChanged(40, null);

                Login();
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Uninstall)}() operation has failed. Exception: {e}");
                // The keys are copied first, so the loop can replace each value without
                // enumerating the dictionary it changes. Every id gets its own result from the
                // same exception.
                string[] keys = results.Keys.ToArray();
                for (int i = 0; i < keys.Length; i++)
                {
                    results[keys[i]] = Helper.ExceptionHandler(e);
                }

                return results;
            }

            //some progressive information for GUI/API
            var idx = 50U;
            // Splits the remaining 50 points evenly over the apps. With 3 apps, the step is (100 -
            // 50) / 3 = 16, so successes report 66, 82 and 98, and 100 follows at the end. With no
            // apps, the step is 0.
            var appCount = applicationIds.Count();
            var idx_step = appCount > 0 ? (uint)(((long)100 - idx) / appCount) : 0U;
            OnProgressChanged(idx, null);

            //operating in the loop
            foreach (string applicationId in applicationIds)
            {
                // appIdLocal names the entry that the catch block overwrites when a call for this
                // app throws.
                string appIdLocal = applicationId;
                ApplicationValue app = null;
                // currentResult is the object stored in the dictionary, so calls such as Success
                // or NotInstalledError on it update the entry in place. When a helper returns a
                // new object, it is written back to the dictionary explicitly.
                var currentResult = results[applicationId];
                try
                {
                    app = GetApplicationById(applicationId);

                    // With deactivate set, a missing app ends its processing with
                    // NotInstalledError, and no uninstall is attempted.
                    if (deactivate)
                    {
                        if (app == null)
                        {
                            Logger.LogError($"{nameof(Uninstall)}() operation has failed. Application has not been not installed");
                            currentResult.NotInstalledError();
                            continue;
                        }

                        if (app.ApplicationState == ApplicationValue.EState.eNotActivated)
                        {
                            //if doing through API and we are OK with that - say so in log.
                            Logger.LogError($"{nameof(Uninstall)}() succeed for \"{app.ApplicationName}\" application with \"{app.ApplicationID}\" ID which is not activated on the device.");
                            currentResult.Success();
                        }
                        else
                        {
                            // The private overload sends a single deactivate request with the
                            // current token and does not catch exceptions. Its exceptions reach
                            // the per-app catch below.
                            currentResult = Deactivate(applicationId);
                            results[applicationId] = currentResult;
                        }
                    }

                    // The uninstall step is skipped only when the deactivation step failed.
                    // Without deactivate, currentResult is still the freshly built result, so the
                    // uninstall goes ahead.
                    if (uninstall && currentResult.Result != Result.FAILED)
                    {
                        if (app == null)
                        {
                            Logger.LogError($"{nameof(Uninstall)}() has succeed when trying to uninstall application which is not installed on the device");
                            currentResult.NotInstalledError();
                            continue;
                        }

                        // The private overload sends the request and polls its operation id,
                        // without logging in or out.
                        currentResult = Uninstall(applicationId);
                        results[applicationId] = currentResult;
                    }

                    // Only apps that finish with SUCCESS move the progress forward. Failed or
                    // skipped apps leave it where it is.
                    if (currentResult.Result != Result.SUCCESS)
                    {
                        //if something wrong - continue to the next one immediately.
                        continue;
                    }
                    else
                    {
                        //add some pseudo progress in GUI/API after successful app processing.
                        uint newIdx = idx + idx_step;
                        // The bound keeps progress at 100 or below, even though the integer step
                        // cannot push it past 100.
                        if (newIdx <= 100)
                        {
                            idx = newIdx;

                            OnProgressChanged(idx, null);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception for one app replaces only that app's entry, and the loop goes
                    // on with the next id.
                    Logger.LogError($"{nameof(Uninstall)}(): operation has failed. Exception: {e}");
                    results[appIdLocal] = Helper.ExceptionHandler(e);
                }
            }

            // Logout is called once after the loop and outside any finally. Because each app has
            // its own catch, the loop does not skip it, but an exception from Logout propagates to
            // the caller.
            OnProgressChanged(100, null);
            //Doing Log out to perform with just one login.
            Logout(_managementService.UserToken);

            Logger.LogDebug($"{nameof(Uninstall)}(\"{serialNumber}\", \"{BasicHelper.GetString(applicationIds)}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") returned {results}");
            return results;
        }

        /// <summary>
        /// Uninstalls one application. The device status check, Login, lookup and request all sit
        /// inside the outer try. Its finally reports 100 and calls Logout on every path after the
        /// cancellation check, including returns before Login, where a null token only clears the
        /// field.
        /// </summary>
        public override HyPasResult Uninstall(string applicationId, string ippPath)
        {
            Logger.LogDebug($"{nameof(Uninstall)}(\"{applicationId}\", \"{ippPath}\") started");

            HyPasResult result = new HyPasResult();

            if (IsCancelationPending)
            {
                Logger.LogDebug($"{nameof(Uninstall)}() operation has been canceled.");
                result.Cancel();
                return result;
            }

            try
            {
                // Unlike the other operations, the device status is read inside the try, so a
                // failure reading it becomes a mapped result and not an exception.
                string deviceStatus = GetDeviceStatus();
                if (!IsInstallableStatus(deviceStatus))
                {
                    Logger.LogError($"{nameof(Uninstall)}() operation has failed. \"{deviceStatus}\" device status is not installable");
                    result.DeviceStatusError(deviceStatus);
                    return result;
                }

                try
                {
                    if (!IsSecuredProtocolEnabled())
                    {
                        Logger.LogError($"{nameof(Uninstall)}() has failed. Failed to send data with HTTPS. SSL and Enhanced WSD over SSL should be enabled");
                        result.HttpsError();

                        return result;
                    }

                    Login();
                }
                catch (Exception e)
                {
                    Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {e}");
                    result = Helper.ExceptionHandler(e);
                    return result;
                }

                // The id is looked up with the token that Login just set. A missing app returns
                // NotInstalledError before any uninstall request.
                if (GetApplicationById(applicationId) == null)
                {
                    Logger.LogError($"{nameof(Uninstall)}() operation has failed. Application with \"{applicationId}\" ID has not been installed");
                    result.NotInstalledError();
                    return result;
                }

                OnProgressChanged(70, null);

                var request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.uninstall_hypas_applicationRequest();

                request.application_number = applicationId;

                DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.uninstall_hypas_applicationResponse response = _managementService.uninstall_hypas_application(request);

                if (response != null)
                {
                    response.result.ToHyPasResult(result);
                    if (response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                    {
                        Logger.LogError($"{nameof(Uninstall)}() operation has failed. Response result \"{response.result}\"");
                        return result;
                    }
                }

                //uninstalling in progress
                result = CheckOperationResult(response.id);
                // Without checkInstallStatus, the first poll whose result code is SUCCESS counts
                // as done.
                OnProgressChanged(80, null);
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {e}");
                result = Helper.ExceptionHandler(e);
            }
            finally
            {
                OnProgressChanged(100, null);
                Logout(_managementService.UserToken);
            }

            Logger.LogDebug($"{nameof(Uninstall)}(\"{applicationId}\", \"{ippPath}\") operation returns {result}");
            return result;
        }

        /// <summary>
        /// Lists the installed applications and skips the device status and secured-protocol
        /// checks. The count is read first, and a non-success, unspecified or zero count returns an
        /// empty list without opening an enumeration. Exceptions are converted by
        /// Helper.ConvertException and thrown, and the finally block still logs out.
        /// </summary>
        public override List<ApplicationValue> GetApplications()
        {
            Logger.LogDebug("GetInstalledApplications() started");

            List<ApplicationValue> installedApp = new List<ApplicationValue>();

            try
            {
                Login();

                Logger.LogDebug("GetInstalledApplications operation has been loggined");

                var countRequest = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.get_hypas_application_countRequest();

                var countResponse = _managementService.get_hypas_application_count(countRequest);

                if (countResponse != null)
                {
                    if (countResponse.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS && countResponse.countSpecified)
                    {
                        if (countResponse.count > 0)
                        {
                            installedApp = GetHyPASList();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw Helper.ConvertException(e);
            }
            finally
            {
                Logout(_managementService.UserToken);
                Logger.LogDebug("GetInstalledApplications() finished");
            }

            return installedApp;
        }

        /// <summary>
        /// Works through the device's enumeration handle: it creates the handle, reads pages that
        /// all use that handle, then destroys it. A failed create or destroy throws
        /// HyPASControllerException("exc_unexpected"), and a failed destroy throws away the list it
        /// had already built. The caller must be logged in.
        /// </summary>
        private List<ApplicationValue> GetHyPASList()
        {
            var installedApp = new List<ApplicationValue>();

            var enumerationRequest = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.create_hypas_application_enumerationRequest();
            var enumerationResponse = _managementService.create_hypas_application_enumeration(enumerationRequest);

            if (enumerationResponse == null
               || !enumerationResponse.enumerationSpecified
               || enumerationResponse.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                Logger.LogDebug($"GetInstalledApplications(): enumerationResponse.result = {enumerationResponse.result}");
                throw new HyPASControllerException("exc_unexpected");
            }

            //to check if service has already enumerated all installed applications 
            var isFinalList = false;

            // Pages are requested until the device answers RESULT_END; entries from both SUCCESS
            // and RESULT_END pages are kept. Any other result code ends the listing with an
            // exception.
            do
            {
                var listRequest = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.get_hypas_application_listRequest();
                // Each page request carries the same handle, and the device moves on to the next
                // page each time.
                listRequest.enumeration = enumerationResponse.enumeration;

                var listResponse = _managementService.get_hypas_application_list(listRequest);
                // The end flag is set before the code is checked. A RESULT_END page is still added
                // and then stops the loop.
                isFinalList = listResponse.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_RESULT_END;

                if (listResponse.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS
                    || listResponse.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_RESULT_END)
                {
                    if (listResponse.hypas_application != null)
                    {
                        foreach (DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.HYPAS_APPLICATION_ENTRY hypasApp in listResponse.hypas_application)
                        {
                            if (hypasApp != null)
                            {
                                // Each entry that is not null is converted into an
                                // ApplicationValue. Null entries in a page are skipped.
                                ApplicationValue appValue = ConverterUtil.HyPasApplicationConverter.Value.ToData(hypasApp);

                                installedApp.Add(appValue);
                            }
                        }
                    }
                }
                else
                {
                    Logger.LogDebug($"GetInstalledApplications(): listResponse.result = {listResponse.result}");
                    throw new HyPASControllerException("exc_unexpected");
                }
            }
            while (!isFinalList);

            var enumerationDestroyRequest = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.destroy_hypas_application_enumerationRequest();
            enumerationDestroyRequest.enumeration = enumerationResponse.enumeration;

            var enumerationDestroyResponse = _managementService.destroy_hypas_application_enumeration(enumerationDestroyRequest);

            if (enumerationDestroyResponse == null || enumerationDestroyResponse.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                throw new HyPASControllerException("exc_unexpected");
            }

            return installedApp;
        }

        /// <summary>
        /// Searches the device for one application id using the current token, so the caller must
        /// be logged in. A null response, a non-success code or a missing entry all return null,
        /// and callers read that null as "not installed".
        /// </summary>
        public ApplicationValue GetApplicationById(string id)
        {
            ApplicationValue app = null;

            DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.search_hypas_application_by_idRequest request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.search_hypas_application_by_idRequest();
            request.application_number = id;
            DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.search_hypas_application_by_idResponse response = _managementService.search_hypas_application_by_id(request);

            if (response != null &&
                response.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS
                && response.hypas_application != null)
            {
                app = ConverterUtil.HyPasApplicationConverter.Value.ToData(response.hypas_application);
            }

            return app;
        }

        /// <summary>
        /// Checks whether the device has room for one more package of its kind. The result starts
        /// as FAILED/UNKNOWN and stays that way when the maximum-number query or the count query
        /// fails. Counts that are not specified default to 0, so a maximum of 0 rejects every
        /// install of that kind.
        /// </summary>
        protected override HyPasResult ValidateInstallPackage(PackageInfo packageInfo)
        {
            HyPasResult result = new HyPasResult()
            {
                Result = Result.FAILED,
                Reason = Reason.UNKNOWN
            };

            var getHyPasCountResponse = _managementService.get_hypas_application_maximum_number(new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.get_hypas_application_maximum_numberRequest());
            if (getHyPasCountResponse.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                var appCountResponse = _managementService.get_hypas_application_count(new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.get_hypas_application_countRequest());

                int maxNormalAppCount = getHyPasCountResponse.numberSpecified ? getHyPasCountResponse.number : 0;
                int maxMobileAppCount = getHyPasCountResponse.number_for_mobileSpecified ? getHyPasCountResponse.number_for_mobile : 0;
                int currentAppCount = appCountResponse.countSpecified ? appCountResponse.count : 0;

                if (appCountResponse.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    // Success is set here and then overwritten by one of the two limit checks
                    // below.
                    result.Success();
                    var mobileAppCount = 0;
                    var normalAppCount = 0;

                    // Mobile apps are counted from the full list, and normal apps are the rest of
                    // the device count. With 4 apps of which 1 is mobile, there are 3 normal apps,
                    // so a maximum of 5 allows a normal install, and a mobile maximum of 1 rejects
                    // a mobile package.
                    if (currentAppCount > 0)
                    {
                        var hyPasApps = GetHyPASList();
                        mobileAppCount = hyPasApps.Count(IsMobileApplication);
                        normalAppCount = currentAppCount - mobileAppCount;
                    }

                    if (packageInfo.IsMobile)
                    {
                        if (mobileAppCount < maxMobileAppCount)
                            result.Success();
                        else
                            result.MobileApplicationExceedInstallLimitError();
                    }
                    else
                    {
                        if (normalAppCount < maxNormalAppCount)
                            result.Success();
                        else
                            result.MaximumApplicationReachedError();
                    }
                    Logger.LogDebug($"{nameof(ValidateInstallPackage)}(). Current apps count: {currentAppCount}, normal HyPAS count: {normalAppCount}, normal HyPAS max count: {maxNormalAppCount}" +
                        $" HyPAS for mobile count: {mobileAppCount}, HyPAS for mobile max count: {maxMobileAppCount}");
                }
            }

            return result;
        }

        /// <summary>
        /// Returns NO_RESULT/NONE for an installed app and FAILED/NOT_INSTALLED for a missing one.
        /// Only the FAILED case stops InstallOrUpgrade.
        /// </summary>
        protected override HyPasResult ValidateUpgradePackage(string applicationId)
        {
            HyPasResult result = new HyPasResult()
            {
                Result = Result.NO_RESULT,
                Reason = Reason.NONE
            };

            if (GetApplicationById(applicationId) == null)
            {
                result.Result = Result.FAILED;
                result.Reason = Reason.NOT_INSTALLED;
            }

            return result;
        }

        /// <summary>
        /// Reads device property 10200, and only if it reads "On" also reads property 10234. The
        /// logs label these as SSL and enhanced WSD over SSL. Each value is upper-cased and
        /// compared with "ON", so any letter case matches. The first read must succeed, while the
        /// second only has to be free of an error.
        /// </summary>
        private bool IsSecuredProtocolEnabled()
        {
            bool isSSLEnabled;

            try
            {
                RequestResult result = (RequestResult)DeviceControllerInstance.GetProperty(10200);
                isSSLEnabled = result.IsSuccess() && result.getValue().ToString().ToUpper().Equals("On".ToUpper());
                Logger.LogDebug($"{nameof(IsSecuredProtocolEnabled)}(): Is SSL enabled \"{isSSLEnabled}\"");

                if (isSSLEnabled)
                {
                    result = (RequestResult)DeviceControllerInstance.GetProperty(10234);
                    isSSLEnabled = !result.isError() && result.getValue().ToString().ToUpper().Equals("On".ToUpper());
                    Logger.LogDebug($"{nameof(IsSecuredProtocolEnabled)}(): Is enhanced WSD over SSL enabled {isSSLEnabled}");
                }
            }
            catch (Exception e)
            {
                // && binds before ||, so a "Connection error" message counts only from a
                // DeviceControllerException, while "UNEXPECTED_RESPONSE" counts from any exception
                // type. Both become ProtocolViolationException, and every other exception is
                // rethrown unchanged.
                if (e is DeviceControllerException && e.Message == "Connection error" || e.Message == "UNEXPECTED_RESPONSE")
                {
                    //old device. So, just skip https and check the http
                    throw new ProtocolViolationException();
                }

                throw;
            }

            return isSSLEnabled;
        }

        ///<exception cref="OBROVIK.AccessDevice.HyPASController.Exceptions.HyPASControllerException"></exception>
        private void Login()
        {
            // Callers see only four outcomes from this method. A null service gives
            // "exc_unexpected" from the check before the try. Both throws inside the switch are
            // caught by the handler below and come out as "auth_fail", "exc_timeout" or the HTTPS
            // message key. Every failure clears UserToken first.
            Logger.LogDebug($"{nameof(Login)}() started");

            if (_managementService == null)
            {
                Logger.LogError("Login(): service = null");
                throw new HyPASControllerException("exc_unexpected");
            }

            try
            {
                LoginResult loginResponse = _loginController.Login(true);

                switch (loginResponse.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        // The returned token is placed on the shared service, where every later
                        // SOAP call in the operation uses it.
                        _managementService.UserToken = loginResponse.UserToken;
                        break;

                    case LoginResult.LoginResultCodeType.InvalidUserIdError: //login
                    case LoginResult.LoginResultCodeType.AuthenticationError: //login
                    case LoginResult.LoginResultCodeType.OutOfLoginSessionError:
                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                    case LoginResult.LoginResultCodeType.InvalidTokenError:
                    case LoginResult.LoginResultCodeType.NotSupportedError: //login
                    case LoginResult.LoginResultCodeType.InternalError:
                    case LoginResult.LoginResultCodeType.InvalidPasswordError: //login
                    case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                        throw new HyPASControllerException("exc_unexpected");

                    default:
                        Logger.LogError($"{nameof(Login)}(): loginResponse.result = {loginResponse.ResultCode}");
                        _managementService.UserToken = null;
                        throw new HyPASControllerException("auth_fail");
                }
            }
            catch (Exception e)
            {
                _managementService.UserToken = null;
                Logger.LogError($"{nameof(Login)}() has failed. Exception: {e}");
                // Only the Timeout and ConnectFailure web statuses map to "exc_timeout". Any other
                // WebException falls through to "auth_fail".
                if (e is WebException webException)
                {
                    if (webException.Status == WebExceptionStatus.Timeout
                        || webException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new HyPASControllerException("exc_timeout");
                    }
                }

                // An HTTPS client or protocol violation failure is reported with the
                // HTTPS-specific message key rather than as an authentication failure.
                if (e is HTTPSSoapClientException ||
                    e is ProtocolViolationException)
                {
                    //old device, firmware version: 1.1, MFP: Triton301 
                    throw new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
                }

                throw new HyPASControllerException("auth_fail");
            }

            Logger.LogDebug($"{nameof(Login)}() operation finished");
        }

        /// <summary>
        /// A null token skips the device call. The finally block clears UserToken on every path,
        /// including when the logout call throws, and that exception is converted and rethrown.
        /// </summary>
        private bool Logout(USERTOKEN_ENTRY token)
        {
            Logger.LogDebug($"{nameof(Logout)}() started");

            bool result = false;

            try
            {
                if (token != null)
                {
                    _loginController.Logout(token);
                }
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Logout)}() has failed. Exception: {e}");
                throw Helper.ConvertException(e);
            }
            finally
            {
                Logger.LogDebug($"{nameof(Logout)}() finished");
                _managementService.UserToken = null;
            }

            return result;
        }

        /// <summary>
        /// Drops both collaborators. After this, Login fails with "exc_unexpected", so the instance
        /// should not be used for further operations.
        /// </summary>
        public override void CleanUp()
        {
            if (_loginController != null)
            {
                _loginController = null;
            }

            if (_managementService != null)
            {
                _managementService = null;
            }
        }

        /// <summary>
        /// Used only by the batch Uninstall, inside its existing session. Unlike the public
        /// overload, it does no cancellation, status, lookup or logout step. A null response leaves
        /// the result as constructed, and exceptions propagate to the caller's per-app catch.
        /// </summary>
        private HyPasResult Deactivate(string applicationId)
        {
            HyPasResult result = new HyPasResult();

            var request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.deactivate_hypas_applicationRequest();
            request.application_number = applicationId;

            DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.deactivate_hypas_applicationResponse response = _managementService.deactivate_hypas_application(request);

            if (response != null)
            {
                response.result.ToHyPasResult(result);
                if (response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    Logger.LogError($"{nameof(Deactivate)}() operation has failed. Response result \"{response.result}\"");
                }
            }

            return result;
        }

        /// <summary>
        /// Sends the uninstall request inside the caller's session. A non-success code is returned
        /// at once, otherwise the operation id is polled without checking install status.
        /// Exceptions are caught here and mapped by Helper.ExceptionHandler.
        /// </summary>
        private HyPasResult Uninstall(string applicationId)
        {
            var result = new HyPasResult();

            try
            {
                var request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.uninstall_hypas_applicationRequest() { application_number = applicationId };

                DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.uninstall_hypas_applicationResponse response =
                    _managementService.uninstall_hypas_application(request);

                if (response != null)
                {
                    response.result.ToHyPasResult(result);

                    if (response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                    {
                        Logger.LogError($"{nameof(Uninstall)}() operation has failed. Response result \"{response.result}\"");
                        return result;
                    }
                }

                //uninstalling in progress
                result = CheckOperationResult(response.id);
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(Uninstall)}() has failed. Exception: {e}");
                result = Helper.ExceptionHandler(e);
            }

            return result;
        }

        /// <summary>
        /// i counts elapsed time in steps of PollingInterval, and each failed poll sleeps
        /// PollingInterval seconds, so PollingTimeout is effectively in seconds. With a timeout of
        /// 60 and an interval of 5, there are up to 12 polls at i = 0, 5 … 55, each followed by a
        /// 5-second sleep when not complete.
        /// </summary>
        private HyPasResult CheckOperationResult(int operationId, bool checkInstallStatus = false)
        {
            HyPasResult result = new HyPasResult();
            Logger.LogDebug($"{nameof(CheckOperationResult)}(\"{operationId}\", {checkInstallStatus}) started. Polling configuration: "
                            + $"interval=\"{PollingInterval}\", timeout=\"{PollingTimeout}\"");
            DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE resultCode =
                DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS;
            bool completed = false;

            for (int i = 0; i < PollingTimeout; i += PollingInterval)
            {
                if (IsOperationCompleted(operationId, checkInstallStatus, out resultCode))
                {
                    completed = true;
                    break;
                }

                Thread.Sleep(TimeSpan.FromSeconds(PollingInterval));
            }

            // If the budget runs out without completion, resultCode is whatever the last poll
            // returned (SUCCESS while an install is still in progress), so an unfinished install
            // is reported as an unknown error. A timeout of zero or less skips polling.
            resultCode.ToHyPasResult(result);
            if (checkInstallStatus && !completed)
            {
                result.UnknownError();
            }

            // For this code, ExternalStorageError replaces the mapped result only when the device
            // has neither an SD card nor a hard disk.
            if (resultCode == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_HDD_DEVICE_NOT_INSTALLED)
            {
                if (!(DeviceControllerInstance.IsSdCardAvailable() || DeviceControllerInstance.IsHardDiskAvailable()))
                {
                    result.ExternalStorageError();
                }
            }

            Logger.LogDebug($"{nameof(CheckOperationResult)}(\"{operationId}\", {checkInstallStatus}) returned {result}");
            return result;
        }

        /// <summary>
        /// Makes a single status request and passes its code out through resultCode.
        /// CheckOperationResult needs that code after the loop has ended.
        /// </summary>
        private bool IsOperationCompleted(int operationId, bool checkInstallStatus, out DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE resultCode)
        {
            DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.check_hypas_application_install_statusRequest request = new DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.check_hypas_application_install_statusRequest();

            request.id = operationId;

            DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.check_hypas_application_install_statusResponse response = _managementService.check_hypas_application_install_status(request);

            resultCode = response.result;

            return IsCompleted(response, checkInstallStatus);
        }

        /// <summary>
        /// A SUCCESS response is finished unless checkInstallStatus is set. In that case, it is
        /// finished only when install_status is specified and COMPLETED. Any other result code
        /// counts as finished, which ends polling at once. For example, an install poll with
        /// SUCCESS but a status other than COMPLETED returns false, and polling goes on.
        /// </summary>
        private static bool IsCompleted(DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.check_hypas_application_install_statusResponse response, bool checkInstallStatus)
        {
            bool result = false;

            if (response.result == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                result = (checkInstallStatus)
                    ? response.install_statusSpecified && response.install_status == DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.INSTALL_STATUS_TYPE.INSTALL_STATUS_COMPLETED
                    : true;
            }
            else if (response.result != DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                result = true;
            }

            return result;
        }

        private static bool IsMobileApplication(ApplicationValue app)
        {
            // An app with a null Category list counts as non-mobile.
            return app.Category != null && app.Category.Contains(Category.MobileApplication);
        }
    }
}
