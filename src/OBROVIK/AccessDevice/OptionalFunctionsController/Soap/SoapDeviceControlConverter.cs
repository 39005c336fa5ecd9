/*
 * Turns device-control result codes into state on a ResultObject that the caller supplies,
 * changing that object instead of returning a new one.
 */
using OBROVIK.AccessDevice.OptionalFunctionsController.Data;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;


namespace OBROVIK.AccessDevice.OptionalFunctionsController.Soap
{
  /// <summary>
  ///   Soap device control converter.
  /// </summary>
  internal class SoapDeviceControlConverter
  {
    /// <summary>
    /// Used for calls that are not activations, and treats them as official mode, so
    /// INVALID_VALUE_ERROR becomes an invalid-license-key error.
    /// </summary>
    public static void ToResultObject(RESULT_CODE_TYPE resultCodeType, ResultObject resultObject)
    {
      ToResultObject(resultCodeType, ACTIVATE_MODE_TYPE.OFFICIAL, resultObject);
    }

    public static void ToResultObject(RESULT_CODE_TYPE resultCodeType, ACTIVATE_MODE_TYPE activateMode, ResultObject resultObject)
    {

      switch (resultCodeType)
      {
        case RESULT_CODE_TYPE.SUCCESS:
          resultObject.SetSuccess();
          break;
        case RESULT_CODE_TYPE.ALREADY_ACTIVATED_ERROR:
          resultObject.SetAlreadyActivated();
          break;
        case RESULT_CODE_TYPE.TRIAL_MODE_NOT_SUPPORTED_ERROR:
          resultObject.SetTrialModeNotSupportedError();
          break;
        // The meaning depends on the mode: official becomes an invalid license key, and trial
        // becomes no trial remaining. Any other mode value leaves resultObject unchanged.
        case RESULT_CODE_TYPE.INVALID_VALUE_ERROR:
          switch (activateMode)
          {
            case ACTIVATE_MODE_TYPE.OFFICIAL:
              resultObject.SetInvalidLicenseKeyError();
              break;
            case ACTIVATE_MODE_TYPE.TRIAL:
              resultObject.SetNoMoreTrialIsRemained();
              break;
          }
          break;
        case RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
          resultObject.SetNotSupportedError();
          break;
        // Any code not listed above, including a code added to the enum later, is reported as
        // unknown.
        default:
          resultObject.SetUnknown();
          break;
      }
    }
  }
}
