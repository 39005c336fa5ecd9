using System.Collections.Generic;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.OptionalFunctionsController.Data;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
  /// <summary>
  /// Helpers of the OptionalFunctionsController.
  /// </summary>
  /// <remarks>Internal use only.</remarks>
  internal class Util
  {
    /// <summary>
    /// Makes the option kit type list string.
    /// </summary>
    /// <param name="optionalKitTypes">Option kit type list.</param>
    /// <returns>Returns string presentation of the option kit types list.</returns>
    public static string GetCollectionString(IEnumerable<OptionalFunctionType> optionalKitTypes)
    {
      // Numbering starts at 1, so two types give " 1. [A] 2. [B]" and an empty input gives an
      // empty string.
      uint count = 1;
      var ret = new StringBuilder();

      foreach (var optInfo in optionalKitTypes)
      {
        // Each item starts with a space, so the string has a leading space whenever the input is
        // not empty.
        ret.AppendFormat(" {0}. [{1}]", count++, optInfo);
      }

      return ret.ToString();
    }

    /// <summary>
    /// Makes the option kit list string.
    /// </summary>
    /// <param name="optionalKits">Option kit list.</param>
    /// <returns>Returns string presentation of the option kits list.</returns>
    public static string GetCollectionString(IEnumerable<object> optionalKits)
    {
      // Same format as the overload for kit types, but any objects are allowed and each is shown
      // through its ToString.
      uint count = 1;
      var ret = new StringBuilder();

      foreach (var deviceInformation in optionalKits)
      {
        ret.AppendFormat(" {0}. [{1}]", count++, deviceInformation);
      }

      return ret.ToString();
    }
  }

  /// <summary>
  /// Service parameters.
  /// </summary>
  public sealed class ServiceParams
  {
    /// <summary>
    /// Model name
    /// </summary>
    public string ModelName { get; set; }

    /// <summary>
    /// Adaptor params
    /// </summary>
    public AdaptorParams AdaptorParams { get; set; }

    /// <summary>
    /// Polling interval.
    /// </summary>
    public int PollingInterval { get; set; }

    /// <summary>
    /// Polling timeout.
    /// </summary>
    public int PollingTimeout { get; set; }

    /// <summary>
    /// Status check timeout.
    /// </summary>
    public int StatusCheckTimeout { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use SSL]. is SSL.
    /// </summary>
    /// <value><c>true</c> if [use SSL]; otherwise, <c>false</c>.</value>
    public bool UseSSL { get; set; }

    /// <summary>
    /// Uses a fixed polling interval of 5, a polling timeout of 60 and a status check timeout of 5.
    /// </summary>
    public static ServiceParams GetNewParams(string modelName, AdaptorParams adaptorParams, bool useSSL)
    {
      return new ServiceParams
      {
        ModelName = modelName,
        AdaptorParams = adaptorParams,
        PollingInterval = 5,
        PollingTimeout = 60,
        StatusCheckTimeout = 5,
        UseSSL = useSSL
      };
    }

    public static ServiceParams GetNewParams(string modelName, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, int statusCheckTimeout, bool useSsl)
    {
      return new ServiceParams
      {
        ModelName = modelName,
        AdaptorParams = adaptorParams,
        PollingInterval = pollingInterval,
        PollingTimeout = pollingTimeout,
        StatusCheckTimeout = statusCheckTimeout,
        UseSSL = useSsl
      };
    }

    public override string ToString()
    {
      // Fields are separated by semicolons, in declaration order.
      return $"{ModelName}; {AdaptorParams}; {PollingInterval}; {PollingTimeout}; {StatusCheckTimeout}; {UseSSL}";
    }
  }
}
