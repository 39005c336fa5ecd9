using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Helpers
{
    /// <summary>
    /// HTTP calls between the services, with JSON bodies. One HttpClient is shared by all calls.
    /// </summary>
    public static class PostHelper
    {
        private const string JsonMediaType = "application/json";

        private static readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// Reads the JSON body as T; a status other than success, or an empty body, gives default(T).
        /// </summary>
        public static async Task<T> GetRequest<T>(string url)
        {
            using (var response = await _client.GetAsync(url).ConfigureAwait(false))
            {
                return await ReadJson<T>(response).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Same as GetRequest, with the parameters added to the query string.
        /// </summary>
        public static Task<T> GetRequestParams<T>(string url, Dictionary<string, string> parameters)
        {
            return GetRequest<T>(AddQuery(url, parameters));
        }

        /// <summary>
        /// Returns as soon as the headers are read, so the caller can read the body as a stream.
        /// </summary>
        public static Task<HttpResponseMessage> GetRequestAsStream(string url)
        {
            return _client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
        }

        public static Task<HttpResponseMessage> PostRequest(string url)
        {
            return _client.PostAsync(url, null);
        }

        public static Task<HttpResponseMessage> PostRequest<T>(string url, T model)
        {
            return _client.PostAsync(url, JsonContent(model));
        }

        /// <summary>
        /// Posts the text that serialize makes of the model, as JSON.
        /// </summary>
        public static Task<HttpResponseMessage> PostRequest<T>(string url, T model, Func<T, string> serialize)
        {
            return _client.PostAsync(url, new StringContent(serialize(model), Encoding.UTF8, JsonMediaType));
        }

        /// <summary>
        /// Posts the parameters as a form.
        /// </summary>
        public static Task<HttpResponseMessage> PostRequestParams(string url, Dictionary<string, string> parameters)
        {
            return _client.PostAsync(url, new FormUrlEncodedContent(parameters));
        }

        public static async Task<TResponse> PostRequestWithResponse<TRequest, TResponse>(string url, TRequest model)
        {
            using (var response = await PostRequest(url, model).ConfigureAwait(false))
            {
                return await ReadJson<TResponse>(response).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reads the whole answer as a string first and gives default(TResponse) when it is empty or
        /// the status is not a success.
        /// </summary>
        public static async Task<TResponse> PostRequestWithStringResponse<TRequest, TResponse>(string url, TRequest model)
        {
            using (var response = await PostRequest(url, model).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return default(TResponse);
                }

                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                return string.IsNullOrWhiteSpace(json) ? default(TResponse) : JsonConvert.DeserializeObject<TResponse>(json);
            }
        }

        public static Task<HttpResponseMessage> PutRequest<T>(string url, T model)
        {
            return _client.PutAsync(url, JsonContent(model));
        }

        /// <summary>
        /// Sends a DELETE request that carries the model as its JSON body.
        /// </summary>
        public static Task<HttpResponseMessage> DeleteRequest<T>(string url, T model)
        {
            var request = new HttpRequestMessage(HttpMethod.Delete, url)
            {
                Content = JsonContent(model)
            };

            return _client.SendAsync(request);
        }

        private static StringContent JsonContent<T>(T model)
        {
            return new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, JsonMediaType);
        }

        private static async Task<T> ReadJson<T>(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                return default(T);
            }

            using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            using (var reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8)))
            {
                return JsonSerializer.CreateDefault().Deserialize<T>(reader);
            }
        }

        private static string AddQuery(string url, Dictionary<string, string> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return url;
            }

            var query = string.Join("&", parameters.Select(p => $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(p.Value ?? string.Empty)}"));

            return url + (url.Contains("?") ? "&" : "?") + query;
        }
    }
}
