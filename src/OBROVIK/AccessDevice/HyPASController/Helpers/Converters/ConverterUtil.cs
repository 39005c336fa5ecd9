/*
 * Keeps one shared, lazily built instance of each SOAP/model converter, so mapping code such as
 * HyPasApplicationConverter reuses them instead of creating new ones per call.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
  using System;

  internal sealed class ConverterUtil
  {
    /// <summary>
    /// Each Lazy runs its factory on the first Value access and returns that same instance
    /// afterwards; in the default Lazy mode this creation is thread-safe, so concurrent first calls
    /// still get one object.
    /// </summary>
    internal static Lazy<SoapCategoryConverter> SoapCategoryConverter = new Lazy<SoapCategoryConverter>(() => new SoapCategoryConverter());

    internal static Lazy<SoapProgramTypeConverter> SoapProgramTypeConverter = new Lazy<SoapProgramTypeConverter>(() => new SoapProgramTypeConverter());

    internal static Lazy<SoapDateTimeEntryConverter> SoapDateTimeEntryConverter = new Lazy<SoapDateTimeEntryConverter>(() => new SoapDateTimeEntryConverter());

    internal static Lazy<ApplicationStateTypeConverter> ApplicationStateTypeConverter = new Lazy<ApplicationStateTypeConverter>(() => new ApplicationStateTypeConverter());

    internal static Lazy<ActivationKeyRequiredTypeConverter> ActivationKeyRequiredTypeConverter = new Lazy<ActivationKeyRequiredTypeConverter>(() => new ActivationKeyRequiredTypeConverter());

    internal static Lazy<TrialLicenseCanBeEnabledConverter> TrialLicenseCanBeEnabledConverter = new Lazy<TrialLicenseCanBeEnabledConverter>(() => new TrialLicenseCanBeEnabledConverter());

    internal static Lazy<HyPasApplicationConverter> HyPasApplicationConverter = new Lazy<HyPasApplicationConverter>(() => new HyPasApplicationConverter());
  }
}
