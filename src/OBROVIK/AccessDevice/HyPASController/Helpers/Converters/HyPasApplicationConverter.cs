/*
 * Maps between the device's SOAP HYPAS_APPLICATION_ENTRY and the ApplicationValue model in both
 * directions. It hands each enum, date and category field to the shared converters in
 * ConverterUtil and the license state to HyPasLicenseStateConverter. ToData copies an optional
 * SOAP field only when its Specified flag or a non-null value shows it is present, and drops dates
 * that fail Helper.IsDateTimeValidForHyPAS. ToSoap fills the entry from the model but sets several
 * fields to fixed values instead of reading them from the model.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
  using System;
  using DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
  using Models;
  using Types;

  public sealed class HyPasApplicationConverter : IHyPASValueConverter<ApplicationValue, HYPAS_APPLICATION_ENTRY>
  {
    /// <summary>
    /// Converts HyPasApplication object to data ApplicationValue object.
    /// </summary>
    /// <param name="entry">given a HyPasApplication object.</param>
    /// <returns>return ApplicationValue object.</returns>
    public ApplicationValue ToData(HYPAS_APPLICATION_ENTRY entry)
    {
      // A null entry raises ArgumentException rather than producing an empty model.
      if (entry == null)
      {
        throw new ArgumentException("entry can not be null");
      }

      ApplicationValue data = new ApplicationValue();
      data.ApplicationID = entry.application_number;
      data.ApplicationName = entry.application_name;
      data.ApplicationState = HyPasLicenseStateConverter.Converter.ToData(entry.license_type);
      data.ApplicationVersion = entry.version;
      // Optional value-type SOAP fields carry a companion Specified flag; when it is false the
      // model property keeps whatever default ApplicationValue gives it.
      if (entry.remaining_trial_countsSpecified)
      {
        data.RemainingTrialCounts = entry.remaining_trial_counts;
      }

      if (entry.application_stateSpecified)
      {
        data.StateType = ConverterUtil.ApplicationStateTypeConverter.Value.Convert(entry.application_state);
      }

      // Both SOAP dates are converted first and then kept only if Helper.IsDateTimeValidForHyPAS
      // accepts them, so a rejected date leaves the model property unset.
      if (entry.expiration_date_of_trial != null)
      {
        DateTime date = ConverterUtil.SoapDateTimeEntryConverter.Value.Convert(entry.expiration_date_of_trial);
        if (Helper.IsDateTimeValidForHyPAS(date))
        {
          data.TrialExpirationDate = date;
        }
      }

      if (entry.application_category != null)
      {
        // Existing categories in the model are cleared so the result holds only the entry's
        // categories, in the order they were sent.
        data.Category.Clear();
        foreach (APPLICATION_CATEGORY_TYPE item in entry.application_category)
        {
          Category category = ConverterUtil.SoapCategoryConverter.Value.Convert(item);
          data.Category.Add(category);
        }
      }

      if (entry.program_typeSpecified)
      {
        data.Type = ConverterUtil.SoapProgramTypeConverter.Value.Convert(entry.program_type);
      }

      if (entry.licensed_date != null)
      {
        DateTime date = ConverterUtil.SoapDateTimeEntryConverter.Value.Convert(entry.licensed_date);
        if (Helper.IsDateTimeValidForHyPAS(date))
        {
          data.LicenseDate = date;
        }
      }

      data.Manufacturer = entry.manufacturer;
      if (entry.activation_key_requiredSpecified)
      {
        data.IsActivationKeyRequired = ConverterUtil.ActivationKeyRequiredTypeConverter.Value.Convert(entry.activation_key_required);
      }

      if (entry.trial_license_can_be_enabledSpecified)
      {
        data.TrialLicenseCanBeEnabled = ConverterUtil.TrialLicenseCanBeEnabledConverter.Value.Convert(entry.trial_license_can_be_enabled);
      }

      return data;
    }

    /// <summary>
    /// Convertss ApplicationValue object to HyPasApplication object.
    /// </summary>
    /// <param name="value">given ApplicationValue object.</param>
    /// <returns>return HyPasApplication object.</returns>
    public HYPAS_APPLICATION_ENTRY ToSoap(ApplicationValue value)
    {
      if (value == null)
      {
        throw new ArgumentException("entry can not be null");
      }

      HYPAS_APPLICATION_ENTRY entry = new HYPAS_APPLICATION_ENTRY();
      entry.application_number = value.ApplicationID;
      entry.application_name = value.ApplicationName;
      entry.version = value.ApplicationVersion;
      entry.license_type = HyPasLicenseStateConverter.Converter.ToSoap(value.ApplicationState);
      // These fields always get the same constants and a blank DATE_TIME_ENTRY, whatever the model
      // contains.
      entry.activation_key_required = ACTIVATION_KEY_REQUIRED_TYPE.not_require;
      entry.trial_license_can_be_enabled = TRIAL_LICENSE_ENABLED_TYPE.TRIAL_LICENSE_ENABLED_YES;
      entry.remaining_trial_counts = 0;
      entry.remaining_trial_countsSpecified = true;
      entry.expiration_date_of_trial = new DATE_TIME_ENTRY();
      entry.application_state = APPLICATION_STATE_TYPE.display_hold;
      entry.manufacturer = value.Manufacturer;
      // With no categories application_category is not assigned; Unknown categories are skipped,
      // so a list holding only Unknown yields an empty array.
      if (value.Category.Count > 0)
      {
        System.Collections.Generic.IList<APPLICATION_CATEGORY_TYPE> list = new System.Collections.Generic.List<APPLICATION_CATEGORY_TYPE>();
        foreach (Category item in value.Category)
        {
          if (item != Category.Unknown)
          {
            APPLICATION_CATEGORY_TYPE category = ConverterUtil.SoapCategoryConverter.Value.Convert(item);
            list.Add(category);
          }
        }

        entry.application_category = System.Linq.Enumerable.ToArray(list);
      }

      // program_typeSpecified is raised only for a known type, so for Unknown the Specified flag
      // stays false.
      if (value.Type != ProgramType.Unknown)
      {
        entry.program_type = ConverterUtil.SoapProgramTypeConverter.Value.Convert(value.Type);
        entry.program_typeSpecified = true;
      }

      if (value.LicenseDate.HasValue)
      {
        entry.licensed_date = ConverterUtil.SoapDateTimeEntryConverter.Value.Convert(value.LicenseDate.Value);
      }

      // A new empty ICON_INFORMATION_ENTRY is attached rather than leaving icon unassigned.
      entry.icon = new ICON_INFORMATION_ENTRY();
      return entry;
    }
  }
}
