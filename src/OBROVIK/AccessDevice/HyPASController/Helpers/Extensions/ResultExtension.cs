/*
 * Extension methods that stamp a HyPasResult with one outcome: Success pairs Result.SUCCESS with
 * Reason.NONE, and every other method pairs Result.FAILED with its own Reason value. Each call
 * overwrites Result and Reason outright, so the last call made on a model decides its outcome.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Extensions
{
  using Models;

  public static class ResultExtension
  {
    /// <summary>
    /// Calling any of these on a null model throws NullReferenceException when the property is set,
    /// because the methods do not check their receiver.
    /// </summary>
    public static void Success(this HyPasResult model)
    {
      model.Result = Result.SUCCESS;
      model.Reason = Reason.NONE;
    }

    public static void AuthenticationError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.AUTHENTICATION_ERROR;
    }

    public static void IppsError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.FAIL_IPPS;
    }

    /// <summary>
    /// Only this method writes DeviceStatus; the others leave it as it was, so a status set here
    /// survives a later Success or other error call on the same model.
    /// </summary>
    public static void DeviceStatusError(this HyPasResult model, string deviceStatus)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.DEVICE_STATUS_ERROR;
      model.DeviceStatus = deviceStatus;
    }

    /// <summary>
    /// SoapConverterHelper sends four different SOAP codes here, so Reason.UNKNOWN does not by
    /// itself say which failure occurred.
    /// </summary>
    public static void UnknownError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.UNKNOWN;
    }

    public static void Cancel(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.CANCEL;
    }

    public static void TimeoutError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.TIMEOUT;
    }

    public static void NotInstalledError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.NOT_INSTALLED;
    }

    public static void MaximumApplicationReachedError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.MAX_APPLICATION_REACHED;
    }

    public static void HttpsError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.FAIL_HTTPS;
    }

    public static void ConflictApplicationCategoryError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.CONFLICT_APPLICATION_CATEGORY;
    }

    public static void LicenseKeyError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.INVALID_LICENSE_KEY;
    }

    public static void MobileApplicationExceedInstallLimitError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT;
    }

    public static void ApplicationWorkMemoryError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.APPLICATION_WORK_MEMORY_ERROR;
    }

    public static void PackageError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.INVALID_PACKAGE_ERROR;
    }

    public static void TrialActivationNotSupportedError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.TRIAL_ACTIVATION_IS_NOT_SUPPORTED;
    }

    /// <summary>
    /// The value set here is Reason.EXTERNAL_STORAGE_IS_NOT_INSTALLED, which is narrower than the
    /// method name suggests.
    /// </summary>
    public static void ExternalStorageError(this HyPasResult model)
    {
      model.Result = Result.FAILED;
      model.Reason = Reason.EXTERNAL_STORAGE_IS_NOT_INSTALLED;
    }
  }
}
