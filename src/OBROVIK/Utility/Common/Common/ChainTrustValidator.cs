/*
 * Checks whether an X.509 certificate builds a valid chain, with online revocation checks on every
 * certificate in it. Validate returns the result of X509Chain.Build and logs details for each
 * chain element at trace level.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Security.Cryptography.X509Certificates;

namespace OBROVIK.Utility.Common.Common
{
  public class ChainTrustValidator
  {
    /// <summary>
    /// The logger is resolved from the container only when Validate first logs.
    /// </summary>
    private readonly Lazy<ILogger<ChainTrustValidator>> _logger = IoC.Instance().GetLazy<ILogger<ChainTrustValidator>>();

    private ILogger<ChainTrustValidator> Logger => _logger.Value;

    public bool Validate(X509Certificate2 certificate)
    {
      Logger.LogDebug($"Validate({certificate.SerialNumber}) started");

      var res = false;
      using (var chain = new X509Chain())
      {
        chain.ChainPolicy = new X509ChainPolicy()
        {
          RevocationMode = X509RevocationMode.Online,
          RevocationFlag = X509RevocationFlag.EntireChain
        };

        // Build returns false when the chain cannot be built or any element fails the policy, such
        // as a revocation check.
        res = chain.Build(certificate);
        foreach (var element in chain.ChainElements)
        {
          Logger.LogTrace($"Element certificate is valid: {element.Certificate.Verify()}");
          Logger.LogTrace($"Element error status length: {element.ChainElementStatus.Length}");
          Logger.LogTrace($"Element information: {element.Information}");

          // Per-element statuses are logged only when the whole chain reports more than one status
          // entry.
          if (chain.ChainStatus.Length > 1)
          {
            for (int index = 0; index < element.ChainElementStatus.Length; index++)
            {
              Logger.LogTrace($"{element.ChainElementStatus[index].Status}");
              Logger.LogTrace(element.ChainElementStatus[index].StatusInformation ?? "");
            }
          }
        }
      }

      Logger.LogDebug($"Validate({certificate.SerialNumber}) returned {res}");

      return res;
    }
  }
}
