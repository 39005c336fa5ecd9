namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
  using System;
  using System.Collections.Generic;
  using DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

  /// <summary>
  /// Maps between a bool and the SOAP activation flag in both directions using the same table.
  /// </summary>
  internal sealed class ActivationKeyRequiredTypeConverter
  {
    /// <summary>
    /// Map (SOAP' ACTIVATION_KEY_REQUIRED_TYPE, INT8)
    /// </summary>
    static ActivationKeyRequiredTypeConverter()
    {
      Map = new Dictionary<bool, ACTIVATION_KEY_REQUIRED_TYPE>
      {
        { true, ACTIVATION_KEY_REQUIRED_TYPE.require },
        { false, ACTIVATION_KEY_REQUIRED_TYPE.not_require },
      };
    }

    private static readonly Dictionary<bool, ACTIVATION_KEY_REQUIRED_TYPE> Map;

    /// <summary>
    /// Convert bool to  SOAP' ACTIVATION_KEY_REQUIRED_TYPE
    /// </summary>
    /// <param name="required">given a bool value.</param>
    /// <returns>return SOAP' ACTIVATION_KEY_REQUIRED_TYPE.</returns>
    public ACTIVATION_KEY_REQUIRED_TYPE Convert(bool required)
    {
      ACTIVATION_KEY_REQUIRED_TYPE result;
      if (Map.ContainsKey(required))
      {
        result = Map[required];
      }
      else
      {
        // Unreachable with this table because both bool keys are present.
        throw new ArgumentException("required");
      }

      return result;
    }

    /// <summary>
    /// Convert SOAP' ACTIVATION_KEY_REQUIRED_TYPE to bool
    /// </summary>
    /// <param name="required">given a SOAP' ACTIVATION_KEY_REQUIRED_TYPE value.</param>
    /// <returns>return bool.</returns>
    public bool Convert(ACTIVATION_KEY_REQUIRED_TYPE required)
    {
      // A value not in the map yields false. The reverse lookup scans the keys because the map is
      // keyed by bool.
      bool result = false;
      if (Map.ContainsValue(required))
      {
        foreach (bool key in Map.Keys)
        {
          if (Map[key] == required)
          {
            result = key;
            break;
          }
        }
      }

      return result;
    }
  }
}
