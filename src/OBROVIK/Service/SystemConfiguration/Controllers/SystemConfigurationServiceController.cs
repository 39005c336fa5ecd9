/*
 * Serves HTTP endpoints under "system-configuration-service" that read and change system-wide
 * settings: SMTP, HTTPS mode and certificates, password policy, login control, database
 * connection, EULA and GDPR consent, external proxy, licensed features and function settings. Each
 * action validates its input and hands the actual read or write to an injected service. Most
 * settings changes also write a success or failure audit event through IAuditLogManager. Several
 * setters copy the stored password into the request unless the client says a new one was typed.
 * Security changes, database updates and the licensed restart call RestartHosts only after the
 * service call before it returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor.SystemConfiguration;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport;

namespace OBROVIK.Service.SystemConfiguration.Controllers
{
    /// <summary>
    ///     REST controller for SystemConfigurationService
    /// </summary>
    [Authorize]
    [Route("system-configuration-service")]
    public class SystemConfigurationServiceController : Controller
    {
        /// <summary>
        /// Used in place of an empty Server in the database test and apply actions. It is also used
        /// in place of an empty stored Server when deciding whether the stored password may be
        /// reused, so an empty name and "(local)" count as the same server.
        /// </summary>
        private readonly string _defaultServerName = "(local)";
        private ILogger<SystemConfigurationServiceController> _log;
        private readonly IDatabaseConfigurationService _systemConfiguration;
        private readonly ISmtpServerSettingsService _smtpServerSettingsService;
        private readonly ISystemService _systemService;
        private readonly ISystemSecurityService _securityService;
        private readonly IRestartService _restartService;
        private readonly IAuditLogManager _auditLogManager;
        /// <summary>
        /// Not read directly by any action; it is handed to the security service together with new
        /// login control settings.
        /// </summary>
        private IMemoryCache _memoryCache;
        private ILicensedFeatureSupport _licensedFeatureSupport;
        /// <summary>
        /// Read only in GetFunctionSettings, where its DisableSmartDiscovery flag overrides the
        /// stored value. GetExpectedHost resolves its own AppSettings from the IoC container
        /// instead of using this field.
        /// </summary>
        private readonly IOptions<AppSettings> _appSettings;

        /// <summary>
        /// Every dependency arrives through constructor injection and is stored as given, with no
        /// null checks.
        /// </summary>
        public SystemConfigurationServiceController(ILogger<SystemConfigurationServiceController> log,
            IDatabaseConfigurationService systemConfiguration, ISystemService systemService,
            ISmtpServerSettingsService smtpServerSettingsService, ISystemSecurityService securityService,
            IRestartService restartService,
            IAuditLogManager auditLogManager, ILicensedFeatureSupport licensedFeatureSupport, IMemoryCache memoryCache,
            IOptions<AppSettings> settings)
        {
            _log = log;
            _systemConfiguration = systemConfiguration;
            _systemService = systemService;
            _smtpServerSettingsService = smtpServerSettingsService;
            _securityService = securityService;
            _restartService = restartService;
            _auditLogManager = auditLogManager;
            _licensedFeatureSupport = licensedFeatureSupport;
            _memoryCache = memoryCache;
            _appSettings = settings;
        }

        #region SMTP settings

        /// <summary>
        ///     Get SMTP server settings
        /// </summary>
        /// <returns>Return SMTP server settings</returns>
        [HttpGet("smtp-server-settings")]
        [Produces(typeof(SmtpServerSettings))]
        [VersionsAttribute("v0.8")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetSmtpServerSettings()
        {
            // Passes false to GetConfiguration. The internal endpoint and the password carry-over
            // in the setters pass true, so the admin-facing read and the server-to-server read use
            // different variants of the service call.
            return Ok(_smtpServerSettingsService.GetConfiguration(false));
        }

        /// <summary>
        ///     Get SMTP server settings.
        ///     Internal API endpoint.
        /// </summary>
        /// <returns>Return SMTP server settings</returns>
        [HttpGet("smtp-server-settings-internal")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous] // the services' mail senders read it server to server, with no session
        public IActionResult GetSmtpSettingsInternal()
        {
            // AllowAnonymous lets this request skip the class-level Authorize attribute, and
            // IgnoreApi keeps it out of generated API descriptions.
            return Ok(_smtpServerSettingsService.GetConfiguration(true));
        }

        /// <summary>
        ///     Set SMTP server settings
        /// </summary>
        /// <param name="smtpServerSettings">New SMTP server settings</param>
        /// <param name="isNewPasswordSet">flag indicates is a new password set for the SMTP server's user</param>
        /// <returns>Return HTTP status code</returns>
        [HttpPost("smtp-server-settings")]
        [Produces(typeof(HttpStatusCode))]
        [VersionsAttribute("v3.1")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult SetSmtpServerSettings([FromBody] SmtpServerSettings smtpServerSettings,
            [FromQuery] bool isNewPasswordSet = false)
        {
            // Resolved before any validation so that every audit event written below can name the
            // acting user.
            var userName = RequestUserService.GetUserLogin(HttpContext.User);
            var addressReqexPattern = @"^(([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\-]*[A-Za-z0-9])$";

            // Must run first because every later check dereferences smtpServerSettings.
            if (smtpServerSettings == null)
            {
                _log.LogWarning($"SetSmtpServerSettings(): Attempt to save empty SMTP server settings");
                return BadRequest("SMTP_ERRORMSG_SERVER_SETTINGS_EMPTY");
            }

            // Must come before the regex check, because Regex.Match throws ArgumentNullException
            // on a null input.
            if (string.IsNullOrEmpty(smtpServerSettings.Address))
            {
                _log.LogWarning($"SetSmtpServerSettings(): Attempt to save SMTP server settings with empty address");
                return BadRequest("SMTP_ERRORMSG_ADDRESS_EMPTY");
            }

            if (!Regex.Match(smtpServerSettings.Address, addressReqexPattern, RegexOptions.IgnoreCase).Success)
            {
                _log.LogWarning($"SetSmtpServerSettings(): Attempt to save SMTP server settings with invalid address format");
                return BadRequest("LBL_WIZARD_MULTISET-STEP_OVERLAY_ERROR_A11");
            }

            // Security - check signature for script or html tag injection
            if (smtpServerSettings.Signature != null && Regex.Match(smtpServerSettings.Signature, @"<!*[^<>]*>").Success)
            {
                // The pattern flags a '<', any number of '!', any run without angle brackets, and
                // then a '>'. For example, "Regards <b>Team</b>" is rejected, but "a < b" passes
                // because no closing bracket follows. A null signature skips the check entirely.
                _log.LogWarning($"SetSmtpServerSettings(): Attempt to save SMTP server settings with invalid signature format");
                return BadRequest("SMTP_ERRORMSG_INVALID_SIGNATURE");
            }

            // Without the flag, the previously stored password replaces whatever
            // AuthenticationPassword the request body carried. Saving the form without retyping
            // the password therefore keeps the saved one.
            if (!isNewPasswordSet)
            {
                SmtpServerSettings oldSmtpServerSettings = _smtpServerSettingsService.GetConfiguration(true);
                smtpServerSettings.AuthenticationPassword = oldSmtpServerSettings.AuthenticationPassword;
            }

            // The accepted range is 0–65535 inclusive, so 70000 or -1 is rejected. This is the
            // only rejection in this action that writes a failed audit event; the earlier checks
            // return without one.
            if (smtpServerSettings.Port < 0 || smtpServerSettings.Port > 65535)
            {
                _log.LogWarning($"{nameof(SetSmtpServerSettings)}(): SMPT server port number is out of range " +
                    $"(0 - 65535). smtpServerSettings.Port = {smtpServerSettings.Port}");
                // The audit values follow a fixed order: address, port, timeout, authentication
                // protocol, POP-before-SMTP interval, user name, security mode, sender name,
                // sender address and signature. The password is not among them. The success event
                // below uses the same order.
                _auditLogManager.WriteEvent(userName, AuditEventType.EditSMTPConnection, AuditOutcome.Fail,
                    smtpServerSettings.Address, smtpServerSettings.Port.ToString(), smtpServerSettings.Timeout.ToString(),
                    smtpServerSettings.AuthenticationProtocol.ToString(), smtpServerSettings.PopBeforeSmtpInterval.ToString(),
                    smtpServerSettings.AuthenticationUserName, smtpServerSettings.SmtpSecurity.ToString(),
                    smtpServerSettings.SenderName, smtpServerSettings.SenderAddress, smtpServerSettings.Signature);
                return BadRequest("SMTP_ERRORMSG_INVALID_PORT");
            }

            // Saving comes before the debug log and the success audit. If SetConfiguration throws,
            // the exception leaves the action and no audit event is written.
            _smtpServerSettingsService.SetConfiguration(smtpServerSettings);

            // The password and signature are left out of this debug line.
            _log.LogDebug($"{nameof(SetSmtpServerSettings)}(): SMTP server settings have been updated. " +
                $"Server = {smtpServerSettings.Address}:{smtpServerSettings.Port}; " +
                $"Timeout = {smtpServerSettings.Timeout}; " +
                $"Authentication protocol = {smtpServerSettings.AuthenticationProtocol}; " +
                $"Pop before smtp = {smtpServerSettings.PopBeforeSmtpInterval}; " +
                $"User name = {smtpServerSettings.AuthenticationUserName}; " +
                $"Sender name = {smtpServerSettings.SenderName}; " +
                $"Sender address = {smtpServerSettings.SenderAddress}");
            _auditLogManager.WriteEvent(userName, AuditEventType.EditSMTPConnection, AuditOutcome.Success,
                smtpServerSettings.Address, smtpServerSettings.Port.ToString(), smtpServerSettings.Timeout.ToString(),
                smtpServerSettings.AuthenticationProtocol.ToString(), smtpServerSettings.PopBeforeSmtpInterval.ToString(),
                smtpServerSettings.AuthenticationUserName, smtpServerSettings.SmtpSecurity.ToString(),
                smtpServerSettings.SenderName, smtpServerSettings.SenderAddress, smtpServerSettings.Signature);

            return Ok();
        }

        /// <summary>
        ///     Test connection with SMTP server: send test message to user's email address.
        /// </summary>
        /// <returns>Return ::</returns>
        [HttpPost("smtp-test-connection")]
        [Produces(typeof(ConnectionTestResult))]
        [VersionsAttribute("v0.8")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult TestConnectionWithSmtpServer([FromBody] SmtpServerSettings smtpServerSettings,
            [FromQuery] bool isNewPasswordSet = false)
        {
            // Validation follows the setter but in a different order: port before signature, no
            // address-format regex, and no audit events on rejection.
            if (smtpServerSettings == null)
            {
                _log.LogWarning("TestConnectionWithSmtpServer(): Attempt to check connection using empty SMTP server settings");
                return BadRequest("SMTP_ERRORMSG_SERVER_SETTINGS_EMPTY");
            }

            if (string.IsNullOrEmpty(smtpServerSettings.Address))
            {
                _log.LogWarning("TestConnectionWithSmtpServer(): Attempt to check connection without specified SMTP server address");
                return BadRequest("SMTP_ERRORMSG_ADDRESS_EMPTY");
            }

            if (smtpServerSettings.Port < 0 || smtpServerSettings.Port > 65535)
            {
                _log.LogWarning($"TestConnectionWithSmtpServer(): '{smtpServerSettings.Port}' SMTP server port is out of range");
                return BadRequest("SMTP_ERRORMSG_INVALID_PORT");
            }

            // Security - check signature for script or html tag injection
            if (smtpServerSettings.Signature != null && Regex.Match(smtpServerSettings.Signature, @"<!*[^<>]*>").Success)
            {
                _log.LogWarning($"SetSmtpServerSettings(): Attempt to check connection with invalid signature format");
                return BadRequest("SMTP_ERRORMSG_INVALID_SIGNATURE");
            }

            // Same carry-over as in the setter, so saved credentials can be tested without
            // retyping them.
            if (!isNewPasswordSet)
            {
                SmtpServerSettings oldSmtpServerSettings = _smtpServerSettingsService.GetConfiguration(true);
                smtpServerSettings.AuthenticationPassword = oldSmtpServerSettings.AuthenticationPassword;
            }

            var userName = RequestUserService.GetUserLogin(HttpContext.User);
            // The test message goes to the email stored for the signed-in user. A null or empty
            // lookup falls back to the default admin's email.
            var email = _smtpServerSettingsService.GetUserEmail(userName);
            // Takes the first comma-separated entry of Accept-Language. For example,
            // "de-DE,de;q=0.9,en;q=0.8" yields "de-DE". A missing header gives an empty string,
            // and Split then returns one empty entry, so the value is "" rather than null.
            string preferedLanguage = HttpContext.Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
            if (string.IsNullOrEmpty(email))
            {
                _log.LogWarning($"TestConnectionWithSmtpServer(): Unable to get an email for currently authenticated user {userName}. Use an email of the default admin to check connection with an SMTP server");
                email = _smtpServerSettingsService.GetDefaultAdminEmail();
            }

            ConnectionTestResult connectionTestResult = _smtpServerSettingsService.TestConnection(smtpServerSettings, email, preferedLanguage);
            
            _log.LogDebug($"TestConnectionWithSmtpServer(): Test connection with {smtpServerSettings.Address}:{smtpServerSettings.Port}: status = {connectionTestResult.Status}");

            // A failed or partial test is returned through a plain ObjectResult that carries the
            // ConnectionTestResult, so the client reads the outcome from the body's Status. A
            // success goes through Ok.
            if (connectionTestResult.Status != Status.Succeeded)
            {
                return new ObjectResult(connectionTestResult);
            }

            return Ok(connectionTestResult);
        }
        #endregion

        #region Security

        /// <summary>
        ///     Get security settings
        /// </summary>
        /// <returns>Return security settings</returns>
        [HttpGet("security")]
        [Produces(typeof(GetSecuritySettingsResponse))]
        [AllowAnonymous]
        [Versions("v0.9")]
        public IActionResult GetSecuritySettings()
        {
            _log.LogDebug("GetSecuritySettings(): Security settings requested");

            // Only Https and SslProtocol are copied into the response below. Certificate bytes,
            // the certificate password and the other members of SecurityConfiguration are not
            // exposed by this anonymous endpoint.
            SecurityConfiguration result = _securityService.GetConfiguration();

            _log.LogDebug($"{nameof(GetSecuritySettings)}(): Obtained security settings: Use HTTPS = {result.Https}");

            // send response
            return Ok(new GetSecuritySettingsResponse
            {
                Https = result.Https,
                SslProtocol = result.SslProtocol,
            });
        }

        /// <summary>
        ///     Set security settings
        ///     Internal API endpoint.
        /// </summary>
        /// <returns>Return success of operation</returns>
        [HttpPost("security")]
        [Produces(typeof(SetSecuritySettingsResponse))]
        [Consumes("multipart/form-data")]
        [Versions("v0.9")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.Admin)]
        [SetProtocolSecurityAccessAttribute(typeof(SecurityProtocolAccessor))]
        public async Task<IActionResult> SetSecuritySettings(
            [FromForm] IFormFile file,
            [FromQuery] string certificatePassword,
            [FromQuery] HttpsMode https,
            [FromQuery] SslProtocol ssl)
        {
            // Taken before the configuration is loaded so that every audit branch below can use
            // it.
            var userName = RequestUserService.GetUserLogin(HttpContext.User);
            // Fill security configuration
            SecurityConfiguration securityConfiguration = _securityService.GetConfiguration();

            bool updated = false;
            try
            {
                // FillSecurityConfiguration edits the loaded configuration in place and reports
                // whether anything changed. Any exception it throws becomes a 400 carrying the
                // exception message, before anything is saved and without an audit event. Such
                // exceptions include the ArgumentException for an unknown mode and a failed file
                // read.
                updated = await FillSecurityConfiguration(securityConfiguration, https, ssl, file, certificatePassword);
            }
            catch (Exception e)
            {
                _log.LogError($"{nameof(SetSecuritySettings)}(): {nameof(FillSecurityConfiguration)}() exception: " + e);
                return BadRequest(new SetSecuritySettingsResponse
                {
                    Error = e.Message
                });
            }

            // Save security configuration
            // check if the configuration needs to be updated
            if (updated)
            {
                // The save is attempted only when the fill step reported a change. An unchanged
                // request skips both the save and the restart but still reaches the success audit
                // below.
                try
                {
                    // set security configuration in the DB
                    await _securityService.SetConfiguration(securityConfiguration);

                    _log.LogDebug($"{nameof(SetSecuritySettings)}(): Settings for communication with OBROVIK server have been updated");
                }
                catch (InvalidCertificateException e)
                {
                    // A certificate the service rejects produces a failed audit event and a fixed
                    // label key instead of the exception text.
                    _log.LogError($"{nameof(SetSecuritySettings)}(): Invalid uploaded certificate" + " {0}", e);
                    _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Fail,
                        "protocol", https != HttpsMode.Off ? "https" : "http");
                    return BadRequest(new SetSecuritySettingsResponse
                    {
                        // no other specific cases of failing validation need a specific response, the rest of the certificate validation
                        // errors can be squashed into a generic invalid certificate message for the GUI with varying degree of success
                        // not quite clean design-wise, but KISS is more important in this case
                        Error = "LBL_SECURITY-SETTINGS_INVALID-CERTIFICATE"
                    });
                }
                catch (Exception e)
                {
                    // Any other save failure is also audited as failed. It returns a generic label
                    // key, so the exception details go only to the error log.
                    _log.LogError($"{nameof(SetSecuritySettings)}(): Error saving configuration" + " {0}", e);
                    _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Fail,
                        "protocol", https != HttpsMode.Off ? "https" : "http");
                    return BadRequest(new SetSecuritySettingsResponse
                    {
                        Error = "LBL_SECURITY-SETTINGS_UNKNOWN-SAVE-ERROR"
                    });
                }

                _log.LogDebug($"{nameof(SetSecuritySettings)}(): Restarting OBROVIK services");

                // Hosts restart only after SetConfiguration returned without throwing. Either
                // catch above returns before this point.
                await _restartService.RestartHosts();
            }
            else
            {
                _log.LogDebug($"{nameof(SetSecuritySettings)}(): Settings for communication with OBROVIK server aren't changed");
            }
            // The success event is written both after a saved change and when nothing changed. It
            // records only "https" for any mode other than Off, or "http" for Off.
            _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Success,
                "protocol", https != HttpsMode.Off ? "https" : "http");

            _log.LogDebug($"{nameof(SetSecuritySettings)}(): Security settings have been updated");

            return Ok(new SetSecuritySettingsResponse());
        }

        /// <summary>
        /// Returns true only when the configuration was modified and must be saved. The certificate
        /// is not checked here; the caller handles an InvalidCertificateException from
        /// SetConfiguration.
        /// </summary>
        private async Task<bool> FillSecurityConfiguration(SecurityConfiguration securityConfiguration, HttpsMode https,
                
            SslProtocol ssl, IFormFile file, string certificatePassword)
        {
            switch (https)
            {
                case HttpsMode.Off:
                {
                    // Already Off means nothing is saved and no restart happens.
                    if (securityConfiguration.Https == HttpsMode.Off)
                        return false;
                    // Switching HTTPS off ignores the requested ssl value entirely.
                    securityConfiguration.SslProtocol = 0;   // TLS1_0
                    securityConfiguration.Https = HttpsMode.Off;
                    return true;
                }

                case HttpsMode.OnWithSelfSignedCertificate:
                {
                    // Only the local certificate slot is consulted for self-signed mode.
                    bool isWithoutCertificate = securityConfiguration.LocalPfxCertificate == null;
                    bool isSslProtocolChanged = securityConfiguration.SslProtocol != ssl;

                    // The method returns false only when all three hold. For example, stored
                    // self-signed mode with a local certificate and protocol P, requested again
                    // with P, gives false. The same request with a different protocol, with no
                    // local certificate, or coming from another mode gives true.
                    if (securityConfiguration.Https == HttpsMode.OnWithSelfSignedCertificate && !isWithoutCertificate && !isSslProtocolChanged)
                        return false;

                    // The protocol is stored even when only the mode changes. With no local
                    // certificate, the flag alone marks the change; this method does not create
                    // one.
                    securityConfiguration.SslProtocol = ssl;
                    securityConfiguration.Https = HttpsMode.OnWithSelfSignedCertificate;

                    return true;
                }

                case HttpsMode.OnWithCustomSignedCertificate:
                {
                    if (file != null)   // if a file is submitted, uploading the new custom certificate is forced
                    {
                        // With an upload, the method reports a change every time, even when the
                        // bytes match the stored certificate. Mode and protocol are set before the
                        // file is read, so a read failure leaves them changed on an object that
                        // the caller then discards.
                        securityConfiguration.Https = HttpsMode.OnWithCustomSignedCertificate;
                        securityConfiguration.SslProtocol = ssl;

                        using (var ms = new MemoryStream())
                        {
                            // The whole upload is buffered in memory before its bytes are stored
                            // on the configuration.
                            await file.CopyToAsync(ms);
                            securityConfiguration.PfxCertificate = ms.ToArray();
                            // The password comes straight from the query string as submitted,
                            // including null when absent.
                            securityConfiguration.CertificatePassword = certificatePassword;
                        }

                        // Only the byte length is logged, never the certificate or its password.
                        _log.LogDebug($"{nameof(SetSecuritySettings)}(): Uploaded certificate length = {securityConfiguration.PfxCertificate.Length}");

                        return true;
                    }
                    else
                    {
                        bool isWithCustomCertificate = securityConfiguration.Https == HttpsMode.OnWithCustomSignedCertificate;
                        // A null PfxCertificate gives a null length. The lifted comparison with 0
                        // is then false, so null and an empty array are treated alike.
                        bool hasStoredCustomCertificate = securityConfiguration.PfxCertificate?.Length > 0;
                        bool isSslProtocolChanged = securityConfiguration.SslProtocol != ssl;

                        // Without an upload, a stored custom certificate is reused. For example,
                        // switching from Off back to custom with a stored certificate gives true.
                        // Staying on custom with the same protocol gives false, and changing only
                        // the protocol gives true.
                        if (hasStoredCustomCertificate && (!isWithCustomCertificate || isSslProtocolChanged))
                        {
                            securityConfiguration.Https = HttpsMode.OnWithCustomSignedCertificate;
                            securityConfiguration.SslProtocol = ssl;
                            return true;
                        }
                        else
                        {
                            // Also reached when custom mode is requested with no upload and no
                            // stored certificate. The caller then reports success without changing
                            // anything.
                            return false;
                        }
                    }
                }

                default:
                    // Any HttpsMode value other than the three handled above ends here. The caller
                    // turns it into a 400 with this message.
                    throw new ArgumentException($"Unexpected https mode {https}", nameof(https));
            }
        }
       
        /// <summary>
        ///     Get password policy settings
        /// </summary>
        /// <returns><code>PasswordPolicySettings</code> object that contains password settings</returns>
        [AllowAnonymous]
        [HttpGet("password-policy")]
        [Produces(typeof(PasswordPolicySettings))]
        [Versions("v0.9")]
        public IActionResult GetPasswordPolicySettings()
        {
            return Ok(_securityService.GetPasswordPolicySettings());
        }

        /// <summary>
        ///     Set password policy settings
        /// </summary>
        /// <param name="passwordPolicySettings">Set password policy settings on UI</param>
        /// <returns>Return status code 200(ok) or 400(bad request). Also return a message if returned status code is 400. </returns>
        [HttpPost("password-policy")]
        [Produces(typeof(OperationResult))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult SetPasswordPolicySettings([FromBody] PasswordPolicySettings passwordPolicySettings)
        {
            var userName = RequestUserService.GetUserLogin(HttpContext.User);
            // The result starts as Failed and changes to Success only after the save and its audit
            // succeed.
            var result = new OperationResult
            {
                Status = ExecutionStatus.Failed,
            };

            if (passwordPolicySettings == null)
            {
                result.ErrorMessage = "Unable to save empty settings. passwordPolicySettings parameter is null";
                return BadRequest(result);
            }

            // An invalid model state returns the generated message as a plain string rather than
            // an OperationResult, with no audit event.
            if (!ModelState.IsValid)
            {
                string errorMessage = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                _log.LogError(errorMessage);
                return BadRequest(errorMessage);
            }

            try
            {
                // A failure here is audited with every submitted policy field as label/value
                // pairs. The response carries the exception message in ErrorMessage.
                _securityService.SetPasswordPolicySettings(passwordPolicySettings);
            }
            catch (Exception ex)
            {
                _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Fail,
                    "password policy", passwordPolicySettings.UsePolicy.ToString(),
                    "minimum password length required", passwordPolicySettings.MinLengthRestriction.ToString(),
                    "minimum password length", passwordPolicySettings.MinLength.ToString(),
                    "maximum password length required", passwordPolicySettings.MaxLengthRestriction.ToString(),
                    "maximum password length", passwordPolicySettings.MaxLength.ToString(),
                    "uppercase required", passwordPolicySettings.UpperCaseRequired.ToString(),
                    "lowercase required", passwordPolicySettings.LowerCaseRequired.ToString(),
                    "number required", passwordPolicySettings.NumberRequired.ToString(),
                    "symbol required", passwordPolicySettings.SymbolRequired.ToString(),
                    "reset password after initial login", passwordPolicySettings.ResetPasswordAfterInitialLogin.ToString(),
                    "password validity", passwordPolicySettings.PasswordValidityTime.ToString(),
                    "password reset promt", passwordPolicySettings.PromptToResetPassword.ToString());
                result.ErrorMessage = ex.Message;
                // Returned through a plain ObjectResult with no explicit status code, carrying the
                // Failed status in the body.
                return new ObjectResult(result);
            }

            // Uses the same label/value layout as the failure event, so both outcomes can be read
            // the same way in the audit log.
            _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Success,
                    "password policy", passwordPolicySettings.UsePolicy.ToString(),
                    "minimum password length required", passwordPolicySettings.MinLengthRestriction.ToString(),
                    "minimum password length", passwordPolicySettings.MinLength.ToString(),
                    "maximum password length required", passwordPolicySettings.MaxLengthRestriction.ToString(),
                    "maximum password length", passwordPolicySettings.MaxLength.ToString(),
                    "uppercase required", passwordPolicySettings.UpperCaseRequired.ToString(),
                    "lowercase required", passwordPolicySettings.LowerCaseRequired.ToString(),
                    "number required", passwordPolicySettings.NumberRequired.ToString(),
                    "symbol required", passwordPolicySettings.SymbolRequired.ToString(),
                    "reset password after initial login", passwordPolicySettings.ResetPasswordAfterInitialLogin.ToString(),
                    "password validity", passwordPolicySettings.PasswordValidityTime.ToString(),
                    "password reset promt", passwordPolicySettings.PromptToResetPassword.ToString());

            result.Status = ExecutionStatus.Success;
            return Ok(result);
        }

        /// <summary>
        ///     Get login control settings
        /// </summary>
        /// <returns><code>LoginControlSettings</code> object that contains login control settings</returns>
        [AllowAnonymous]
        [HttpGet("login-control")]
        [Produces(typeof(LoginControlSettings))]
        [Versions("v0.9")]
        public IActionResult GetLoginControlSettings()
        {
            return Ok(_securityService.GetLoginControlSettings());
        }

        /// <summary>
        ///     Set login control settings
        /// </summary>
        /// <param name="loginControlSettings">Login control settings</param>
        /// <returns>Return status code 200(ok) or 400(bad request). Also return a message if returned status code is 400. </returns>
        [HttpPost("login-control")]
        [Produces(typeof(OperationResult))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult SetLoginControlSettings([FromBody] LoginControlSettings loginControlSettings)
        {
            var userName = RequestUserService.GetUserLogin(HttpContext.User);
            var result = new OperationResult
            {
                Status = ExecutionStatus.Failed,
            };

            if (loginControlSettings == null)
            {
                result.ErrorMessage = "Unable to save empty settings. loginControlSettings parameter is null";
                return BadRequest(result);
            }

            // Automatic logout needs a positive inactivity period. For example,
            // AutomaticAccountLogout true with InactivityPeriod 0 is rejected and audited as a
            // failure. With AutomaticAccountLogout false, a period of 0 is accepted.
            if (loginControlSettings.AutomaticAccountLogout && loginControlSettings.InactivityPeriod <= 0)
            {
                _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Fail,
                    "login required", loginControlSettings.LocalLoginRequired.ToString(),
                    "allow remote access", loginControlSettings.AllowRemoteAccess.ToString(),
                    "delay between login attemps required", loginControlSettings.DelayBetweenLoginsRequired.ToString(),
                    "login attemps delay(s)", loginControlSettings.DelayBetweenLogins.ToString(),
                    "lock account access", loginControlSettings.LockAccountAccess.ToString(),
                    "lock account after failed login", loginControlSettings.ConsecutiveFailedLogins.ToString(),
                    "lock account time(min)", loginControlSettings.AccountLockPeriod.ToString(),
                    "auto logout", loginControlSettings.AutomaticAccountLogout.ToString(),
                    "inactive time", loginControlSettings.InactivityPeriod.ToString());
                result.ErrorMessage = "Unable to save invalid settings.";
                return new ObjectResult(result);
            }

            try
            {
                // The injected memory cache goes to the service along with the settings.
                _securityService.SetLoginControlSettings(loginControlSettings, _memoryCache);
            }
            catch (Exception ex)
            {
                // Same label/value layout as the validation failure above, with the exception
                // message returned in ErrorMessage.
                _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Fail,
                    "login required", loginControlSettings.LocalLoginRequired.ToString(),
                    "allow remote access", loginControlSettings.AllowRemoteAccess.ToString(),
                    "delay between login attemps required", loginControlSettings.DelayBetweenLoginsRequired.ToString(),
                    "login attemps delay(s)", loginControlSettings.DelayBetweenLogins.ToString(),
                    "lock account access", loginControlSettings.LockAccountAccess.ToString(),
                    "lock account after failed login", loginControlSettings.ConsecutiveFailedLogins.ToString(),
                    "lock account time(min)", loginControlSettings.AccountLockPeriod.ToString(),
                    "auto logout", loginControlSettings.AutomaticAccountLogout.ToString(),
                    "inactive time", loginControlSettings.InactivityPeriod.ToString());
                result.ErrorMessage = ex.Message;
                return new ObjectResult(result);
            }
            _auditLogManager.WriteEvent(userName, AuditEventType.EditSecuritySettings, AuditOutcome.Success,
                "login required", loginControlSettings.LocalLoginRequired.ToString(),
                "allow remote access", loginControlSettings.AllowRemoteAccess.ToString(),
                "delay between login attemps required", loginControlSettings.DelayBetweenLoginsRequired.ToString(),
                "login attemps delay(s)", loginControlSettings.DelayBetweenLogins.ToString(),
                "lock account access", loginControlSettings.LockAccountAccess.ToString(),
                "lock account after failed login", loginControlSettings.ConsecutiveFailedLogins.ToString(),
                "lock account time(min)", loginControlSettings.AccountLockPeriod.ToString(),
                "auto logout", loginControlSettings.AutomaticAccountLogout.ToString(),
                "inactive time", loginControlSettings.InactivityPeriod.ToString());

            result.Status = ExecutionStatus.Success;
            return Ok(result);
        }
        #endregion

        #region System info

        #region Database settings
        /// <summary>
        ///     Checks whether connected to database or not.
        /// </summary>
        /// <returns>Status code of operation. True = OK</returns>
        [HttpGet("database/is-connected")]
        [AllowAnonymous]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        public IActionResult IsDatabaseConnected()
        {
            // The null-conditional makes a null service result count as not connected. The
            // endpoint always answers 200 with a boolean body.
            return Ok(_systemConfiguration.IsDatabaseConnected()?.Status == Status.Succeeded);
        }

        /// <summary>
        /// Testing database configuration passed to method.
        /// </summary>
        /// <param name="databaseSettings">Configuration setting that entered by user on database configuration UI</param>
        /// <param name="isNewPasswordSet">Indicating whether the password should be tested from a user or from a saved configurations.</param>
        /// <returns>Return Status code and ConnectionTestResult object. ConnectionTestResult object may be null if returned status code is 500.</returns>
        [HttpPost("database/test-connection")]
        [AllowAnonymous]
        [Produces(typeof(ConnectionTestResult))]
        [Versions("v1.5")]
        public async Task<IActionResult> TestDatabaseConnection([FromBody] DatabaseSettings databaseSettings, [FromQuery] bool isNewPasswordSet = false)
        {
            if (databaseSettings == null)
            {
                // Nothing else in this anonymous test action dereferences a null body before this
                // check.
                return BadRequest("Please enter setting before testing");
            }

            // A user ID is required for every database type except INTERNAL, and whitespace alone
            // counts as missing.
            if (databaseSettings.DatabaseType != DatabaseType.INTERNAL
                    && string.IsNullOrWhiteSpace(databaseSettings.UserID))
            {
                _log.LogWarning($"ApplyChangesToDatabaseConnection(): Provided database settings don't contain user ID");
                return BadRequest("User ID is not specified");
            }

            // The Firebird refusal is decided from the stored configuration, not from the
            // DatabaseType in the request.
            if (_systemConfiguration.GetConfiguration(false).IsFirebirdDatabaseEngine())
            {
                return BadRequest("Test database connection is not available for Firebird database engine");
            }

            if (string.IsNullOrEmpty(databaseSettings.Server))
            {
                // Done before name validation, so an empty server is validated as "(local)".
                databaseSettings.Server = _defaultServerName;
            }
            if (!DatabaseSettings.IsValidDBServerName(databaseSettings.Server))
            { 
                return BadRequest("Invalid Server Name"); 
            }
            // A null port skips the range check. For example, 70000 returns 400, while 0 and 65535
            // pass.
            if (databaseSettings.PortNumber != null && (databaseSettings.PortNumber < 0 || databaseSettings.PortNumber > 65535))
            {
                _log.LogWarning($"{nameof(TestDatabaseConnection)}(): '{databaseSettings.PortNumber}' Database server port is out of range");
                return BadRequest("Database server port is out of range (0 to 65535, inclusive)");
            }

            if(!isNewPasswordSet)
            {
                var getConfigurationObj = _systemConfiguration.GetConfiguration(true);
                string storedServer = string.IsNullOrEmpty(getConfigurationObj.Server) ? _defaultServerName : getConfigurationObj.Server;
                // The stored password is reused only for the same server, compared
                // case-insensitively with empty treated as "(local)", and the same port. For
                // example, stored "" with port null and a request with an empty server and port
                // null reuse it. Asking for "db01" keeps the request's own password.
                if (string.Equals(storedServer, databaseSettings.Server, StringComparison.OrdinalIgnoreCase)
                    && getConfigurationObj.PortNumber == databaseSettings.PortNumber)
                {
                    databaseSettings.Password = getConfigurationObj.Password;
                }
            }
            ConnectionTestResult connectionTestResult = await _systemConfiguration.TestConnection(databaseSettings);

            _log.LogDebug(
                $"{nameof(TestDatabaseConnection)}(): {databaseSettings.DatabaseName} status {connectionTestResult.Status}");

            // The test result is always in the body; the status is 200 on success and 503
            // otherwise.
            return new ObjectResult(connectionTestResult)
            {
                StatusCode = connectionTestResult.Status == Status.Succeeded ? 200 : 503
            };
        }

        /// <summary>
        ///     Returns the current Database Settings
        /// </summary>
        /// <returns>An instance of the DatabaseSettings</returns>
        [HttpGet("database/settings")]
        [Produces(typeof(DatabaseSettings))]
        [Versions("v1.5")]
        public IActionResult GetDatabaseSettings()
        {
            var databaseSettings = _systemConfiguration.GetConfiguration(false);

            // Relies on DatabaseSettings.Equals. When the stored settings equal a fresh instance
            // whose only set member is an empty password, the same body is returned with status
            // 400 instead of 200.
            if(databaseSettings.Equals(new DatabaseSettings{Password = string.Empty}))
            {
               return new JsonResult(databaseSettings){StatusCode = 400};
            }
            return new JsonResult(databaseSettings);
        }

        /// <summary>
        ///     Applyies changes to database connection and testing new connection before applying.
        ///     If database configuration is changed, initiates change and restarts OBROVIK processes.
        /// </summary>
        /// <param name="databaseSettings">Changed database configuration</param>
        /// <returns>Returns status code of operation and result of connection test</returns>
        [HttpPost("database/apply-settings")]
        [AllowAnonymous]
        [Produces(typeof(ConnectionTestResult))]
        [Versions("v1.5")]
        [ChangeDatabaseConnectionAccess]
        public async Task<IActionResult> ApplyChangesToDatabaseConnection([FromBody] DatabaseSettings databaseSettings, [FromQuery] bool isNewPasswordSet = false)
        {
            // The action allows anonymous calls, so a caller without an authenticated identity is
            // recorded as "admin" in every audit event below.
            var userName = OBROVIK.Utility.Common.Authentication.RequestUserService.IsAuthenticated(this.HttpContext.User)
                    ? OBROVIK.Utility.Common.Authentication.RequestUserService.GetUserLogin(this.HttpContext.User)
                    : "admin";

            _log.LogDebug($"{nameof(ApplyChangesToDatabaseConnection)}(): Start changing database connection settings");

            if (databaseSettings == null)
            {
                return BadRequest("Please enter setting before applying");
            }

            if (databaseSettings.DatabaseType != DatabaseType.INTERNAL
                    && string.IsNullOrWhiteSpace(databaseSettings.UserID))
            {
                _log.LogWarning($"ApplyChangesToDatabaseConnection(): Provided database settings don't contain user ID");
                return BadRequest("User ID is not specified");
            }

            // Read once with false and reused twice: first for the Firebird check, then to decide
            // at the end whether anything changed.
            var getConfigurationObj = _systemConfiguration.GetConfiguration(false);
            if (getConfigurationObj.IsFirebirdDatabaseEngine())
            {
                return BadRequest("Apply changes is not available for Firebird database engine");
            }

            if (string.IsNullOrEmpty(databaseSettings.Server))
            {
                databaseSettings.Server = _defaultServerName;
            }
            if (!DatabaseSettings.IsValidDBServerName(databaseSettings.Server))
            {
                return BadRequest("Invalid Server Name");
            }

            // Only INTERNAL settings can reach this check with an empty user ID, because other
            // types were already rejected above. The example case is INTERNAL with no user ID but
            // a password, which is audited as failed.
            if (string.IsNullOrEmpty(databaseSettings.UserID) && !string.IsNullOrEmpty(databaseSettings.Password))
            {
                _auditLogManager.WriteEvent(userName, AuditEventType.EditDatabaseConnection, AuditOutcome.Fail,
                    databaseSettings.Server, databaseSettings.PortNumber.ToString(),
                    databaseSettings.UserID);
                return new BadRequestObjectResult("Database authentication failed please verify username and password");
            }

            // Password reuse follows the same server and port rule as the test action. Here it
            // runs before the port range check.
            if(!isNewPasswordSet)
            {
                var secondGetConfigurationObj = _systemConfiguration.GetConfiguration(true);
                string storedServer = string.IsNullOrEmpty(secondGetConfigurationObj.Server) ? _defaultServerName : secondGetConfigurationObj.Server;
                if (string.Equals(storedServer, databaseSettings.Server, StringComparison.OrdinalIgnoreCase)
                    && secondGetConfigurationObj.PortNumber == databaseSettings.PortNumber)
                {
                    databaseSettings.Password = secondGetConfigurationObj.Password;
                }
            }

            if (databaseSettings.PortNumber != null && (databaseSettings.PortNumber < 0 || databaseSettings.PortNumber > 65535))
            {
                _log.LogWarning($"{nameof(ApplyChangesToDatabaseConnection)}(): '{databaseSettings.PortNumber}' Database server port is out of range");
                _auditLogManager.WriteEvent(userName, AuditEventType.EditDatabaseConnection, AuditOutcome.Fail,
                    databaseSettings.Server, databaseSettings.PortNumber.ToString(),
                    databaseSettings.UserID);
                return BadRequest("Database server port is out of range (0 to 65535, inclusive)");
            }

            // The new settings must pass a live connection test before anything is applied. A
            // failed test is audited and answered with 503 and the test result.
            ConnectionTestResult connectionTestResult = await _systemConfiguration.TestConnection(databaseSettings);

            if (connectionTestResult.Status != Status.Succeeded)
            {
                _auditLogManager.WriteEvent(userName, AuditEventType.EditDatabaseConnection, AuditOutcome.Fail,
                    databaseSettings.Server, databaseSettings.PortNumber.ToString(),
                    databaseSettings.UserID);
                return new ObjectResult(connectionTestResult) { StatusCode = 503 };
            }

            // Relies on DatabaseSettings.Equals against the copy read earlier. Settings equal to
            // the stored ones return 200 with no audit event and no update.
            if (getConfigurationObj.Equals(databaseSettings))
            {
                return Ok(connectionTestResult);
            }

            _log.LogDebug(
                $"{nameof(ApplyChangesToDatabaseConnection)}(): Database connection settings are changed: Server = {databaseSettings.Server}, PortNumber = {databaseSettings.PortNumber}, UserID = {databaseSettings.UserID}");

            // The success audit is written before InitiateUpdate is called. If InitiateUpdate
            // throws, the audit already says the change succeeded.
            _auditLogManager.WriteEvent(userName, AuditEventType.EditDatabaseConnection, AuditOutcome.Success, 
                databaseSettings.Server, databaseSettings.PortNumber.ToString(), databaseSettings.UserID);

            _systemConfiguration.InitiateUpdate(databaseSettings);

            return Ok(connectionTestResult);
        }

        /// <summary>
        /// Updates database connection and initiates OBROVIK processes to be restarted.
        /// </summary>
        /// <param name="request">Database settings that needs to be applied.</param>
        /// <returns>200 HTTP status code if operation completed successfully.</returns>
        [HttpPost("database/update-settings")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> UpdateDatabaseConnection([FromBody] DatabaseSettings request)
        {
            var userName = RequestUserService.GetUserLogin(HttpContext.User);
            _log.LogDebug($"{nameof(UpdateDatabaseConnection)}(): Start changing database connection settings");

            // Nothing is read or compared for a null body; the request ends here with 400.
            if (request == null)
            {
                _log.LogWarning($"{nameof(UpdateDatabaseConnection)}(): Unable to apply empty settings");
                return BadRequest("Please enter setting before applying");
            }

            DatabaseSettings databaseSettings = _systemConfiguration.GetConfiguration(false);

            _log.LogDebug($"{nameof(UpdateDatabaseConnection)}(): Current DB settings: Server = '{databaseSettings.Server}'; Port = {databaseSettings.PortNumber}; UserID = {databaseSettings.UserID}");
            _log.LogDebug($"{nameof(UpdateDatabaseConnection)}(): DB settings to set: Server = '{request.Server}'; Port = {request.PortNumber}; UserID = {request.UserID}");

            // An unchanged request returns 200 without saving, auditing or restarting.
            if (databaseSettings.Equals(request))
            {
                _log.LogDebug($"{nameof(UpdateDatabaseConnection)}(): New database settings are equal with previous settings (ignore this request)");
                return Ok();
            }

            // The order is save, then audit, then restart. The hosts restart only after
            // SetConfiguration returns without throwing.
            _systemConfiguration.SetConfiguration(request);
            _auditLogManager.WriteEvent(userName, AuditEventType.EditDatabaseConnection, AuditOutcome.Success,
                request.Server, request.PortNumber.ToString(), request.UserID);

            _log.LogDebug($"{nameof(UpdateDatabaseConnection)}(): Database connection settings are changed: Server = {request.Server}, PortNumber = {request.PortNumber}, UserID = {request.UserID}");

            await _restartService.RestartHosts();

            _log.LogDebug($"{nameof(UpdateDatabaseConnection)}(): Database connection settings have been updated");

            return Ok();
        }
        #endregion
        /// <summary>
        ///     Getting System Version(sysVer column from db) without password from DB
        /// </summary>
        /// <returns>System version in case of success, status code for failure</returns>
        [HttpGet("system-version")]
        [AllowAnonymous]
        [Produces(typeof(string))]
        [VersionsAttribute("v0.8")]

        public IActionResult GetSystemVersion()
        {
            return Ok(_systemService.GetSystemVersion());
        }

        /// <summary>
        ///     Used for triggering cert exipry notifications for testing when certificate is selfsigned
        /// </summary>
        /// <returns>200 OK</returns>
        [HttpGet("self-signed-job")]
        [Produces(typeof(string))]
        [Versions("v0.8")]

        public IActionResult ExecuteCertExpiryJob()
        {
            // The notification is sent directly on request, and the action answers 200 once the
            // call returns.
            _securityService.SendSelfSignedCertExpiryNotification();
            return Ok();
        }

        #region EULA settings
        /// <summary>
        ///     Get user End User Licence Agreement state
        /// </summary>
        /// <returns>Returns state of end user licence agreement parameter. Parameter value is True if user has agree with licence agreement or
        /// False if the user did not agree</returns>
        [HttpPost("set-license-agreement")]
        [AllowAnonymous]
        [Produces(typeof(HttpStatusCode))]
        [VersionsAttribute("v0.8")]
        public IActionResult SetEula([FromQuery]bool isEndUserAgreed)
        {
            _log.LogDebug($"{nameof(SetEula)}(): Start setting EULA. Is user agreed = {isEndUserAgreed}");

            // A false return from the service becomes a 500 with a fixed message. The request's
            // HttpContext is passed along with true.
            if (!_systemService.SetEula(isEndUserAgreed, HttpContext, true))
            {
                _log.LogWarning($"SetEula(): Set EULA operation failed");

                const int internalServerErrorStatusCode = 500;

                return new ObjectResult("The operation can't be performed because the exception caused")
                {
                    StatusCode = internalServerErrorStatusCode
                };
            }


            _log.LogDebug("SetEula(): User agreement has been applied");

            return new OkResult();
        }
        #endregion

        #region GDPR settings
        /// <summary>
        ///     Set user GDPR state
        /// </summary>
        /// <returns>Returns True if the GDPR state has been saved</returns>
        [HttpPut("set-gdpr-settings")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public IActionResult SetGdpr([FromBody] GDPRSettings gdprSettings)
        {
            _log.LogDebug($"{nameof(SetGdpr)}(): Start setting GDPR. Is agreed = {gdprSettings.isGdprAgreed}");

            // The service's boolean is returned as the body with 200 whether it is true or false.
            bool isRequestSucceeded = _systemService.SetGdprSettings(gdprSettings.isGdprAgreed, HttpContext, true);

            _log.LogDebug("SetGdpr(): GDPR agreement has been applied");
      
            return new OkObjectResult(isRequestSucceeded);
            
        }

        /// <summary>
           ///     Get user GDPR state
           /// </summary>
           /// <returns>Returns state of GDPR parameter. Parameter value is True if user has agree with GDPR or
           /// False if the user did not agree</returns>
        [HttpGet("get-gdpr-settings")]
        [Versions("v1.2")]
        [Produces(typeof(GDPRSettings))]
        public IActionResult GetGDPRSetting()
        {
            // Only the single boolean from the service is wrapped into a new GDPRSettings object.
            bool isgdprSettingSucceeded = _systemService.GetGdprSettings();
            return new OkObjectResult(new GDPRSettings
            {
               isGdprAgreed = isgdprSettingSucceeded
            });
        }
        #endregion

        /// <summary>
        ///     Get user ShowGdpr state
        /// </summary>
        /// <returns>Returns state of shodGdpr parameter. Parameter value is True if the popup has to be shown, or
        /// False if the user has agreed to the GDPR or declined the popup</returns>
        [HttpGet("show-gdpr")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public IActionResult ShowGdpr()
        {
            // The service's boolean is returned unchanged as the body.
            return new OkObjectResult(_systemService.ShowGdpr());
        }

        /// <summary>
        ///     Return all present system configuration information.
        /// </summary>
        /// <returns>Error message if unable to retrieve the system configuration or 200 OK + System Configuration Model</returns>
        [HttpGet("application-configurations")]
        [Produces(typeof(SystemConfigurationResponse))]
        [Versions("v0.9")]
        [AllowAnonymous]
        public IActionResult GetSystemConfigurations()
        {
            _log.LogDebug($"GetSystemConfigurations(): Getting system configurations");

            SystemConfigurationResponse systemConfiguration = _systemService.GetSystemConfiguration();

            // A null configuration becomes an ObjectResult carrying only a message string, not a
            // SystemConfigurationResponse.
            if (systemConfiguration == null)
            {
                _log.LogWarning($"GetSystemConfiguration(): Error retrieving system configuration from DB");

                return new ObjectResult("Error retrieving system configuration");
            }

            return Ok(systemConfiguration);
        }

        /// <summary>
        /// OBROVIK endpoint that returns the correct obrovik url(http or https)
        /// </summary>
        /// <returns>200 Ok http status code with formatted host string</returns>
        [HttpGet("redirect")]
        [Produces(typeof(string))]
        public IActionResult OBROVIKRedirect()
        {
            // Reads the initial security configuration, not the one GetSecuritySettings returns.
            SecurityConfiguration configuration = _securityService.GetInitialSecurityConfiguration();
            bool isHttps = false;

            if (configuration == null)
            {
                // A missing configuration falls back to HTTPS. So null, or any mode except Off,
                // gives https, and only an explicit Off gives http.
                isHttps = true;
            }
            else if (configuration.Https != HttpsMode.Off)
            {
                isHttps = true;
            }

            string result = GetExpectedHost(HttpContext, isHttps);
            return Ok(result);
        }

        ///<summary>
        ///Helper method that returns the correct url as a string based on the
        ///api requests hostname and https flag
        ///</summary>
        ///<param name="context">The http context of the current request</param>
        ///<param name="isHttps">Flag indicating if https is on</param>
        ///<return>Formatted string (ex. http://localhost:4000)</return>
        private string GetExpectedHost(HttpContext context, bool isHttps)
        {
            // AppSettings is resolved from the IoC container on every call rather than from the
            // injected field.
            IOptions<AppSettings> settings = IoC.Instance().Get<IOptions<AppSettings>>();
            string hostPort = isHttps ? settings.Value.HttpsPort : settings.Value.HttpPort;
            string scheme = isHttps? "https": "http";
            return $"{scheme}://{context.Request.Host.Host}:{hostPort}";
        }

        /// <summary>
        ///     Retrieve the Master Port (Master Discovery Service Communication Port)
        /// </summary>
        /// <returns>200 HTTP with the Master Port value retrieved from DB</returns>
        [HttpGet("get-master-port")]
        [Produces(typeof(int))]
        public IActionResult GetMasterPort()
        {
            int masterPort = _systemService.GetMasterPort();

            return Ok(masterPort);
        }
        #endregion

        #region Proxy settings

        /// <summary>
        ///     Retrieves proxy settings
        /// </summary>
        /// <returns>returns ExternalProxySettings</returns>
        [HttpGet("get-proxy-settings")]
        [Produces(typeof(ExternalProxySettings))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetExternalProxySettings()
        {
            _log.LogDebug($"{nameof(GetExternalProxySettings)}(): Get external proxy settings");

            ExternalProxySettings externalSettings = _systemService.GetExternalProxySettings();
            return Ok(externalSettings);
        }

        /// <summary>
        ///     Sets the external proxy settings
        /// </summary>
        /// <param name="settings">ExternalProxySettings</param>
        /// <returns>returns true(bool) on success</returns>
        [HttpPost("set-proxy-settings")]
        [Produces(typeof(OkObjectResult))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult SetExternalProxySettings([FromBody] ExternalProxySettings settings)
        {
            Regex regexFQDN = new Regex(@"^(?!(?:\d{1,3}\.){3}\d{1,3}$)(?=[a-zA-Z0-9.-]{1,254}$)(?!-)(?!.*(?<!\.)-$)(?!.*-\.)(?!.*\.-)(?!.*[a-zA-Z0-9-]{64})[a-zA-Z0-9-]+(?:\.[a-zA-Z0-9-]+)*(?:\.[a-zA-Z]{2,63})?\.?$");

            _log.LogDebug($"{nameof(SetExternalProxySettings)}(): Set external proxy settings");
            // A request fails when any condition holds: port outside 0–65535, empty hostname,
            // hostname longer than 63 characters, a hostname the pattern rejects, or a password
            // without a username. Each case gets the same generic 400.
            if (settings.port < 0 || settings.port > 65535 ||
                    string.IsNullOrEmpty(settings.hostname) ||
                    settings.hostname.Length > 63 ||
                    !regexFQDN.IsMatch(settings.hostname) ||
                    (string.IsNullOrEmpty(settings.username) && !string.IsNullOrEmpty(settings.password)))
            {
                _log.LogDebug($"{nameof(SetExternalProxySettings)}(): attempted invalid proxy settings");
                return BadRequest("Invalid proxy settings");
            }
            settings.hostname = settings.hostname.Trim();

            // The service's result is returned as the body with 200, whatever its value.
            var result = _systemService.SetExternalProxySettings(settings);

            return Ok(result);
        }

        /// <summary>
        ///     Deletes External Proxy settings
        /// </summary>
        /// <returns>returns true(bool) on success</returns>
        [HttpPost("delete-proxy-settings")]
        [Produces(typeof(OkObjectResult))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult DeleteExternalProxySettings()
        {
            _log.LogDebug($"{nameof(DeleteExternalProxySettings)}(): Delete external proxy settings");
            // The service's result is returned with 200 regardless of its value.
            var result = _systemService.DeleteExternalProxySettings();
            return Ok(result);
        }
        #endregion
        /// <summary>
        ///     Return the network configurations of NMS Server
        /// </summary>
        /// <returns>NetworkConfiguration model having network informations of server</returns>
        [HttpGet("get-network-settings")]
        [AllowAnonymous]
        [Produces(typeof(NetworkConfiguration))]
        [Versions("v1.1")]
        public IActionResult GetNetworkSettings()
        {
            _log.LogDebug($"{nameof(GetNetworkSettings)}(): Get network settings");

            // Returned through a plain ObjectResult carrying the service's network configuration.
            return new ObjectResult(_systemService.GetNetworkConfiguration());
        }

        /// <summary>
        ///     Gets Capability state by the requested capability 
        /// </summary>
        /// <param name="capability"></param>
        /// <returns>returns Capability settings by capability</returns>
        [HttpGet("get-capability-state")]
        [Produces(typeof(CapabilityState))]
        [Versions("v1.0")]
        [AllowAnonymous]
        public IActionResult GetCapabilityState([FromQuery]Capability capability)
        {
            _log.LogDebug($"GetAnalyticsCapability(): Getting analytics capability");

            // The feature state provider is resolved from the IoC container on each request.
            CapabilityState state = IoC.Instance().Get<IFeatureStateProvider>().GetCapabilityState(capability);

            return Ok(state);
        }

        /// <summary>
        ///     Creates a dump of the database in a .txt
        /// </summary>
        /// <returns>Boolean result of success or failure, 200 or 400</returns>
        [HttpGet("save-database")]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        public IActionResult SaveDatabaseToFile()
        {
            SystemInformation systemInformation = _systemService.GetSystemInformation();

            // The checks run in order: a Full feature set is refused first, then an EXTERNAL
            // database type, and then the dump runs only when Debug logging is enabled for this
            // controller's logger.
            if (systemInformation.FeatureSet == FeatureSet.Full)
            {
                return new BadRequestObjectResult("Full feature set doesn't support Firebird");
            }

            if (systemInformation.DatabaseType == DatabaseType.EXTERNAL)
            {
                return new BadRequestObjectResult("Save database dump not valid for EXTERNAL database type");
            }

            if (!_log.IsEnabled(LogLevel.Debug))
            {
                return new BadRequestObjectResult("insufficient log level");
            }

            // A false result from the service becomes a 400; a true result gives 200 with no body.
            var result = _systemService.CreateDatabaseDump();
            if (!result)
            {
                return new BadRequestObjectResult("failed to export");
            }
            
            return Ok();
        }

        #region Licensed Features

        /// <summary>
        ///     Returns the activation information for all the features that require a feature activation. 
        /// </summary>
        /// <returns>200 OK + feature activation status, result that specifies if the feature has been activated and result 
        ///          that specifies if restart is required for that feature to be activated.
        ///          500 Status and an error</returns>
        [HttpGet("licensed/get-all-licensed-features")]
        [Produces(typeof(SystemConfigurationResponse))]
        [Versions("v1.2")]
        public IActionResult GetAllLicensedFeaturesInfo()
        {
            // The service's activation information is returned as-is with 200.
            return new OkObjectResult(_licensedFeatureSupport.GetFeatureActivationInformation());
        }

        /// <summary>
        ///     Returns the activation information for the specified feature.
        /// </summary>
        /// <param name="featureName">Specified licensed feature</param>
        /// <returns>200 OK + feature activation status, result that specifies if the feature has been activated and result 
        ///          that specifies if restart is required for that feature to be activated.
        ///          500 Status and an error</returns>
        [HttpGet("licensed/{featureName}/get-licensed-feature")]
        [Produces(typeof(FeatureActivationInfo))]
        [Versions("v1.2")]
        public IActionResult GetSpecificFeatureActivationInfo(string featureName)
        {
            Feature feature;
            try
            {
                // Enum.Parse is case-sensitive here, so the route value must match a Feature name
                // exactly. Any parse failure still answers 200, with a FeatureActivationInfo that
                // marks the feature as not activated.
                feature = (Feature)Enum.Parse(typeof(Feature), featureName);
            }
            catch (Exception)
            {
                return new OkObjectResult(new FeatureActivationInfo
                {
                    FeatureName = featureName,
                    isActivated = false
                });
            }
            // Whatever isFeatureActivated returns is sent as the 200 body.
            return new OkObjectResult(_licensedFeatureSupport.isFeatureActivated(feature));
        }

        /// <summary>
        ///     Activates the features that require a feature activation
        /// </summary>
        /// <param name="licenseFeatureActivationRequest">Activates the feature using this model.</param>
        /// <returns> 200 OK or 500 Status and an error </returns>
        [HttpPost("licensed/activate-feature")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public IActionResult ActivateLicensedFeatures([FromBody] LicenseFeatureActivationRequest licenseFeatureActivationRequest)
        {
            string userName = RequestUserService.GetUserLogin(HttpContext.User);

            // Both the request and its inner LicenseFeatureActivation must be present before
            // activation is attempted.
            if (licenseFeatureActivationRequest == null || licenseFeatureActivationRequest.LicenseFeatureActivation == null)
            {
                return BadRequest("License fetaure request cannot be null.");
            }
            // The activating user's login is passed along with the request.
            return new OkObjectResult(_licensedFeatureSupport.ActivateFeature(licenseFeatureActivationRequest, userName));
        }

        /// <summary>
        ///     Calls the external api to validate the license is the same as the one stored in the 
        ///     licensing server.
        /// </summary>
        /// <param name="licenseFeatureValidationRequest">Model that contains information of the license user has.</param>
        /// <returns> 200 OK or 500 Status and an error </returns>
        [HttpPost("licensed/validate-license")]
        [Produces(typeof(LicenseValidationResponse))]
        [Versions("v1.2")]
        public IActionResult ValidateFeatureLincesne([FromBody] LicenseFeatureValidationRequest licenseFeatureValidationRequest)
        {
            if (licenseFeatureValidationRequest == null)
            {
                return BadRequest("License fetaure validation request cannot be null.");
            }
            // The service's validation result is returned with 200, whatever it says.
            return new OkObjectResult(_licensedFeatureSupport.ValidateLicense(licenseFeatureValidationRequest));
        }

        /// <summary>
        ///     Restart hosts of the processes.
        /// </summary>
        /// <returns>True 200 OK</returns>
        [HttpGet("licensed/restart")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public async Task<IActionResult> Restart()
        {
            // The response waits for RestartHosts to complete and then always reports true.
            await _restartService.RestartHosts();
            return new OkObjectResult(true);
        }
        #endregion

        #region Function Settings
        /// <summary>
        /// Fetches the ini configuration for 'Function Settings'
        /// </summary>
        /// <returns>
        /// 200, returns the configuration (SCCM/IGNORE_SCCM, SCORPION/DISABLED_SCORPIN, TOPTOOLS/POWERSHELL/WINRM_SCANNING),
        ///		     Zero Touch Onboarding (whether or not to actively look at a call-home subnet for zero touch requests to devices)
        /// </returns>
        [HttpGet("get-function-settings")]
        [Produces(typeof(FunctionSettings))]
        [Versions("v1.7")]
        public IActionResult GetFunctionSettings()
        {
            FunctionSettings settings = _systemService.GetFunctionSettings();

            // If disabled in the application settings, ignore the value set in the system configuration
            if (_appSettings.Value.DisableSmartDiscovery)
            {
                // The application setting can only disable smart discovery. When it is false, the
                // stored value is returned unchanged.
                settings.EnableSmartDiscovery = false;
            }

            return Ok(settings);
        }

        /// <summary>
        /// Sets the new ini configuration passed in from FE 'Function Settings'
        /// </summary>
        /// <returns>
        /// 200, settings saved in DB.
        /// </returns>
        [HttpPost("set-function-settings")]
        [Produces(typeof(OkObjectResult))]
        [Versions("v1.7")]
        public IActionResult SetFunctionSettings([FromBody] FunctionSettings settings)
        {
            // The settings go to the service exactly as received, with no validation or audit
            // event, and the action answers 200 once the call returns.
            _systemService.SetFunctionSettings(settings);
            return Ok();
        }
        #endregion
    }
}
