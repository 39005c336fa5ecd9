/*
 * Converts option kit data between domain values and the device control SOAP types through three
 * stateless mapper objects held in shared static fields. A kit type string maps to an optional
 * function type, which the second mapper can turn into the SOAP kit enum. A SOAP information entry
 * maps back to a domain OptionalFunction. Only the security and fax kits are handled; other types
 * throw NotSupportedException.
 */
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;

namespace OBROVIK.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
  /// <summary>
  /// Maps option kits between the device control SOAP types and the domain model. A kit type with no
  /// domain counterpart throws NotSupportedException.
  /// </summary>
  internal static class MapperHelper
  {
    public static readonly OptionKitTypeStringMapperType OptionKitTypeStringMapper = new OptionKitTypeStringMapperType();

    public static readonly OptionKitTypeMapperType OptionKitTypeMapper = new OptionKitTypeMapperType();

    public static readonly OptionKitInformationEntryMapperType OptionKitInformationEntryMapper = new OptionKitInformationEntryMapperType();

    internal sealed class OptionKitTypeStringMapperType
    {
      public OptionalFunctionType ToSoapData(string kitType)
      {
        switch (kitType)
        {
          case OPTION_KIT_TYPE_STRING.SecurityKit:
            return OptionalFunctionType.Security;
          case OPTION_KIT_TYPE_STRING.IFaxKit:
            return OptionalFunctionType.FAX;
          default:
            // A null string also ends up here, since it matches no case.
            throw new NotSupportedException($"Option kit type {kitType} is not supported");
        }
      }
    }

    internal sealed class OptionKitTypeMapperType
    {
      public OPTION_KIT_TYPE ToSoapData(OptionalFunctionType type)
      {
        switch (type)
        {
          case OptionalFunctionType.Security:
            return OPTION_KIT_TYPE.SECURITY_KIT;
          case OptionalFunctionType.FAX:
            return OPTION_KIT_TYPE.IFAX_KIT;
          default:
            throw new NotSupportedException($"Optional function {type} is not an option kit");
        }
      }
    }

    internal sealed class OptionKitInformationEntryMapperType
    {
      public OptionalFunction ToDataObject(OPTION_KIT_INFORMATION_ENTRY entry)
      {
        // Status is Available only for INSTALLED. Trial activation counts only when the Specified
        // flag shows the device sent activate_mode and that mode is TRIAL.
        var ret = new OptionalFunction
        {
          Status = entry.status == OPTION_KIT_STATUS_TYPE.INSTALLED ? StatusType.Available : StatusType.Unavailable,
          LicenseType = LicenseType.Perpetual,
          IsTrialActivationSupported = entry.activate_modeSpecified && entry.activate_mode == ACTIVATE_MODE_TYPE.TRIAL
        };

        // When the device omits the counter, RemainingCounts keeps its default.
        if (entry.remaining_trial_countersSpecified)
        {
          ret.RemainingCounts = entry.remaining_trial_counters;
        }

        var date = entry.expiration_date_of_trial;
        // A year of 0 or less skips the date, which DateTime could not take anyway because its
        // years start at 1. Other out-of-range fields still make the constructor throw
        // ArgumentOutOfRangeException.
        if (date != null && date.year > 0)
        {
          ret.ExpirationDate = new DateTime(date.year, date.month, date.day, date.hour, date.minute, date.second);
        }

        return ret;
      }
    }
  }
}
