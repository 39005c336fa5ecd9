/*
 * Sends form posts and GET requests to caller-given URLs through one process-wide HttpClient whose
 * handler keeps a shared cookie container, so cookies a server sets on one call go back on later
 * calls from any caller. PostAsync and GetAsync build each request, stamp it through
 * AddDefaultHeaders and send it. Post and Get block on them. The TryOk variants also catch every
 * exception, log it at debug level and report success only for status 200.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace OBROVIK.AccessDevice.DeviceRegistration
{
  class CommandCenterHttpClient
  {
    static readonly HttpClientHandler _handler;
    static readonly HttpClient _client;
    static readonly Lazy<ILogger<CommandCenterHttpClient>> _logger;
    public static CookieContainer CookieContainer => _handler.CookieContainer;

    static CommandCenterHttpClient()
    {
      _logger = IoC.Instance().GetLazy<ILogger<CommandCenterHttpClient>>();
      _handler = new HttpClientHandler
      {
        CookieContainer = new CookieContainer()
      };
      _client = new HttpClient(_handler);
    }

    public static HttpResponseMessage Post(string url, IDictionary<string,string> parameters, TimeSpan? timeout = null)
    {
      return PostAsync(url, parameters, timeout).Result;
    }

    public static bool TryOkPost(string url, IDictionary<string,string> parameters,out HttpResponseMessage response, TimeSpan? timeout = null)
    {
      _logger.Value.LogDebug($"TryOkPost {url}");

      try
      {
        response = PostAsync(url, parameters, timeout).Result;
        _logger.Value.LogDebug($"TryOkPost {url}: response.StatusCode={response.StatusCode}");
        // Only exactly 200 counts: a 201 or 204 returns false while response still holds the
        // message for the caller to inspect.
        return response.StatusCode == System.Net.HttpStatusCode.OK;
      }
      catch(Exception e)
      {
        // Blocking on .Result wraps failures, a timeout cancellation or a bad URL among them, in
        // an AggregateException, and every one ends here with a null response.
        _logger.Value.LogDebug($"TryOkPost {url}: {e}");
        response = null;
        return false;
      }

    }

    public static bool TryOkPost(string url, IDictionary<string, string> parameters, TimeSpan? timeout = null)
    {
      return TryOkPost(url, parameters, out var _, timeout);
    }

    public static async Task<HttpResponseMessage> PostAsync(string url, IDictionary<string,string> parameters, TimeSpan? timeout = null)
    {
      _logger.Value.LogDebug($"PostAsync {url}");

      var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url));
      request.Content = new FormUrlEncodedContent(parameters);
      // The body stays url-encoded as a=1&b=2, but the Content-Type that FormUrlEncodedContent set
      // is replaced with text/plain; charset=UTF-8.
      request.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain") { CharSet = "UTF-8" };

      AddDefaultHeaders(request);

      if (timeout != null)
      {
        // The token fires after the given span, e.g. 5 s; the client's own Timeout still applies,
        // so whichever is shorter ends the send with a cancellation exception.
        var cancel = new CancellationTokenSource(timeout.Value);
        return await _client.SendAsync(request, cancel.Token).ConfigureAwait(false);
      }
      else
      {
        return await _client.SendAsync(request).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Puts each pair on its own line: {a:1, b:2} gives "\na = 1\nb = 2", and an empty dictionary
    /// gives an empty string.
    /// </summary>
    static string GetDebugParametersString(IDictionary<string, string> parameters)
    {
      var sb = new StringBuilder();
      foreach (var kv in parameters)
      {
        sb.Append("\n").Append(kv.Key).Append(" = ").Append(kv.Value);
      }
      return sb.ToString();
    }

    public static HttpResponseMessage Get(string url)
    {
      return GetAsync(url).Result;
    }

    public static bool TryOkGet(string url, out HttpResponseMessage response)
    {
      try
      {
        response = GetAsync(url).Result;
        _logger.Value.LogDebug($"TryOkGet {url}: response.StatusCode={response.StatusCode}");
        return response.StatusCode == System.Net.HttpStatusCode.OK;
      }
      catch(Exception e)
      {
        _logger.Value.LogDebug($"TryOkGet {url}: {e}");
        response = null;
        return false;
      }

    }

    public static async Task<HttpResponseMessage> GetAsync(string url)
    {
      _logger.Value.LogDebug($"GetAsync {url}");

      var request = new HttpRequestMessage(HttpMethod.Get, new Uri(url));
      // Even a GET carries an empty UTF-8 text/html body, so a Content-Type header goes out with
      // it.
      request.Content = new StringContent("",Encoding.UTF8,"text/html");
      AddDefaultHeaders(request);

      var response = await _client.SendAsync(request).ConfigureAwait(false);

      return response;
    }

    static void AddDefaultHeaders(HttpRequestMessage request)
    {
      var uri = request.RequestUri;
      // uri.Host has no port, so for a URL on port 8443 the Host header names the host alone.
      request.Headers.Host = uri.Host;
      request.Headers.Referrer = uri;
      // Referer and Origin both get the full request URI, path and query included, not just scheme
      // and host.
      request.Headers.Add("Origin", uri.AbsoluteUri);

      if(uri.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
      {
        // Added only when the scheme is https, in any letter case.
        request.Headers.Add("HTTPS", "1");
      }
    }
  }
}
