/*
 * Manages the certificates of a device over SOAP: it lists device and root certificates, imports
 * and deletes them, and assigns device certificates to protocols. Every device session is opened
 * with WsdlLogin, keeps its token in _service.UserToken, must pass IsSecuredProtocolEnabled, and
 * is closed with WsdlLogout in a finally block. Every change except ImportRootCertificate(Stream)
 * is gated by CheckIfUserIsAdminBravalia, either directly or in a nested call. Failures become
 * OperationStatusInfo values: the change operations return them, and GetImportedCertificates
 * throws them inside a CertificateControllerException. The subject-based operations collect
 * certificates, match them by subject and call the area-based overloads, saving and restoring the
 * shared token around each nested session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.CertificateController.ModelHandling;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Exceptions;
using OBROVIK.Utility.DomainModel.Device.Certificates.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Security;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.CertificateController
{
    /// <summary>
    /// Each instance talks to one device, fixed at construction, and keeps per-call state in
    /// fields: the session token on _service and four capability flags. Nested operations depend on
    /// that shared token being saved and put back around them, so calls on one instance are meant
    /// to run one after another.
    /// </summary>
    public class CertificateController : ICertificateController
    {
        /// <summary>
        /// _service carries the current session token in UserToken. The settings and information
        /// proxies copy the token from it before their requests, and WsdlLogout reads it to end the
        /// session.
        /// </summary>
        private readonly ICertificateManagementService _service;
        private readonly IDeviceSettingService _deviceSettingsService;
        /// <summary>
        /// _loginService is used only for get_user_information in the admin check; login and logout
        /// go through _loginController instead.
        /// </summary>
        private readonly IAuthenticationAuthorizationService _loginService;
        private readonly IDeviceInformationService _deviceInfoService;
        private readonly SoapParams _soapParams;
        private readonly AdaptorParams _adaptorParams;
        /// <summary>
        /// The logger is resolved from the IoC container on first use, not when the instance is
        /// built.
        /// </summary>
        private readonly Lazy<Microsoft.Extensions.Logging.ILogger<ICertificateController>> lazyLog = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<ICertificateController>>();
        private Microsoft.Extensions.Logging.ILogger<ICertificateController> logger => lazyLog.Value;
        /// <summary>
        /// Supplies the model name and adaptor parameters for the device-controller lookups made
        /// after construction.
        /// </summary>
        private CommunicationSettings _communicationSettings;
        private ILoginController _loginController;
        /// <summary>
        /// ClarifyResult searches a failed assignment's XML for this exact text, including its
        /// double space, to recognise a rejected protocol type.
        /// </summary>
        private const string UnsupportedProtocolsErrorString = "Validation constraint violation: data type mismatch  in element 'ns1:protocol'";

        /// <summary>
        /// These four flags are written during GetImportedCertificates and read by
        /// GetInstalledDeviceCertificates to hide protocols the device cannot offer. All of them
        /// are false until a listing has set them.
        /// </summary>
        public bool IsUG_33_Activated { get; private set; }
        public bool DSMScanSupported { get; private set; }
        public bool EsclOverSslSupported { get; private set; }
        public bool WifiSupported { get; private set; }

        /// <summary>
        /// Points four SOAP proxies at the device. Every address, port, credential and timeout is
        /// read from communicationSettings.AdaptorParams.AdaptorSoapParams, so that path must be
        /// filled in. No SOAP request is sent by the proxies here.
        /// </summary>
        public CertificateController(CommunicationSettings communicationSettings)
        {
            _communicationSettings = communicationSettings;
            _service = new CertificateManagementService();
            _loginService = new AuthenticationAuthorizationService();
            _deviceSettingsService = new DeviceSettingService();
            _deviceInfoService = new DeviceInformationService();
            // A new SoapParams object is built from the adaptor's SOAP values, so the HTTPS
            // override below changes only this object and not communicationSettings.
            _soapParams = new SoapParams(communicationSettings.AdaptorParams.AdaptorSoapParams.Address,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.IsUseSoap,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.IsUseSSL,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.SoapPort,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.SoapTimeout,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.User,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.Password,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.Version,
                    communicationSettings.AdaptorParams.AdaptorSoapParams.VersionSystem);

            // The adaptor parameters are kept exactly as given. The login controller and the
            // capability lookups use them, so they never see the HTTPS override.
            _adaptorParams = communicationSettings.AdaptorParams;

            // When HTTPS is requested, SSL is forced on and the port is set to 9091, whatever the
            // adaptor settings held. This happens before _soapParams.Uri is read for the proxy
            // URLs below.
            if (communicationSettings.UseHttps)
            {
                // If https use HTTPS
                _soapParams.IsUseSSL = true;
                _soapParams.SoapPort = 9091;

            }

            // The login controller is chosen by model name and the unmodified adaptor parameters.
            // WsdlLogin and WsdlLogout go through it rather than through _loginService.
            _loginController = OBROVIK.AccessDevice.DeviceController.LoginController.LoginController.GetLoginController(_adaptorParams, communicationSettings.BasedModelName, string.Empty);

            // Each proxy's built-in address prefix is replaced with _soapParams.Uri. The
            // certificate proxy is matched on a different search text from the other three. If a
            // search text is not found in a proxy's URL, Replace leaves that URL unchanged and the
            // proxy keeps its built-in target.
            _service.Url = _service.Url.Replace("http://localhost", _soapParams.Uri);
            // All four proxies share the one SOAP timeout taken from the settings.
            _service.Timeout = _soapParams.SoapTimeout;

            _loginService.Url = _loginService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _loginService.Timeout = _soapParams.SoapTimeout;

            _deviceSettingsService.Url = _deviceSettingsService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _deviceSettingsService.Timeout = _soapParams.SoapTimeout;

            _deviceInfoService.Url = _deviceInfoService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _deviceInfoService.Timeout = _soapParams.SoapTimeout;

            logger.LogInformation("SoapCertificateController.SoapCertificateController(): Created soap service wity Url = {0}", _service.Url);
        }

        /// <summary>
        /// This function returns all imported certificate
        /// status and validity period to display at the UI interface related to soap interface
        /// </summary>
        /// <returns></returns>
        public List<CertificateWrapper> GetImportedCertificates()
        {
            logger.LogDebug("SoapCertificateController.GetImportedCertificates(): Started");

            // The list is returned only when every step succeeds; any failure throws a
            // CertificateControllerException instead of returning a partial list.
            List<CertificateWrapper> certsList = new List<CertificateWrapper>();

            try
            {
                // The token is stored on the certificate proxy, and the capability helpers below
                // copy it from there, so they must run after this line.
                _service.UserToken = WsdlLogin();

                // If the two device properties read by IsSecuredProtocolEnabled are not both ON,
                // nothing is listed and the IPsec option error is thrown.
                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                logger.LogDebug("SoapCertificateController.GetImportedCertificates(): Check if UG-33 is activated");
                // IsThinPrintActivated has no try of its own here, so a failure in it aborts the
                // whole listing, and the outer catch reports it as a communication error.
                IsUG_33_Activated = IsThinPrintActivated();

                try
                {
                    // The DSM scan flag is true only when the property lookup returns a non-error
                    // result whose string is not NotSupported. A null result, an error result or a
                    // null string all give false.
                    bool scanExtensionSupported = false;
                    var dsmScanAttrib = ((OBROVIK.AccessDevice.DeviceController.RequestResult)((OBROVIK.AccessDevice.DeviceController.IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(this._communicationSettings.BasedModelName, _adaptorParams)).GetProperty(1058889));
                    if(dsmScanAttrib != null && !dsmScanAttrib.isError() && dsmScanAttrib.StringValue != null && !dsmScanAttrib.StringValue.Equals("NotSupported"))
                    {
                        scanExtensionSupported = true;
                    }
                    DSMScanSupported = scanExtensionSupported;
                }
                catch (Exception ex)
                {
                    // On an exception DSMScanSupported is not assigned, so it keeps the value from
                    // an earlier listing. The ESCL and Wi-Fi helpers instead reset their flags to
                    // false when they fail.
                    logger.LogError("SoapCertificateController.GetImportedCertificates(): Cannot check XML_TORLELIN_DSM_ATTRIB. Exception caught: {0}", ex);
                }

                // Both capability checks must finish before GetInstalledDeviceCertificates below,
                // because that method removes protocols from each certificate according to these
                // flags.
                CheckEsclAvailable();

                isWifiSupported();

                //GET all existing device certificates
                get_device_certificate_statusResponse certStatus = _service.get_device_certificate_status(new get_device_certificate_statusRequest());

                // Passing false for onlyActive makes every device slot appear, and empty slots are
                // listed as NotInstalled.
                if (certStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    certsList = GetInstalledDeviceCertificates(_service, certStatus, false);
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }

                //Get all existing trusted root certificates
                get_root_certificate_statusResponse trustedRootStatus = _service.get_root_certificate_status(new get_root_certificate_statusRequest());

                // A failed root status request aborts the listing with TaskDevErrUnknown, even
                // though the device certificates were already collected.
                if (trustedRootStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    // Each root entry yields exactly one wrapper. An active entry whose data fetch
                    // succeeds carries the decoded certificate, its encoded text and its
                    // expiration. An active entry whose fetch fails, and every inactive entry, is
                    // listed as NotInstalled with only its area.
                    foreach (ROOT_CERTIFICATE_STATUS_ENTRY entry in trustedRootStatus.information)
                    {
                        if (entry.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_ACTIVE)
                        {
                            get_root_certificate_view_dataRequest certificateRequest = new get_root_certificate_view_dataRequest();

                            certificateRequest.installation_area = entry.installation_area;

                            get_root_certificate_view_dataResponse certificateDataRequestResult = _service.get_root_certificate_view_data(certificateRequest);

                            if (certificateDataRequestResult.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                            {
                                // The device status and area values are cast onto the domain enums
                                // by their numeric values.
                                var cert = new CertificateWrapper(CertificateType.Root, (CertificateStatusType)entry.status, (RootCertificateInstallationAreaType)entry.installation_area);

                                // Decode the certificate
                                CertificateHelper certHelper = new CertificateHelper(certificateDataRequestResult.data.Value);
                                // CertificateHelper decodes the raw bytes from the view response.
                                // If decoding throws, the whole listing ends as a communication
                                // error.
                                cert.Certificate = certHelper.GetX509Certificate();
                                cert.Content = certHelper.X64EncodedString;
                                // The expiration comes from the status entry, not from the decoded
                                // certificate.
                                cert.Expiration = entry.expiration;
                                certsList.Add(cert);
                            }
                            else
                            {
                                CertificateWrapper cert = new CertificateWrapper(CertificateType.Root, CertificateStatusType.NotInstalled, (RootCertificateInstallationAreaType)entry.installation_area);

                                certsList.Add(cert);
                            }
                        }
                        else
                        {
                            CertificateWrapper cert = new CertificateWrapper(CertificateType.Root, CertificateStatusType.NotInstalled, (RootCertificateInstallationAreaType)entry.installation_area);

                            certsList.Add(cert);
                        }
                    }
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.GetImportedCertificates(): ProtocolViolationException caught:\n{0}", pe);
                // A ProtocolViolationException, such as the one IsSecuredProtocolEnabled raises on
                // a connection error, is reported as a SOAP connection error.
                throw new CertificateControllerException(OperationStatusInfo.TaskDevErrSoapConnectionError);
            }
            catch (CertificateControllerException cse)
            {
                logger.LogError("SoapCertificateController.GetImportedCertificates(): CertificateControllerException caught: \n{0}", cse);
                // Controller exceptions, including those from WsdlLogin and the checks above, are
                // passed on with their own status.
                throw cse;
            }
            catch (Exception ex)
            {
                logger.LogError("SoapCertificateController.GetImportedCertificates(): Exception caught \n{0}", ex);

                // Any other failure, for example from a SOAP call or from decoding, becomes a
                // communication error.
                throw new CertificateControllerException(OperationStatusInfo.TaskDevErrCommunication);
            }
            finally
            {
                // The logout runs even when the login failed. WsdlLogout never throws, so it
                // cannot replace the exception that is being passed on.
                WsdlLogout();
            }

            return certsList;
        }

        /// <summary>
        /// This function imports device certificate to installation area
        /// </summary>
        /// <param name="certStream">certificate stream</param>
        /// <param name="password">password for certificate</param>
        /// <param name="installationArea">requested installation area</param>
        public OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Started");
            logger.LogInformation("SoapCertificateController.ImportDeviceCertificate(): password = {1}", LogProtector.Protect(password));

            // The status starts as a communication error and changes only through a mapped result
            // code or a caught exception. A result code that is not handled below therefore
            // returns this starting value.
            var operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                // The secured-protocol check runs before the admin check, so on a device where it
                // fails even a non-admin user gets the IPsec option error.
                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }
                logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): CheckLoginDevice completed");

                // This inner catch only logs and rethrows. The outer catches do the mapping, so a
                // controller exception, such as the authentication one below, keeps its own
                // status.
                try
                {
                    // check if user is admin
                    if (CheckIfUserIsAdminBravalia(_service.UserToken, _communicationSettings.BasedModelName))
                    {
                        logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): prepare import_ca_issued_certificateRequest");

                        import_ca_issued_certificateRequest soapRequest = new import_ca_issued_certificateRequest();
						
                        // The caller's slot is used as given. Unlike the out overload, this
                        // overload does not check whether that slot is free.
                        soapRequest.installation_area = installationArea;

                        soapRequest.data = new BINARY_DATA_TYPE();

                        // The stream is copied from its current position to its end. It is neither
                        // rewound nor disposed here, so the caller keeps ownership of it.
                        soapRequest.data.Value = ReadFromStream(certStream);

                        soapRequest.password = password;

                        logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Sending import_ca_issued_certificateRequest");
                        var soapResponse = _service.import_ca_issued_certificate(soapRequest);
                        logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): import_ca_issued_certificateResponse received: {0}", soapResponse.result);

                        // At most one of these checks matches, because each one compares the same
                        // single result code.
                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                        {
                            operationStatus = OperationStatusInfo.TaskDevComplete;
                        }
                        // The same result-code mappings appear in the other import methods. The
                        // trailing comments give the device's meaning of each code.
                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_CANT_IMPORT) // exclusive control on the device
                        {
                            operationStatus = OperationStatusInfo.ExclusiveCtrlIsActive;
                        }
                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_INVALID_CERT) // signature algorithm is not supported
                        {
                            operationStatus = OperationStatusInfo.TaskDevErrCertificateUnsupportedSignatureAlgorithm;
                        }
                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_IMPORT_UNSUCCESS) // certification signature is invalid, private key type is not supported, certification format of received file is not X509 
                        {
                            operationStatus = OperationStatusInfo.FileErrInvalidData;
                        }
                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_NO_SPACE_AREA) // there is no installation area
                        {
                        }
                    }
                    else
                    {
                        // login as admin
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("SoapCertificateController.ImportDeviceCertificate(): Exception (1) caught:\n{0}", e);
                    throw;
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.ImportDeviceCertificate(): ProtocolViolationException caught:\n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.ImportDeviceCertificate(): CertificateControllerException caught:\n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.ImportDeviceCertificate(): Exception (2) caught:\n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
        /// This function imports device certificate file
        /// </summary>
        /// <param name="certStream"></param>
        /// <param name="password"></param>
        /// <param name="installationArea"></param>
        /// <returns></returns>
        public OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, out DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            // The out value is assigned first, so it is defined on every return path. It stays
            // ICS_STORE unless a free slot is found below.
            installationArea = DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.ICS_STORE;

            logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Started");
            logger.LogInformation("SoapCertificateController.ImportDeviceCertificate(): password = {1}", LogProtector.Protect(password));

            OperationStatusInfo operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): CheckLoginDevice completed");

                try
                {
                    // check if user is admin
                    if (CheckIfUserIsAdminBravalia(_service.UserToken, _communicationSettings.BasedModelName))
                    {
                        // storage starts at ICS_STORE but is always replaced, because the loop
                        // runs only after Any has confirmed that a free slot exists.
                        DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE storage = DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.ICS_STORE;

                        //Check if there are any empty areas
                        get_device_certificate_statusResponse certStatus = _service.get_device_certificate_status(new get_device_certificate_statusRequest());

                        if (certStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                        {
                            DEVICE_CERTIFICATE_STATUS_ENTRY[] entries = certStatus.information;

                            // Free slots are the ones whose status is NONE. If there is no free
                            // slot, the import is refused with TaskDevErrDependentNotAvailable
                            // before anything is read from the stream.
                            if (!entries.Any(e => e.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_NONE))
                            {
                                throw new CertificateControllerException(OperationStatusInfo.TaskDevErrDependentNotAvailable);
                            }
                            else
                            {
                                // The first free slot in the device's order is taken. For example,
                                // the entries [ACTIVE, NONE, NONE] choose the second entry's area.
                                foreach (DEVICE_CERTIFICATE_STATUS_ENTRY entry in entries)
                                {
                                    if (entry.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_NONE)
                                    {
                                        storage = entry.installation_area;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A failed status request stops the import with TaskDevErrUnknown
                            // before the stream is read.
                            throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                        }
                        logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): prepare import_ca_issued_certificateRequest");

                        import_ca_issued_certificateRequest soapRequest = new import_ca_issued_certificateRequest();

                        soapRequest.installation_area = storage;
                        // installationArea is set before the import is sent, so after a rejected
                        // import the caller still learns which slot was tried.
                        installationArea = storage;

                        soapRequest.data = new BINARY_DATA_TYPE();
                        // The stream is read only after a slot has been chosen, so every early
                        // refusal leaves the stream untouched.
                        soapRequest.data.Value = ReadFromStream(certStream);

                        soapRequest.password = password;

                        logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Sending import_ca_issued_certificateRequest");
                        var soapResponse = _service.import_ca_issued_certificate(soapRequest);
                        logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): import_ca_issued_certificateResponse received: {0}", soapResponse.result);

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                        {
                            operationStatus = OperationStatusInfo.TaskDevComplete;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_CANT_IMPORT) // exclusive control on the device
                        {
                            operationStatus = OperationStatusInfo.ExclusiveCtrlIsActive;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_INVALID_CERT) // signature algorithm is not supported
                        {
                            operationStatus = OperationStatusInfo.TaskDevErrCertificateUnsupportedSignatureAlgorithm;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_IMPORT_UNSUCCESS) // certification signature is invalid, private key type is not supported, certification format of received file is not X509 
                        {
                            operationStatus = OperationStatusInfo.FileErrInvalidData;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_NO_SPACE_AREA) // there is no installation area
                        {
                        }
                    }
                    else
                    {
                        // login as admin
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("SoapCertificateController.ImportDeviceCertificate(): Exception (1) caught:", e);
                    throw;
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.ImportDeviceCertificate(): ProtocolViolationException caught: \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.ImportDeviceCertificate(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.ImportDeviceCertificate(): Exception caught: \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.ImportDeviceCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
        /// This function imports root certificate
        /// </summary>
        /// <param name="certStream"> certificate stream</param>
        /// <param name="installationArea">requested installation area</param>
        /// <returns></returns>
        public OperationStatusInfo ImportRootCertificate(Stream certStream, ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Started");
            logger.LogInformation("SoapCertificateController.ImportRootCertificate(): filePath = {0}", "filePath");

            OperationStatusInfo operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                logger.LogDebug("SoapCertificateController.ImportRootCertificate(): CheckLoginDevice completed");

                try
                {

                    // check if user is admin
                    if (CheckIfUserIsAdminBravalia(_service.UserToken, _communicationSettings.BasedModelName))
                    {
                        logger.LogDebug("SoapCertificateController.ImportRootCertificate(): prepare import_ca_issued_certificateRequest");

                        import_root_certificateRequest soapRequest = new import_root_certificateRequest();

                        // The requested root slot is sent as given, without any check that it is
                        // empty.
                        soapRequest.installation_area = installationArea;

                        soapRequest.data = new BINARY_DATA_TYPE();
                        soapRequest.data.Value = ReadFromStream(certStream);

                        logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Sending import_root_certificateRequest");
                        var soapResponse = _service.import_root_certificate(soapRequest);
                        logger.LogInformation("SoapCertificateController.ImportRootCertificate(): import_root_certificateResponse received: {0}", soapResponse.result);

                        // Root imports map three result codes. Any other code, INVALID_CERT
                        // included, returns the starting communication-error status.
                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                        {
                            operationStatus = OperationStatusInfo.TaskDevComplete;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_CANT_IMPORT) // exclusive control on the device
                        {
                            operationStatus = OperationStatusInfo.ExclusiveCtrlIsActive;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_IMPORT_UNSUCCESS) // certification signature is invalid, private key type is not supported, certification format of received file is not X509 
                        {
                            operationStatus = OperationStatusInfo.FileErrInvalidData;
                        }

                        if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_NO_SPACE_AREA) // there is no installation area
                        {
                        }
                    }
                    else
                    {
                        // login as admin
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("SoapCertificateController.ImportRootCertificate(): Exception (1) caught: {0}", e);
                    throw;
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.ImportRootCertificate(): ProtocolViolationException caught: {0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.ImportRootCertificate(): CertificateControllerException caught: {0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.ImportRootCertificate(): Exception (2) caught: {0}", e);
                // Here an unexpected exception is reported as TaskDevErrUnknown, while the other
                // operations report it as a communication error.
                operationStatus = OperationStatusInfo.TaskDevErrUnknown;
            }
            finally
            {
                WsdlLogout();
            }
            logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }


        /// <summary>
        /// This function imports root certificate
        /// </summary>
        /// <param name="certStream"> certificate stream</param>
        /// <returns></returns>
        public OperationStatusInfo ImportRootCertificate(Stream certStream)
        {
            // This overload picks the root slot itself. Unlike the area overload, it makes no
            // admin check before importing.
            logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Started");

            OperationStatusInfo operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                //Check if there are any empty areas
                get_root_certificate_statusResponse trustededRootStatus = _service.get_root_certificate_status(new get_root_certificate_statusRequest());

                // The root status list is fetched first so that a slot can be chosen. A failed
                // request gives TaskDevErrUnknown without the stream being read.
                if (trustededRootStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    ROOT_CERTIFICATE_STATUS_ENTRY[] entries = trustededRootStatus.information;

                    // If no root slot has status NONE, the import is refused with
                    // TaskDevErrDependentNotAvailable.
                    if (!entries.Any(e => e.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_NONE))
                    {
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrDependentNotAvailable);
                    }
                    else
                    {
                        // Only the first free slot is used: the request is sent there and the loop
                        // ends with break, so the stream is read exactly once.
                        foreach (ROOT_CERTIFICATE_STATUS_ENTRY entry in entries)
                        {
                            if (entry.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_NONE)
                            {
                                import_root_certificateRequest soapRequest = new import_root_certificateRequest();

                                soapRequest.installation_area = entry.installation_area;

                                soapRequest.data = new BINARY_DATA_TYPE();
                                soapRequest.data.Value = ReadFromStream(certStream);

                                logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Sending import_root_certificateRequest");
                                var soapResponse = _service.import_root_certificate(soapRequest);
                                logger.LogInformation("SoapCertificateController.ImportRootCertificate(): import_root_certificateResponse received: {0}", soapResponse.result);

                                if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                                {
                                    operationStatus = OperationStatusInfo.TaskDevComplete;
                                }

                                if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_CANT_IMPORT) // exclusive control on the device
                                {
                                    operationStatus = OperationStatusInfo.ExclusiveCtrlIsActive;
                                }

                                if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_IMPORT_UNSUCCESS) // certification signature is invalid, private key type is not supported, certification format of received file is not X509 
                                {
                                    operationStatus = OperationStatusInfo.FileErrInvalidData;
                                }

                                if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_NO_SPACE_AREA) // there is no installation area
                                {
                                }

                                break;
                            }
                        }
                    }
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.ImportRootCertificate(): ProtocolViolationException caught: \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.ImportRootCertificate(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.ImportRootCertificate(): Exception caught: \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.ImportRootCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
        /// This function deletes device certificate
        /// </summary>
        /// <param name="installationArea"></param>
        /// <returns></returns>
        public OperationStatusInfo DeleteDeviceCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Started");

            OperationStatusInfo operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                // checks admin rights to delete certificate
                if (CheckIfUserIsAdminBravalia(_service.UserToken, _communicationSettings.BasedModelName))
                {
                    logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Deleting device certificate... ");

                    // get device certificate status
                    get_device_certificate_statusResponse certStatus = _service.get_device_certificate_status(new get_device_certificate_statusRequest());

                    // The status list is read to learn the slot's category, and the category
                    // decides which delete request is sent.
                    if (certStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                    {
                        // Find certificate with requested what to delete device/self certificate and installation area
                        var entry = certStatus.information.FirstOrDefault(info => info.installation_area == installationArea);

                        // An area that is missing from the status list is reported as a
                        // communication error, not as not found.
                        if (entry == null)
                        {
                            throw new CertificateControllerException(OperationStatusInfo.TaskDevErrCommunication);
                        }

                        RESULT_CODE_TYPE result;

                        // check if device certificate is a self-certificate
                        if (entry.categorySpecified && entry.category == DEVICE_CERTIFICATE_CATEGORY_TYPE.DEVICE_CERTIFICATE_CATEGORY_SELF)
                        {
                            // A slot with a specified SELF category is removed with
                            // delete_self_certificate. Every other slot, including one whose
                            // category is not specified, goes through the CA-issued delete.
                            var soapRequest = new delete_self_certificateRequest();
                            soapRequest.installation_area = installationArea;

                            logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Sending  delete_self_certificate");
                            var soapResponse = _service.delete_self_certificate(soapRequest);
                            logger.LogInformation("SoapCertificateController.DeleteDeviceCertificate(): delete_self_certificate received {0}", soapResponse.result);

                            result = soapResponse.result;
                        }
                        else // deletes the device certificate
                        {
                            var soapRequest = new delete_ca_issued_certificateRequest();
                            soapRequest.installation_area = installationArea;

                            logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Sending  delete_ca_issued_certificateRequest");
                            var soapResponse = _service.delete_ca_issued_certificate(soapRequest);
                            logger.LogInformation("SoapCertificateController.DeleteDeviceCertificate(): delete_ca_issued_certificateResponse received {0}", soapResponse.result);

                            result = soapResponse.result;
                        }
                                                
                        // Two result codes are mapped. A certificate that is still in use maps to
                        // TaskDevErrDetailsNotFound, and any other code keeps the starting
                        // communication-error status.
                        if (result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS) // delete completed successfully
                        {
                            operationStatus = OperationStatusInfo.TaskDevComplete;
                        }

                        if (result == RESULT_CODE_TYPE.RESULT_CODE_CANT_DEL_USED) // can't delete a certificate in use
                        {
                            operationStatus = OperationStatusInfo.TaskDevErrDetailsNotFound;
                        }
                    }
                    else
                    {
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                    }
                }
                else // login as admin
                {
                    // A user without admin rights gets the authentication status, and nothing is
                    // deleted.
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): ProtocolViolationException caught: \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): Exception caught: \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
        /// This function deletes root certificate
        /// </summary>
        /// <returns></returns>
        public OperationStatusInfo DeleteRootCertificate(ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea)
        {
            logger.LogDebug("SoapCertificateController.DeleteRootCertificate(): Started");

            OperationStatusInfo operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                if (CheckIfUserIsAdminBravalia(_service.UserToken, _communicationSettings.BasedModelName)) // checks admin rights to delete certificate
                {
                    logger.LogDebug("SoapCertificateController.DeleteRootCertificate(): Deleting root certificate... ");

                    // The root slot is deleted by area without first checking what it holds; the
                    // device's result code decides the outcome. Success and in-use are mapped as
                    // in DeleteDeviceCertificate.
                    delete_root_certificateRequest soapRequest = new delete_root_certificateRequest();
                    soapRequest.installation_area = installationArea; 

                    logger.LogDebug("SoapCertificateController.DeleteRootCertificate(): Sending  delete_ca_issued_certificateRequest");
                    var soapResponse = _service.delete_root_certificate(soapRequest);
                    logger.LogInformation("SoapCertificateController.DeleteRootCertificate(): delete_root_certificate received {0}", soapResponse.result);

                    if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS) // delete completed successfully
                    {
                        operationStatus = OperationStatusInfo.TaskDevComplete;
                    }

                    if (soapResponse.result == RESULT_CODE_TYPE.RESULT_CODE_CANT_DEL_USED) // can't delete a certificate in use
                    {
                        operationStatus = OperationStatusInfo.TaskDevErrDetailsNotFound;
                    }
                }
                else // login as admin
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.DeleteRootCertificate(): ProtocolViolationException caught: \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.DeleteRootCertificate(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.DeleteRootCertificate(): Exception caught: \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.DeleteRootCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
		/// Assign certificates
		/// </summary>
		/// <param name="assignProtocols"> list of protocols and certificates (key: certificate value: protocols)</param>
		/// <returns> OperationStatus</returns>
		public OperationStatusInfo AssignCertificateToProtocols(IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> assignProtocols)
        {
            logger.LogDebug("SoapCertificateController.AssignCertificateToProtocols(): Started");

            // The dictionary is converted before the try, so a null dictionary or a failure during
            // conversion escapes as an exception, and no login takes place.
            var protocolEntries = ConvertAssignProtocols(assignProtocols);
            var operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                // VerifyProtocolsTypes queries the device with the current token, so it must run
                // after the login. It can rewrite protocol arrays inside protocolEntries, and the
                // request below sends those edited entries.
                VerifyProtocolsTypes(protocolEntries);

                // checks admin rights to assign protocol
                if (CheckIfUserIsAdminBravalia(_service.UserToken, _communicationSettings.BasedModelName))
                {
                    // Each certificate that is about to receive a real protocol set is first
                    // detached from all protocols. An entry whose list is exactly [NONE] skips
                    // this step. For example, an entry for [X] is unassigned and then assigned.
                    // Each detach can pause three seconds, and an exception from it ends the whole
                    // operation.
                    foreach (var entry in protocolEntries)
                    {
                        if (entry.protocol.Count() != 1 || entry.protocol[0] != ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_NONE)
                        {
                            UnassignCertificate(entry.certificate);
                        }
                    }

                    // The request carries the converted and possibly edited entries. The unassign
                    // calls above do not change them.
                    CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] request = protocolEntries;

                    logger.LogDebug("SoapCertificateController.AssignCertificateToProtocols(): Sending assign_device_certificate_to_protocol");
                    var result = _service.assign_device_certificate_to_protocol(request);
                    logger.LogInformation("SoapCertificateController.AssignCertificateToProtocols(): assign_device_certificate_to_protocolResponse received {0}", result.result);

                    // converAssignResult maps any code outside its list to TaskDevErrUnknown, not
                    // to the starting communication error.
                    operationStatus = converAssignResult(result);
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.AssignCertificateToProtocols(): ProtocolViolationException caught: \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.AssignCertificateToProtocols(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.AssignCertificateToProtocols(): Exception caught: \n{0}", e);

                // Exceptions that are not already typed go to ClarifyResult, which can recognise a
                // device response that rejects an unsupported protocol type.
                operationStatus = ClarifyResult(e);
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.AssignCertificateToProtocols(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
		/// This function deletes a root certificate which is found in the list of certificates by a given subject 
		/// </summary>
		/// <param name="subject">certificate s subjct</param>
		/// <returns></returns>
		public OperationStatusInfo DeleteRootCertificate(string subject)
        {
            logger.LogDebug("SoapCertificateController.DeleteRootCertificate(): Started");

            var operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                // Only active root entries whose view data could be fetched are collected, so
                // empty slots can never match the subject.
                var certsList = new List<CertificateWrapper>();

                // The list is built here and not through GetImportedCertificates, so no capability
                // checks run and the capability flags are left unchanged.
                var roleStatusResponse = _service.get_root_certificate_status(new get_root_certificate_statusRequest());

                if(roleStatusResponse.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    foreach(ROOT_CERTIFICATE_STATUS_ENTRY entry in roleStatusResponse.information)
                    {
                        if (entry.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_ACTIVE)
                        {
                            get_root_certificate_view_dataRequest certificateRequest = new get_root_certificate_view_dataRequest();
                            certificateRequest.installation_area = entry.installation_area;

                            get_root_certificate_view_dataResponse certificateDataRequestResult = _service.get_root_certificate_view_data(certificateRequest);

                            if(certificateDataRequestResult.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                            {
                                var cert = new CertificateWrapper(CertificateType.Root, (CertificateStatusType)entry.status, (RootCertificateInstallationAreaType)entry.installation_area);
                                if(entry.status.Equals(CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_ACTIVE))
                                {
                                    // Decode the certificate
                                    CertificateHelper certHelper = new CertificateHelper(certificateDataRequestResult.data.Value);
                                    cert.Certificate = certHelper.GetX509Certificate();
                                    cert.Content = certHelper.X64EncodedString;
                                    cert.Expiration = entry.expiration;
                                }

                                certsList.Add(cert);
                            }
                        }
                    }
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }

                // A certificate matches when CompareSubjects or SubjComparer.Compare accepts it.
                // With no match the method returns TaskDevErrDetailsNotFound from inside the try,
                // and the finally still logs out.
                if (!certsList.Any(r => CompareSubjects(r.Subject, subject) || SubjComparer.Compare(r, subject)))
                {
                    logger.LogError("SoapCertificateController.DeleteRootCertificate(): Certificate with subject '{0}' not found", subject);
                    return OperationStatusInfo.TaskDevErrDetailsNotFound;
                }

                foreach (var certificate in certsList.Where(r => CompareSubjects(r.Subject, subject) || SubjComparer.Compare(r, subject)))
                {
                    // Each matching root certificate is deleted through the area overload, which
                    // performs its own login and logout. The status of the last deletion is
                    // returned. This method's token is put back for the next certificate and the
                    // outer finally.
                    var userToken = _service.UserToken;
                    operationStatus = DeleteRootCertificate((ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE)certificate.RootInstallationArea);
                    _service.UserToken = userToken;
                }

            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.DeleteRootCertificate(): ProtocolViolationException caught: \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.DeleteRootCertificate(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.DeleteRootCertificate(): Exception caught: \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.DeleteRootCertificate(string subject) Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
		/// This function deletes a device certificate which is found in the list of certificates by a given subject 
		/// </summary>
		/// <param name="subject">certificate  subject</param>
		/// <returns></returns>
		public OperationStatusInfo DeleteDevicCertificate(string subject)
        {
            logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Started");
            logger.LogInformation("SoapCertificateController.DeleteDeviceCertificate(): subject = '{0}'", subject);

            OperationStatusInfo operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                var certsList = new List<CertificateWrapper>();

                get_device_certificate_statusResponse certStatus = _service.get_device_certificate_status(new get_device_certificate_statusRequest());

                if (certStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    // Passing true for onlyActive leaves out empty slots. Active slots whose data
                    // fetch failed are still listed, but without certificate data.
                    certsList = GetInstalledDeviceCertificates(_service, certStatus, true);
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }

                if (!certsList.Any(r => CompareSubjects(r.Subject, subject) || SubjComparer.Compare(r, subject)))
                {
                    logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): Certificate with subject '{0}' not found", subject);
                    return OperationStatusInfo.TaskDevErrDetailsNotFound;
                }

                foreach (var certificate in certsList.Where(r => CompareSubjects(r.Subject, subject) || SubjComparer.Compare(r, subject)))
                {
                    // GetInstalledDeviceCertificates gives every wrapper the type Self, so any
                    // match stored in ICS_STORE is reported as undeletable and left in place,
                    // while other matches are deleted. Each match overwrites operationStatus, so
                    // the last one decides the result. For example, a deleted match followed by an
                    // ICS_STORE match returns TaskDevErrUndeletable.
                    if (certificate.Type == CertificateType.Self && (DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)certificate.DeviceInstallationArea == DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE.ICS_STORE)
                    {
                        operationStatus = OperationStatusInfo.TaskDevErrUndeletable;
                    }
                    else
                    {
                        // This nested call logs in and out again on its own, so this method's
                        // token is put back for the next certificate and the outer finally.
                        var userToken = _service.UserToken;
                        operationStatus = DeleteDeviceCertificate((DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)certificate.DeviceInstallationArea);
                        _service.UserToken = userToken;
                    }
                }
            }            
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): ProtocolViolationException caught \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): CertificateControllerException caught: \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.DeleteDeviceCertificate(): Exception caught: \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.DeleteDeviceCertificate(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
		/// This function imports device certificate file and assigns requested protocols key:value
		/// </summary>
		/// <param name="certStream">certificate stream</param>
		/// <param name="password">password to the device certificate</param>
		/// <param name="protocols">list of assigned protocols</param>
		/// <returns></returns>
		public OperationStatusInfo ImportDeviceCertificate(Stream certStream, string password, IEnumerable<AssignmentProtocolType> protocols)
        {

            DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installationArea;

            // The import and the later assignment each run in their own session, with a separate
            // login and logout.
            var result = ImportDeviceCertificate(certStream, password, out installationArea);

            // Protocols are assigned only after a completed import and only when at least one
            // protocol is given; otherwise the import status is returned unchanged. The assignment
            // targets the slot the import chose, cast by value to the domain area type.
            if(result == OperationStatusInfo.TaskDevComplete && protocols != null && protocols.Count() > 0)
            {
                var assignList = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>();

                assignList.Add((DeviceCertificateInstallationAreaType)installationArea, protocols);

                return AssignCertificateToProtocols(assignList);
            }

            return result;
        }

        /// <summary>
		/// This function assigns requested protocols to the certificate found in the list of certificates by a given subject 
		/// </summary>
		/// <param name="subject">certificate subject</param>
		/// <param name="protocols">list of assigned protocols</param>
		/// <returns></returns>
		public OperationStatusInfo AssignCertificateToProtocols(string subject, IEnumerable<AssignmentProtocolType> protocols)
        {
            var operationStatus = OperationStatusInfo.TaskDevErrCommunication;

            try
            {
                _service.UserToken = WsdlLogin();

                if (!IsSecuredProtocolEnabled())
                {
                    throw new CertificateControllerException(OperationStatusInfo.IpSecIPsecOptionError);
                }

                var certsList = new List<CertificateWrapper>();

                get_device_certificate_statusResponse certStatus = _service.get_device_certificate_status(new get_device_certificate_statusRequest());

                if (certStatus.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                {
                    // Only active slots are searched, as in DeleteDevicCertificate.
                    certsList = GetInstalledDeviceCertificates(_service, certStatus, true);
                }
                else
                {
                    throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }

                if (!certsList.Any(r => CompareSubjects(r.Subject, subject) || SubjComparer.Compare(r, subject)))
                {
                    logger.LogError("SoapCertificateController.AssignDeviceCertificate(): certificate with subject \"{0}\" not found", subject);
                    return OperationStatusInfo.TaskDevErrDetailsNotFound;
                }

                var assignList = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>();

                // All matches receive the same protocol set. Dictionary.Add throws if an area key
                // repeats, and the outer catch reports that as a communication error.
                foreach (var certificate in certsList.Where(r => CompareSubjects(r.Subject, subject) || SubjComparer.Compare(r, subject)))
                {
                    assignList.Add(certificate.DeviceInstallationArea, protocols);
                }

                // The Any check above has already returned when nothing matched, so assignList has
                // at least one entry and this branch always runs.
                if (assignList.Count > 0)
                {
                    // The nested assign performs its own login, SSL check and admin check, and
                    // logs out; this method's token is put back for the outer finally.
                    var userToken = _service.UserToken;
                    operationStatus = AssignCertificateToProtocols(assignList);
                    _service.UserToken = userToken;
                }
            }
            catch (ProtocolViolationException pe)
            {
                logger.LogError("SoapCertificateController.AssignCertificateToProtocols(): ProtocolViolationException caught \n{0}", pe);
                operationStatus = OperationStatusInfo.TaskDevErrSoapConnectionError;
            }
            catch (CertificateControllerException ce)
            {
                logger.LogError("SoapCertificateController.AssignCertificateToProtocols(): CertificateControllerException caught \n{0}", ce);
                operationStatus = ce.OperationResult;
            }
            catch (Exception e)
            {
                logger.LogError("SoapCertificateController.AssignCertificateToProtocols(): Exception caught \n{0}", e);
                operationStatus = OperationStatusInfo.TaskDevErrCommunication;
            }
            finally
            {
                WsdlLogout();
            }

            logger.LogDebug("SoapCertificateController.AssignCertificateToProtocols(): Finished. Returning = {0}", operationStatus);

            return operationStatus;
        }

        /// <summary>
        /// Logs in through the login controller and returns the user token. Every login code other
        /// than OK becomes a CertificateControllerException: credential, lock, client-certificate
        /// and exclusive-control failures as authentication errors, and the rest as unknown.
        /// </summary>
        private USERTOKEN_ENTRY WsdlLogin()
        {
            try
            {
                // The new object is only a starting value. LOGIN_OK replaces it and every other
                // case throws, so callers never receive it.
                var token = new USERTOKEN_ENTRY();

                LoginResult loginResult = _loginController.Login(true);
                switch (loginResult.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.LOGIN_OK:
                        token = loginResult.UserToken;
                        break;
                    case LoginResult.LoginResultCodeType.WRONG_PASSWORD:
                    case LoginResult.LoginResultCodeType.WRONG_USER:
                    case LoginResult.LoginResultCodeType.ACCOUNT_TEMPORARY_LOCK:
                    case LoginResult.LoginResultCodeType.WRONG_CLIENT_CERT:
                    case LoginResult.LoginResultCodeType.EXSLUSIVE_CONTROL:
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
                    default:
                        throw new CertificateControllerException(OperationStatusInfo.TaskDevErrUnknown);
                }

                return token;
            }
            catch (HTTPSSoapClientException wse)
            {
                logger.LogError("SoapCertificateController.WsdlLogin(): HTTPSSoapClientException caught: \n{0}", wse);

                // A client exception from the HTTPS SOAP layer is reported with the IKE phase 1
                // authentication status.
                throw new CertificateControllerException(OperationStatusInfo.IpSecIKEPhase1AuthError);
            }
            catch (ProtocolViolationException e)
            {
                logger.LogError("SoapCertificateController.WsdlLogin(): Unable to connect to the remote server. ProtocolViolationException caught: \n{0}", e);
                // This handler comes before the general one, so a connection failure is reported
                // as a SOAP connection error and not as an authentication error.
                throw new CertificateControllerException(OperationStatusInfo.TaskDevErrSoapConnectionError);
            }
            catch (Exception e) when (!(e is CertificateControllerException))
            {
                logger.LogError("SoapCertificateController.WsdlLogin(): AuthenticationError. Exception caught: \n{0}", e);
                throw new CertificateControllerException(OperationStatusInfo.TaskDevErrAuthentication);
            }
        }

        /// <summary>
        /// Ends the session of whatever token _service.UserToken holds at that moment, which is why
        /// nested calls put their caller's token back. If the current login failed, the field still
        /// holds the token from an earlier call.
        /// </summary>
        private void WsdlLogout()
        {
            try
            {
                _loginController.Logout(_service.UserToken);

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so that this call can sit in finally blocks
                // without replacing the exception being passed on.
                logger.LogError("SoapCertificateController.WsdlLogout(): Exception caught: \n{0}", e);
            }
        }

        /// <summary>
        /// Returns true only when property 10200 reads ON and then property 10234 also reads ON.
        /// ToUpper makes both comparisons case-insensitive. The second property is read only if the
        /// first one passed, and an error result gives false rather than an exception.
        /// </summary>
        private bool IsSecuredProtocolEnabled()
        {
            bool res;
            try
            {
                OBROVIK.AccessDevice.DeviceController.IDeviceController deviceController = OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(this._communicationSettings.BasedModelName, this._communicationSettings.AdaptorParams);
                RequestResult value = (RequestResult)deviceController.GetProperty(10200);
                res = !value.isError() && value.getValue().ToString().ToUpper().Equals("ON");
                logger.LogInformation("SoapCertificateController.IsSecuredProtocolEnabled(): Is SSL enabled {0}", res);

                if (res)
                {
                    value = (RequestResult)deviceController.GetProperty(10234);
                    res = !value.isError() && value.getValue().ToString().ToUpper().Equals("ON");
                    logger.LogInformation("SoapCertificateController.IsSecuredProtocolEnabled(): Is enhanced WSD over SSL enabled {0}", res);
                }
            }
            catch (Exception ex)
            {
                // A connection error from the device controller, or any exception whose message is
                // UNEXPECTED_RESPONSE, becomes a ProtocolViolationException, which callers report
                // as a SOAP connection error. All other exceptions are rethrown.
                if ((ex is DeviceControllerException && ex.Message == "Connection error") || ex.Message == "UNEXPECTED_RESPONSE")
                {
                    throw new ProtocolViolationException();
                }
                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Asks for the UG33 enable network setting and counts the feature as activated when the
        /// result code is SUCCESS. The returned setting value is not read, and exceptions are not
        /// caught here.
        /// </summary>
        private bool IsThinPrintActivated()
        {
            logger.LogDebug("SoapCertificateController.IsThinPrintActivated(): Started. Check if UG-33 is activated");

            get_network_settingRequest req = new get_network_settingRequest()
            {
                type = NETWORK_SETTING_ENTRY_TYPE.NETWORK_SETTING_ENTRY_TYPE_UG33_ENABLE
            };

            // Only the token string is copied into the settings proxy's existing token object, so
            // the request runs in the session that WsdlLogin opened. That token object must
            // already exist on the proxy.
            _deviceSettingsService.UserToken.token = _service.UserToken.token;
            bool isUG33Supported = _deviceSettingsService.get_network_setting(req).result == DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.SUCCESS;

            logger.LogDebug("SoapCertificateController.IsThinPrintActivated(): Finished. Is UG-33 activated: {0}", isUG33Supported);

            return isUG33Supported;
        }

        /// <summary>
        /// Sets EsclOverSslSupported from the over-SSL network setting. It is true only for a
        /// SUCCESS result whose information has a non-null escl part. Any exception, including one
        /// caused by a missing information object, sets it to false.
        /// </summary>
        private void CheckEsclAvailable()
        {
            try
            {
                logger.LogDebug("SoapCertificateController.isESCLSupported() started. Check if device supports ESCL");

                get_network_settingRequest req = new get_network_settingRequest()
                {
                    type = NETWORK_SETTING_ENTRY_TYPE.NETWORK_SETTING_ENTRY_TYPE_OVER_SSL_ENABLE
                };

                // As in IsThinPrintActivated, only the token string is copied into the settings
                // proxy's token object.
                _deviceSettingsService.UserToken.token = _service.UserToken.token;

                var response = _deviceSettingsService.get_network_setting(req);

                EsclOverSslSupported = response.result == DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.SUCCESS && response.information.escl != null;

                logger.LogDebug("SoapCertificateController.isDevicePrinter() finished. Is ESCL supported:", EsclOverSslSupported);
            }
            catch (Exception ex)
            {
                logger.LogError("SoapCertificateController.GetImportedCertificates(): Cannot check ESCL_OVER_SSL capability. Exception caught: \n{0}", ex);
                EsclOverSslSupported = false;
            }
        }

        /// <summary>
        /// Sets WifiSupported from the device identification data. It is true only for a SUCCESS
        /// result whose data includes wireless LAN information. A null anywhere along that path
        /// throws, and the flag becomes false.
        /// </summary>
        private void isWifiSupported()
        {
            logger.LogDebug("SoapCertificateController.isWifiSupported(): Started. Check if Wifi is supported");
            get_device_identification_informationRequest req = new get_device_identification_informationRequest();

            // The whole token object is handed over, not just its string, so this proxy and the
            // certificate proxy share the same token object.
            _deviceInfoService.UserToken = _service.UserToken;
            try
            {
                var response = _deviceInfoService.get_device_identification_information(req);
                WifiSupported = response.result == DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.RESULT_CODE_TYPE.SUCCESS
                    && response.information.unique_information.network_setting_information.wireless_lan_information != null;
            }
            catch(System.Exception ex)
            {
                logger.LogError("SoapCertificateController.isWifiSuported(): Exception when checking response.information.unique_information.network_setting_information.wireless_lan_information \n{0}", ex);
                WifiSupported = false;
            }

            logger.LogDebug("SoapCertificateController.isWifiSupported(): Finished. Is Wifi Supported: {0}", WifiSupported);
        }

        /// <summary>
        /// Turns a device status response into wrappers and fetches certificate data for each
        /// active slot. The _service parameter hides the field of the same name, and callers pass
        /// the field itself. With onlyActive false every slot appears; with true only active slots
        /// appear.
        /// </summary>
        private List<CertificateWrapper> GetInstalledDeviceCertificates(ICertificateManagementService _service, get_device_certificate_statusResponse deviceStatusResponse, bool onlyActive = false)
        {
            logger.LogDebug("SoapCertificateController.GetExistingDeviceCertificates(): Started");
            logger.LogInformation("SoapCertificateController.GetExistingDeviceCertificates(): sertStatus.result = RESULT_CODE_TYPE.SUCCESS");

            DEVICE_CERTIFICATE_STATUS_ENTRY[] certStatusList = deviceStatusResponse.information;
            List<CertificateWrapper> certsList = new List<CertificateWrapper>();

            foreach (DEVICE_CERTIFICATE_STATUS_ENTRY entry in certStatusList)
            {
                if (entry.status == CERTIFICATE_STATUS_TYPE.CERTIFICATE_STATUS_ACTIVE)
                {
                    logger.LogInformation("SoapCertificateController.GetExistingDeviceCertificates(): entry.status = CERTIFICATE_STATUS_TYPE.ACTIVE");

                    RESULT_CODE_TYPE result;
                    byte[] data = null;
                    // Self-issued certificates are fetched with export_self_certificate and all
                    // others with the CA-issued view call. Both paths leave data null unless the
                    // result is SUCCESS.
                    if (entry.categorySpecified && entry.category == DEVICE_CERTIFICATE_CATEGORY_TYPE.DEVICE_CERTIFICATE_CATEGORY_SELF)
                    {
                        logger.LogInformation("SoapCertificateController.GetExistingDeviceCertificates(): entry.category = DEVICE_CERTIFICATE_CATEGORY_TYPE.DEVICE_ISSUED");

                        export_self_certificateRequest certificateDataRequest = new export_self_certificateRequest();
                        certificateDataRequest.installation_area = entry.installation_area;

                        export_self_certificateResponse certificateDataRequestResult = _service.export_self_certificate(certificateDataRequest);

                        result = certificateDataRequestResult.result;
                        // data is set only on SUCCESS, and the same result code selects the
                        // decoding branch below, so the decoder never receives a null array.
                        if (result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                        {
                            data = certificateDataRequestResult.data.Value;
                        }
                    }
                    else //otherwise get existing certificate view data
                    {
                        get_ca_issued_certificate_view_dataRequest certificateDataRequest = new get_ca_issued_certificate_view_dataRequest();
                        certificateDataRequest.installation_area = entry.installation_area;

                        get_ca_issued_certificate_view_dataResponse certificateDataRequestResult = _service.get_ca_issued_certificate_view_data(certificateDataRequest);

                        result = certificateDataRequestResult.result;
                        if (result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                        {
                            data = certificateDataRequestResult.data.Value;
                        }
                    }

                    if (result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
                    {
                        logger.LogInformation("SoapCertificateController.GetExistingDeviceCertificates(): certificateDataRequestResult.result = RESULT_CODE_TYPE.SUCCESS");

						// Every wrapper built here gets CertificateType.Self, whether the
						// certificate is self-issued or CA-issued.
						var cert = new CertificateWrapper(CertificateType.Self, (CertificateStatusType)entry.status, (DeviceCertificateInstallationAreaType)entry.installation_area);

						CertificateHelper certHelper = new CertificateHelper(data);
						cert.Certificate = certHelper.GetX509Certificate();
						cert.Content = certHelper.X64EncodedString;

                        cert.Expiration = entry.expiration;

                        // Protocols the device cannot offer, judged by the four capability flags,
                        // are dropped before conversion. List.Remove removes only the first
                        // occurrence; for example, [WIFI, X] becomes [X] when WifiSupported is
                        // false. Only GetImportedCertificates refreshes these flags, so for other
                        // callers they keep the values of the last listing, or false if no listing
                        // has run.
                        if (entry.assignment_protocol != null)
                        {
                            logger.LogInformation("SoapCertificateController.GetExistingDeviceCertificates(): entry.assignment_protocol != null");

                            var protocolList = entry.assignment_protocol.ToList();

                            if (!EsclOverSslSupported)
                            {
                                protocolList.Remove(ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_ESCL_SSL);
                            }

                            if (!IsUG_33_Activated)
                            {
                                protocolList.Remove(ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_THINPRINT);
                            }
                            if (!WifiSupported)
                            {
                                protocolList.Remove(ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_WIFI);
                            }
                            if(!DSMScanSupported)
                            {
                                protocolList.Remove(ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_DSM_SCAN);
                            }

                            cert.AssignedProtocols = ConvertProtocolTypes(protocolList);
                        }

                        certsList.Add(cert);
                    }
                    else
                    {
                        // An active slot whose data could not be fetched is still listed, as
                        // Installed, without a certificate or content.
                        CertificateWrapper cert = new CertificateWrapper(CertificateType.Self, CertificateStatusType.Installed, (DeviceCertificateInstallationAreaType)entry.installation_area);

                        certsList.Add(cert);
                    }
                }
                else
                {
                    // Empty or inactive slots are listed only when onlyActive is false, and they
                    // get a null expiration.
                    if (!onlyActive)
                    {
                        CertificateWrapper cert = new CertificateWrapper(CertificateType.Self, CertificateStatusType.NotInstalled, (DeviceCertificateInstallationAreaType)entry.installation_area);
                        cert.Expiration = null;
                        certsList.Add(cert);
                    }
                }
            }
            return certsList;
        }

        /// <summary>
        /// Maps each device protocol value n to the domain flag 1 &lt;&lt; n; for example, a device
        /// value of 3 becomes flag 8. ConvertAssignProtocols applies the reverse mapping.
        /// </summary>
        private List<AssignmentProtocolType> ConvertProtocolTypes(List<ASSIGNMENT_PROTOCOL_TYPE> protocolTypes)
        {
            var list = new List<AssignmentProtocolType>();

            foreach (var type in protocolTypes)
            {
                var val = (int)type;
                var item = (AssignmentProtocolType)(1 << val);
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Builds one combination entry per dictionary key and casts the domain area to the device
        /// area by numeric value. Each flag is turned back into its bit index with a base-2
        /// logarithm truncated to int: flag 8 gives 3, and a value with several bits set gives its
        /// highest bit, so 12 gives 3. An empty set becomes [NONE], the value UnassignCertificate
        /// sends.
        /// </summary>
        private CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] ConvertAssignProtocols(IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> assignProtocols)
        {
            var list = new List<CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY>();

            foreach (var item in assignProtocols)
            {
                var val = (DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE)item.Key;

                var protocolList = new List<ASSIGNMENT_PROTOCOL_TYPE>();

                foreach (var protocol in item.Value)
                {
                    var p = (ASSIGNMENT_PROTOCOL_TYPE)(int)Math.Log((int)protocol, 2);
                    protocolList.Add(p);
                }

                list.Add(new CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY()
                {
                    certificate = val,
                    protocol = protocolList.Any() ? protocolList.ToArray() : new ASSIGNMENT_PROTOCOL_TYPE[] { ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_NONE }
                });
            }

            return list.ToArray();
        }

        /// <summary>
        /// A null token gives false at once. Otherwise a capability property decides which of two
        /// admin tests is used, and any exception during that test gives false.
        /// </summary>
        private bool CheckIfUserIsAdminBravalia(USERTOKEN_ENTRY userToken, string modelName)
        {
            if (userToken == null)
            {
                logger.LogError("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): userToken is NULL");
                return false;
            }

            try
            {
                // The capability counts as present only when property 2108252 returns a vector
                // whose first element reads Yes. The lookup uses the model name alone, and any
                // error in it falls back to the network-setting test.
                bool supportGetUserInformation = false;
                try
                {
                    // Check capability
                    var getUserCap = (OBROVIK.AccessDevice.DeviceController.RequestResult)((OBROVIK.AccessDevice.DeviceController.IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName)).GetProperty(2108252);
                    // Only the first vector element is compared. An empty vector throws, and that
                    // is handled like any failed lookup.
                    if (getUserCap != null && !getUserCap.isError() && getUserCap.VectorValue != null)
                    {
                        supportGetUserInformation = getUserCap.VectorValue[0].ToString() == "Yes";
                    }
                }
                catch (System.Exception ex)
                {
                    logger.LogError("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): cannot check XML_TORLELIN_IS_SUPPORT_GET_USER_INFORMATION_PARAM. Exception caught: \n{0}", ex);
                }

                // With get_user_information available, a non-SUCCESS result or the
                // ACCESS_LEVEL_USER level rejects the user; every other access level is accepted.
                if (supportGetUserInformation)
                {

                    logger.LogDebug("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): supportGetUserInformation");

                    // Check whether the user is admin using get_user_information method
                    get_user_informationRequest req = new get_user_informationRequest();
                    req.usertoken = userToken;

                    var statusResponse = _loginService.get_user_information(req);

                    if (statusResponse.result != DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.SUCCESS)
                    {
                        logger.LogInformation("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): statusResponse.result = {0}", statusResponse.result);
                        return false;
                    }

                    if (statusResponse.user_information.access_level == ACCESS_LEVEL_TYPE.ACCESS_LEVEL_USER)
                    {
                        logger.LogInformation("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): user_information.access_level = {0}", statusResponse.result);
                        return false;
                    }
                }
                else
                {
                    // Without that capability, the request for a setting that needs admin rights
                    // is the test itself. The method returns true when get_network_setting returns
                    // at all, whatever its result code, and false when the call throws.
                    logger.LogDebug("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): Check whether the user is admin using get_network_setting method");

                    // Check whether the user is admin using get_network_setting method
                    get_network_settingRequest req = new get_network_settingRequest();
                    req.type = NETWORK_SETTING_ENTRY_TYPE.NETWORK_SETTING_ENTRY_TYPE_UG33_ID; // This value requires Admin privilege for getting

                    // The token string is copied into the settings proxy first, so the admin test
                    // runs in the caller's session.
                    _deviceSettingsService.UserToken.token = userToken.token;
                    _deviceSettingsService.get_network_setting(req);
                }
            }
            catch (Exception exception)
            {
                // Any exception from either test path, including a failed SOAP request, is taken
                // to mean the user is not an admin.
                logger.LogError("SoapCertificateController.checkIfUserIsAdminBRAVALIA(): Exception caught:", exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a whole file and reports its name through fileName, which changes only when the
        /// file exists. A missing file, and any other read failure, becomes a
        /// CertificateControllerException with FileErrNotFound; for a read failure the original
        /// exception is kept as the inner exception.
        /// </summary>
        protected byte[] ReadFromFile(string filePath, ref string fileName)
        {
            logger.LogDebug("BaseCertificateSetupController.ReadFromFile(): Started");
            logger.LogInformation("BaseCertificateSetupController.ReadFromFile(): filePath = {0}", filePath);

            try
            {
                FileInfo fi = new FileInfo(filePath);

                if (fi.Exists)
                {
                    fileName = fi.Name;
                    logger.LogInformation("BaseCertificateSetupController.ReadFromFile(): Filename = {0}", fileName);

                    byte[] fileContent = System.IO.File.ReadAllBytes(filePath);
                    logger.LogInformation("BaseCertificateSetupController.ReadFromFile(): File read OK. Length = {0}", fileContent.Length);

                    return fileContent;
                }
                else
                {
                    logger.LogWarning("BaseCertificateSetupController.ReadFromFile(): File does not exists: {0}", filePath);
                    throw new CertificateControllerException(OperationStatusInfo.FileErrNotFound);
                }
            }
            catch (CertificateControllerException cce)
            {
                logger.LogError("BaseCertificateSetupController.ReadFromFile(): CertificateControllerException caught: \n{0}", cce);
                throw;
            }
            catch (Exception e)
            {
                logger.LogError("BaseCertificateSetupController.ReadFromFile(): Exception caught: \n{0}", e);
                throw new CertificateControllerException(OperationStatusInfo.FileErrNotFound, "", e);
            }
        }

        /// <summary>
        /// Removes THINPRINT from the entries that request it when UG-33 is not activated. The
        /// device is queried only if at least one entry asks for THINPRINT. The entries are edited
        /// in place, so the caller's array sees the change.
        /// </summary>
        private void VerifyProtocolsTypes(IEnumerable<CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY> protocolEntries)
        {
            //Hide thinprint in non-configurable models
            var thinprint = protocolEntries.Where(x => x.protocol.Contains(ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_THINPRINT)).ToArray();

            if (thinprint.Any())
            {
                if (!IsThinPrintActivated())
                {
                    RemoveUnsupportedProtocolTypes(thinprint);
                }
            }
        }

        /// <summary>
        /// For example, [THINPRINT, X] becomes [X], and [THINPRINT] alone becomes [NONE], so no
        /// entry is left with an empty protocol array.
        /// </summary>
        private void RemoveUnsupportedProtocolTypes(IEnumerable<CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY> entries)
        {
            logger.LogDebug("SoapCertificateController.RemoveUnsupportedProtocolTypes(): Unassigning unsupported protocol types...");

            foreach (var entry in entries)
            {
                var assignments = entry.protocol
                    .Where(protocolType => protocolType != ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_THINPRINT)
                    .ToList();

                if (assignments.Count == 0)
                {
                    assignments.Add(ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_NONE);
                }

                entry.protocol = assignments.ToArray();
            }
        }
     
        /// <summary>
        /// Detaches one slot from every protocol by sending that slot alone with [NONE]. After a
        /// successful request it waits three seconds before returning. A failed request returns its
        /// mapped status at once, and exceptions go to the caller.
        /// </summary>
        private OperationStatusInfo UnassignCertificate(DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE instalationArea)
        {
            logger.LogDebug("SoapCertificateController.UnassignCertificate(): Started");
            logger.LogInformation("SoapCertificateController.UnassignCertificate(): instalationArea = {0}", instalationArea);

            var certWithProtocol = new CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY()
            {
                certificate = instalationArea,
                protocol = new ASSIGNMENT_PROTOCOL_TYPE[] { ASSIGNMENT_PROTOCOL_TYPE.ASSIGNMENT_PROTOCOL_NONE }
            };

            var requestList = new CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] { certWithProtocol };

            var result = _service.assign_device_certificate_to_protocol(requestList);

            if (result.result == RESULT_CODE_TYPE.RESULT_CODE_SUCCESS)
            {
                // device requires some time to setup SSL or ThinPrint
                Thread.Sleep(TimeSpan.FromSeconds(3));
            }

			return converAssignResult(result);
        }

		/// <summary>
		/// Maps four known result codes and reports any other code as TaskDevErrUnknown. A
		/// certificate in use maps to TaskDevErrDetailsNotFound, as it does in the delete methods.
		/// </summary>
		private OperationStatusInfo converAssignResult(assign_device_certificate_to_protocolResponse response)
		{
			OperationStatusInfo retval = OperationStatusInfo.TaskDevErrUnknown;

			switch (response.result)
			{
				case RESULT_CODE_TYPE.RESULT_CODE_CANT_DEL_USED:
					retval = OperationStatusInfo.TaskDevErrDetailsNotFound;
					break;
				case RESULT_CODE_TYPE.RESULT_CODE_CANT_IMPORT:
					retval = OperationStatusInfo.ExclusiveCtrlIsActive;
					break;
				case RESULT_CODE_TYPE.RESULT_CODE_IMPORT_UNSUCCESS:
                    retval = OperationStatusInfo.FileErrInvalidData;
					break;
				case RESULT_CODE_TYPE.RESULT_CODE_SUCCESS: // success
					retval = OperationStatusInfo.TaskDevComplete;
					break;
			}

			return retval;
		}

        /// <summary>
        /// Two subjects match when they are equal as strings or, failing that, when SubjectToList
        /// produces equal sorted lists for both. A null subject on either side throws, and the
        /// calling operation's catch reports that as a communication error.
        /// </summary>
        private bool CompareSubjects(string subject1, string subject2)
        {
            if (subject1.Equals(subject2))
            {
                return true;
            }

            return SubjectToList(subject1).SequenceEqual(SubjectToList(subject2));
        }

        /// <summary>
        /// Splits on commas, then trims and upper-cases each attribute, rewrites an E= prefix as
        /// EMAILADDRESS= and sorts the result, so order, case and spacing do not matter. For
        /// example, 'CN=a, E=x' and 'emailAddress=X,cn=A' both become [CN=A, EMAILADDRESS=X]. A
        /// comma inside an attribute value is split like any other comma.
        /// </summary>
        private static IEnumerable<string> SubjectToList(string subject)
        {
            return subject.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)
                .Select(attr => { var r = attr.Trim().ToUpper(); if (r.StartsWith("E=")) { r = r.Replace("E=", "emailAddress=".ToUpper()); } return r; })
                .OrderBy(attr => attr)
                .ToList();
        }

        /// <summary>
        /// Copies the rest of the stream, from its current position, into a new byte array. A
        /// stream that is already at its end gives an empty array.
        /// </summary>
        private static Byte[] ReadFromStream(Stream stream)
        {
            Byte[] bytes = null;

            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                bytes = memoryStream.ToArray();
            }

            return bytes;
        }

        /// <summary>
        /// A deserialization exception whose XML contains UnsupportedProtocolsErrorString maps to
        /// TaskDevErrAssignTypeUnavailable. Other deserialization errors map to a communication
        /// error, and every other exception maps to TaskDevErrUnknown.
        /// </summary>
        private OperationStatusInfo ClarifyResult(Exception exception)
        {
            if (exception is BravaliaDeserializationException)
            {
                if (((BravaliaDeserializationException)exception).Xml.Contains(UnsupportedProtocolsErrorString))
                    return OperationStatusInfo.TaskDevErrAssignTypeUnavailable;
                else
                    return OperationStatusInfo.TaskDevErrCommunication;
            }

            return OperationStatusInfo.TaskDevErrUnknown;
        }


    }

}
