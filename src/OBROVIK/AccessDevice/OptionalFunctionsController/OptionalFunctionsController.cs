/*
 * Runs optional-kit and device-control operations on a device over SOAP. Construction copies the
 * adaptor's SOAP settings into one SoapParams and gets a device-control client and a
 * device-information client from a service factory. Login gets a user token through LoginHelper
 * and puts it on both clients, and Logout clears it from both, so calls made between them carry
 * the current session. GetOptionKits asks the information client for the supported kit types, then
 * queries each through GetOptionKit on the control client. Activation, restart and factory reset
 * each send one request and turn the returned result code into a ResultObject through
 * SoapDeviceControlConverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using OBROVIK.AccessDevice.OptionalFunctionsController.Data;
using OBROVIK.AccessDevice.OptionalFunctionsController.Soap;
using OBROVIK.AccessDevice.OptionalFunctionsController.Soap.Mapper;

using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using InformationResultCode = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.RESULT_CODE_TYPE;
using ControlResultCode = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
  /// <summary>
  /// Controller to access Optional Kit
  /// </summary>
  public sealed class OptionalFunctionsController : BaseOptionalFunctionsController
  {
    /// <summary>
    /// The logger.
    /// </summary>
    readonly ILogger Log;

    /// <summary>
    /// The service factory.
    /// </summary>
    readonly AbstractServiceFactory _serviceFactory;

    /// <summary>
    /// The device control service.
    /// </summary>
    IDeviceControlService _deviceControlService;
    IDeviceInformationService _deviceInformationService;
    readonly LoginHelper _loginHelper;

    /// <summary>
    /// The user token.
    /// </summary>
    USERTOKEN_ENTRY _token;

    /// <summary>
    /// Initializes a new instance of the <see cref="OptionalFunctionsController"/> class.
    /// </summary>
    /// <param name="modelName">Model name.</param>
    /// <param name="adaptorParams">Adaptor arguments.</param>
    /// <param name="pollingInterval">Status polling interval.</param>
    /// <param name="pollingTimeout">Status polling timeout.</param>
    /// <param name="log">Log.</param>
    public OptionalFunctionsController(string modelName, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, ILogger Log)
      : base(modelName, adaptorParams, pollingInterval, pollingTimeout, Log)
    {
      // This constructor always uses a SoapServiceFactory, while the other one takes the factory
      // as an argument, so a different implementation can be passed in to supply other clients.
      _serviceFactory = new SoapServiceFactory();
      _loginHelper = new LoginHelper(adaptorParams, _serviceFactory, Log);
      // The Log field must be set before CreateDeviceControlService runs, because that method logs
      // through it.
      this.Log = Log;
      CreateDeviceControlService();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OptionalFunctionsController"/> class.
    /// </summary>
    /// <param name="serviceParams">Service arguments.</param>
    /// <param name="serviceFactory">Service factory.</param>
    /// <param name="log">Log.</param>
    public OptionalFunctionsController(ServiceParams serviceParams, AbstractServiceFactory serviceFactory, ILogger Log)
      : base(serviceParams, Log)
    {
      _serviceFactory = serviceFactory;
      _loginHelper = new LoginHelper(serviceParams.AdaptorParams, serviceFactory, Log);
      this.Log = Log;
      CreateDeviceControlService();
    }

    /// <summary>
    /// Creates the device control service.
    /// </summary>
    void CreateDeviceControlService()
    {
      // Reads ServiceParams.AdaptorParams, so it relies on the base constructor having run first.
      // One SoapParams, copied field by field from AdaptorSoapParams, is shared by both clients,
      // so they use the same address, port, SSL flag, timeout and credentials.
      var params1 = new SoapParams(ServiceParams.AdaptorParams.AdaptorSoapParams.Address,
        ServiceParams.AdaptorParams.AdaptorSoapParams.IsUseSoap,
        ServiceParams.AdaptorParams.AdaptorSoapParams.IsUseSSL,
        ServiceParams.AdaptorParams.AdaptorSoapParams.SoapPort,
        ServiceParams.AdaptorParams.AdaptorSoapParams.SoapTimeout, ServiceParams.AdaptorParams.AdaptorSoapParams.User,
        ServiceParams.AdaptorParams.AdaptorSoapParams.Password,
        ServiceParams.AdaptorParams.AdaptorSoapParams.Version, ServiceParams.AdaptorParams.AdaptorSoapParams.VersionSystem);

      _deviceControlService = _serviceFactory.CreateDeviceControlService(params1);
      Log.LogInformation("CreateDeviceControlService(): DeviceControl service has been created successfully for Url = {0}", _deviceControlService.Url);

      _deviceInformationService = _serviceFactory.CreateDeviceInformationService(params1);
      Log.LogInformation("CreateDeviceControlService(): CreateDeviceInformation service has been created successfully for Url = {0}", _deviceInformationService.Url);
    }

    public override void Login()
    {
      try
      {
        // Any existing token is logged out before a new one is requested, so repeated calls
        // replace the session instead of leaving earlier sessions open. If the helper throws,
        // _token and both clients keep their previous values.
        if (_token != null)
        {
          _loginHelper.Logout(_token);
        }
        _token = _loginHelper.Login();

        // Both clients need the token, because kit queries go through the information client and
        // kit operations through the control client.
        _deviceControlService.UserToken = _token;
        _deviceInformationService.UserToken = _token;
      }
      catch (Exception e)
      {
        Log.LogError($"Login() has fails. Exception details: {e}");
        throw ExceptionConverter.ConvertException(e);
      }
    }

    public override void Logout()
    {
      // Does nothing when no token is held. The token is cleared from the field and both clients
      // only after the helper's logout succeeds; if it throws, all three keep the old token.
      if (_token != null)
      {
        try
        {
          _loginHelper.Logout(_token);
          _token = null;
            _deviceControlService.UserToken = null;
            _deviceInformationService.UserToken = null;
        }
        catch (Exception e)
        {
          Log.LogError($"Logout() has fails. Exception details: {e}");
          throw ExceptionConverter.ConvertException(e);
        }
      }
    }

    public override IEnumerable<OptionalFunctionType> GetSupportedOptionKitTypes()
    {
      Log.LogDebug("GetSupportedOptionKitTypes() started");

      var ret = new List<OptionalFunctionType>();
      // The service call is outside the try below, so an exception it throws reaches the caller
      // unconverted. A non-success result, or null information or kit list, gives an empty list.
      var response = _deviceInformationService.get_device_functionality_information(
        new get_device_functionality_informationRequest());
      if (response.result == InformationResultCode.SUCCESS)
      {
        if (response.information != null && response.information.option_kit_information != null)
        {
          foreach (var entry in response.information.option_kit_information)
          {
            try
            {
              // Each entry's type is converted to its string form and then mapped. An entry whose
              // mapping throws is logged and skipped, so one unknown type does not drop the
              // others.
              var elementType = MapperHelper.OptionKitTypeStringMapper.ToSoapData(entry.type.ToString());
              ret.Add(elementType);
            }
            catch (Exception ex)
            {
              Log.LogError(
                  $"GetSupportedOptionKitTypes() has fails for {entry.type}. Exception details: {ex}");
            }
          }
        }
      }

      Log.LogDebug($"GetSupportedOptionKitTypes() returned {string.Join(",", ret)}");
      return ret;
    }

    public override IEnumerable<OptionalFunction> GetOptionKits()
    {
      Log.LogDebug("GetOptionKits() started");

      var optionalKits = new List<OptionalFunction>();
      var notSupportedOptKitTypes = new List<OptionalFunctionType>();
      try
      {
        foreach (var type in GetSupportedOptionKitTypes())
        {
          // Checked before each type. When set, the flag is reset so the next operation starts
          // uncancelled, and the kits gathered so far are returned.
          if (IsCancelationPending)
          {
            Log.LogDebug("GetOptionKits() has been canceled");
            IsCancelationPending = false;
            break;
          }

          var kit = GetOptionKit(type);

          if (kit != null)
          {
            optionalKits.Add(kit);
          }
          else
          {
            // A null kit means the device answered with a non-success result for that type. For
            // example, with types A, B and C where only B fails, the kits are A and C and the
            // not-supported list is B.
            notSupportedOptKitTypes.Add(type);
          }
        }
      }
      catch (Exception e)
      {
        Log.LogDebug($"GetOptionKits() has fails. Exception details: {e}");
        throw ExceptionConverter.ConvertException(e);
      }
      finally
      {
        // Runs even when an exception is thrown, so the lists collected up to that point are
        // logged; Util formats them as " 1. [A] 2. [C]".
        Log.LogDebug("GetOptionKits(): Finished. Supported items: {0}. Not supported types: {1}",
          Util.GetCollectionString(optionalKits),
          Util.GetCollectionString(notSupportedOptKitTypes));
      }

      return optionalKits;
    }

    public override OptionalFunction GetOptionKit(OptionalFunctionType type)
    {
      try
      {
          // Exceptions from the type mapping, the service call or the response mapping are all
          // converted and rethrown.
          var request = new get_option_kit_informationRequest { type = MapperHelper.OptionKitTypeMapper.ToSoapData(type) };

          var soapResponse = _deviceControlService.get_option_kit_information(request);
        if (soapResponse.result == ControlResultCode.SUCCESS)
        {
          var response = MapperHelper.OptionKitInformationEntryMapper.ToDataObject(soapResponse.information);
          // The mapped object gets the requested type, whatever the response information holds.
          response.Type = type;
          return response;
        }
        else
        {
          // A non-success result is only logged at debug level, and the method falls through to
          // return null.
          Log.LogDebug($"GetOptionKit({type}) finished with '{soapResponse.result}' result");
        }
      }
      catch (Exception ex)
      {
        throw ExceptionConverter.ConvertException(ex);
      }

      return null;
    }

    public override ResultObject ActivateOptionKit(OptionalFunctionType type)
    {
      // A null code makes the activation a trial.
      return ActivateOptionKit(type, null);
    }

    public override ResultObject ActivateOptionKit(OptionalFunctionType type, string code)
    {
      Log.LogDebug($"ActivateOptionKit({type}, code) started");

      // When CheckPreconditions does not return success, its ResultObject is returned as is and no
      // request is sent.
      var resultObject = CheckPreconditions();
      if (resultObject.Result != Result.Success)
        return resultObject;

      if (IsCancelationPending)
      {
        Log.LogDebug("ActivateOptionKit() has been canceled");
        IsCancelationPending = false;
        // The cancel state goes on the same ResultObject the precondition check returned.
        resultObject.SetCancelState();
        return resultObject;
      }

      try
      {
        var activateMode = ACTIVATE_MODE_TYPE.TRIAL;
        // A null, empty or whitespace code means trial mode, and the code is sent unchanged. Any
        // other code means official mode with hyphens stripped, so "AB12-CD34" is sent as
        // "AB12CD34".
        if (!string.IsNullOrWhiteSpace(code))
        {
          activateMode = ACTIVATE_MODE_TYPE.OFFICIAL;
          code = code.Replace("-", string.Empty);
        }

          var request = new activate_option_kitRequest
          {
              type = MapperHelper.OptionKitTypeMapper.ToSoapData(type),
              activate_information = new ACTIVATE_INFORMATION_ENTRY
              {
                  activate_code = code,
                  activate_mode = activateMode
              }
          };

          var response = _deviceControlService.activate_option_kit(request);
        // The mode is passed on because the converter reads INVALID_VALUE_ERROR differently for
        // official and trial activation.
        SoapDeviceControlConverter.ToResultObject(response.result, activateMode, resultObject);
      }
      catch (Exception ex)
      {
        Log.LogError($"ActivateOptionKit() has failed. Exception details {ex}");
        // Unlike GetOptionKit, failures here are returned as a ResultObject instead of thrown.
        resultObject = ExceptionConverter.ExceptionToResultObject(ex);
      }
      finally
      {
        // The log line prints the literal word "code", so the activation code itself is not
        // logged.
        Log.LogDebug($"ActivateOptionKit({type}, code) returned {resultObject}");
      }

      return resultObject;
    }

    public override ResultObject RestartDevice()
    {
      Log.LogDebug("RestartDevice() started");
      var resultObject = new ResultObject();

      var request = new restart_deviceRequest();
      // No try block here, so an exception from the service call reaches the caller unconverted.
      // The two-argument converter overload treats the call as official mode.
      var response = _deviceControlService.restart_device(request);

      SoapDeviceControlConverter.ToResultObject(response.result, resultObject);
      Log.LogDebug($"RestartDevice() returned {resultObject}");

      return resultObject;
    }

    public override ResultObject RestartNetwork()
    {
      Log.LogDebug("RestartNetwork() started");
      var resultObject = new ResultObject();

      var request = new restart_networkRequest();
      var response = _deviceControlService.restart_network(request);

      SoapDeviceControlConverter.ToResultObject(response.result, resultObject);
      Log.LogDebug($"RestartNetwork() returned {resultObject}");

      return resultObject;
    }

    public override ResultObject ResetFactoryDefault()
    {
      Log.LogDebug("ResetFactoryDefault() started");
      var resultObject = new ResultObject();

      var request = new reset_factory_defaultRequest();
      var response = _deviceControlService.reset_factory_default(request);

      SoapDeviceControlConverter.ToResultObject(response.result, resultObject);
      Log.LogDebug($"ResetFactoryDefault() returned {resultObject}");

      return resultObject;
    }
  }

  /// <summary>
  /// OptionKit mapping word
  /// </summary>
  public sealed class OPTION_KIT_TYPE_STRING
  {
    /// <summary>
    /// These are plain string constants naming kit types; ThinPrintKit and THIN_PRINT_KIT hold
    /// different strings and so are separate values.
    /// </summary>
    public const string SecurityKit = "SECURITY_KIT";

    public const string DocumentGuardKit = "DOCUMENT_GUARD_KIT";

    public const string IFaxKit = "IFAX_KIT";

    public const string IC_CARD_AUTHENTICATION_KIT = "IC_CARD_AUTHENTICATION_KIT";

    public const string ThinPrintKit = "THINPRINT_KIT";

    public const string PrinterEmulationKit = "PRINTER_EMULATION_KIT";

    public const string SecurityKitF = "SECURITY_KIT_F";

    public const string SearchablePdfKit = "SEARCHABLE_PDF_KIT";

    public const string IC_CARD_AUTHENTICATOIN_KIT = "IC_CARD_AUTHENTICATOIN_KIT";

    public const string THIN_PRINT_KIT = "THIN_PRINT_KIT";
  }
}
