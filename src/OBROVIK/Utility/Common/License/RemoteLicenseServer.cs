/*
 * Client for the remote activation server. GetProductInformation and IssueLicenseKey each load the
 * configuration with its decrypted password, resolve this machine's IP address, build the request
 * bodies and post them as JSON through SendRequest, blocking on the reply. Each method retries up
 * to RetryNumber times, pausing RetryIntervalSeconds between attempts, while a returned issue flag
 * asks for a retry. HTTP failures and exceptions are logged and rethrown, not retried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Tasks;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.License;

public sealed class RemoteLicenseServer : IRemoteLicenseServer
{
    /// <summary>
    /// Relative paths that are resolved against the Url in the settings, which serves as the
    /// HttpClient base address.
    /// </summary>
    public const string IssueLicenseKeyUriPath = "/api/issueLicenseKey";
    public const string GetProductInformationUrl = "/api/getLicenseKey";
    
    public const string JsonMediaType = "application/json";

    /// <summary>
    /// Worked timing: a flag that keeps asking for a retry causes three requests, and a one-second
    /// sleep follows each of them, including the last.
    /// </summary>
    public const int RetryNumber = 3;
    public const int RetryIntervalSeconds = 1;

    private readonly IConfigurationService _configurationService;
    private readonly ILogger<RemoteLicenseServer> _logger;

    /// <summary>
    /// Resolves its dependencies from the IoC container.
    /// </summary>
    public RemoteLicenseServer()
        : this(
            IoC.Instance().Get<IConfigurationService>(),
            IoC.Instance().Get<ILogger<RemoteLicenseServer>>())
    {
    }

    public RemoteLicenseServer(IConfigurationService configurationService, ILogger<RemoteLicenseServer> logger)
    {
        _configurationService = configurationService;
        _logger = logger;
    }
    
    public GetInformationModel GetProductInformation(string productId)
    {
        // Returns null if the server sends back an empty array.
        return GetProductInformation(new[] { productId }).FirstOrDefault();
    }
    
    public IEnumerable<GetInformationModel> GetProductInformation(IEnumerable<string> productIds)
    {
        GetInformationModel[] result = null;

        var configuration = _configurationService.GetConfiguration();
        // Blocks on the address lookup outside the try, so a failure here is not logged by this
        // method.
        var hostAddress = LicenseUtils.GetHostIpAddress(Environment.MachineName).Result;
        var bodyModels = LicenseUtils.Convert(productIds, configuration.LicenseServer.SystemId, hostAddress);

        try
        {
            for (int i = 1; i <= RetryNumber; i++)
            {
                var request = SendRequest<GetInformationResponseBodyModel[], LicenseKeyRequestBodyModel[]>(GetProductInformationUrl, configuration.LicenseServer, bodyModels);
                Synchronizer.Wait(request);
                result = request.Result
                    .Select(m => LicenseUtils.Convert(m)).ToArray();

                // The whole batch is sent again if any single model's flag asks for a retry; after
                // the last attempt, that attempt's result is returned as it stands.
                if (!result.Any(m => LicenseUtils.ShouldDoRetry(m.IssueFlag)))
                {
                    break;
                }

                _logger.LogWarning($"GetProductInformation() has failed. Attempt {i}. Retry an operation.");
                Thread.Sleep(TimeSpan.FromSeconds(RetryIntervalSeconds));
            }
        }
        catch (Exception exception)
        {
            _logger.LogError($"GetProductInformation(): Operation failed due to exception: {exception}");
            throw;
        }

        return result;
    }

    public LicenseInformationModel IssueLicenseKey(string serialNumber, string productId)
    {
        LicenseInformationModel result = null;

        var configuration = _configurationService.GetConfiguration();
        var hostAddress = LicenseUtils.GetHostIpAddress(Environment.MachineName).Result;
        var bodyModels = LicenseUtils.Convert(configuration.LicenseServer, hostAddress, productId, serialNumber);

        try
        {
            for (int i = 1; i <= RetryNumber; i++)
            {
                var request = SendRequest<IssueLicenseKeyResponseBodyModel[], IssueLicenseKeyRequestBodyModel[]>(IssueLicenseKeyUriPath, configuration.LicenseServer, bodyModels);
                Synchronizer.Wait(request);
                var model = request.Result
                    .FirstOrDefault();

                // An empty reply ends the loop without a retry. The returned result is then the
                // previous attempt's value, or null on the first attempt. Example: attempt one
                // yields a retry flag and attempt two is empty, so attempt one's model is
                // returned.
                if (model is null)
                {
                    break;
                }

                result = LicenseUtils.Convert(model);

                if (!LicenseUtils.ShouldDoRetry(result.IssueFlag))
                {
                    break;
                }

                _logger.LogWarning(
                    $"IssueLicenseKey() has failed with {result.IssueFlag} issue flag. Attempt {i}. Retry an operation.");
                Thread.Sleep(TimeSpan.FromSeconds(RetryIntervalSeconds));
            }
        }
        catch (Exception exception)
        {
            _logger.LogError($"IssueLicenseKey(): Operation failed due to exception: {exception}");
            throw;
        }

        return result;
    }

    /// <summary>
    /// Accepts the server certificate only when the TLS checks report no policy errors.
    /// </summary>
    private bool ValidateServerCertificate(HttpRequestMessage httpRequestMessage, System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate2, System.Security.Cryptography.X509Certificates.X509Chain x509Chain,
        System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
    }

    private async Task<T> SendRequest<T, K>(string relativeUrl, RemoteLicenseServerSettings settings, K body) where T : class
    {
        // The body is passed through LogProtector.Protect before it is written to the debug log.
        _logger.LogDebug(
            $"RemoteLicenseServer SendRequest: {relativeUrl}, {settings}, {LogProtector.Protect(JsonHelpers.Serialize(body))}");

        // A new handler and client are created for each request, and the proxy is disabled so that
        // requests go directly to the server.
        var httpClientHandler = new HttpClientHandler();
        httpClientHandler.ServerCertificateCustomValidationCallback = ValidateServerCertificate;
        httpClientHandler.UseProxy = false;

        T result = null;

        using (var httpClient = new HttpClient(httpClientHandler))
        {
            // The Authorization value carries the system id and the decrypted password in a custom
            // format, which is why it is added without header validation.
            string authorizationValue = $"SysName=\"{settings.SystemId}\", Password=\"{settings.Password}\"";
            httpClient.BaseAddress = new Uri(settings.Url);
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", authorizationValue);

            var jsonBody = new StringContent(JsonHelpers.Serialize(body), Encoding.UTF8, JsonMediaType);
            // Replaces the content type that StringContent sets with the charset included by the
            // bare application/json media type.
            jsonBody.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(JsonMediaType);

            var response = await httpClient.PostAsync(relativeUrl, jsonBody);
            if (!response.IsSuccessStatusCode)
            {
                _logger.LogError($"RemoteLicenseServer SendRequest: has failed. License server returned {response.StatusCode} status code.");
                // This exception reaches the caller's catch through the awaited task, where it is
                // logged again and rethrown.
                throw new Exception($"License server returned {response.StatusCode} status code");
            }
                
            var responseBody = await response.Content.ReadAsStringAsync();
            // The body is deserialized straight into T; the response object is not disposed inside
            // the using block.
            result = JsonHelpers.CreateFromJsonString<T>(responseBody);
        }

        _logger.LogDebug("RemoteLicenseServer SendRequest response " + LogProtector.Protect(JsonHelpers.Serialize(result)));

        return result;
    }
}
