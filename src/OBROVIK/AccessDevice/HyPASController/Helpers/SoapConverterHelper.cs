/*
 * Translates a device RESULT_CODE_TYPE into a HyPasResult by calling the matching ResultExtension
 * method.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using OBROVIK.AccessDevice.HyPASController.Helpers.Extensions;
using OBROVIK.AccessDevice.HyPASController.Models;

namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
  internal static class SoapConverterHelper
  {
    public static void ToHyPasResult(this RESULT_CODE_TYPE fromResult, HyPasResult toResult)
    {
      // Codes not listed leave toResult unchanged, so it keeps whatever Result and Reason it
      // already had.
      switch (fromResult)
      {
        // Both next-operation codes count as success.
        case RESULT_CODE_TYPE.next_operation_in_progress:
        case RESULT_CODE_TYPE.next_operation_waiting:
          toResult.Success();
          break;
        // Authorization, device, HTTPS and IPPS codes all become Reason.UNKNOWN here rather than
        // the AuthenticationError, DeviceStatusError, HttpsError or IppsError reasons, so the
        // result does not tell these four apart.
        case RESULT_CODE_TYPE.authorization_error:
        case RESULT_CODE_TYPE.device_error:
        case RESULT_CODE_TYPE.fails_https_negotiation:
        case RESULT_CODE_TYPE.ipps_fails:
          toResult.UnknownError();
          break;
        case RESULT_CODE_TYPE.fails_due_to_license_key_problem:
          toResult.LicenseKeyError();
          break;
        case RESULT_CODE_TYPE.maximum_number_of_applications_have_reached_the_limit:
          toResult.MaximumApplicationReachedError();
          break;
        case RESULT_CODE_TYPE.two_or_more_have_same_application_category:
          toResult.ConflictApplicationCategoryError();
          break;
        case RESULT_CODE_TYPE.application_work_memory:
          toResult.ApplicationWorkMemoryError();
          break;
        case RESULT_CODE_TYPE.mobile_application_exceed_install_limits:
          toResult.MobileApplicationExceedInstallLimitError();
          break;
      }
    }
  }
}
