/*
 * Builds request URLs by joining a base URL and a route, then optionally filling brace
 * placeholders with values.
 */
namespace OBROVIK.Utility.Communication.Extensions
{
  using System.Collections.Generic;
  using System.Text.RegularExpressions;

  internal static class StringJsonFormat
  {
    internal static string FormatUrl(string baseUrl, string route)
    {
      return baseUrl[^1] == '/' ? $"{baseUrl}{route}" : $"{baseUrl}/{route}";
    }

    // accepts
    //  "test": "route/v1/{id}/details
    //  "test": "{url}/v1/route/{id}/details",
    internal static string FormatUrl(string baseUrl, string route, object value)
    {
      var result = FormatUrl(baseUrl, route);
      var patern = @"\{(.*?)\}";
      var m = new Regex(patern);
      // Every {…} in the joined URL, including any in baseUrl, is replaced with the same value.
      result = m.Replace(result, value.ToString());
      return result;
    }

    // accepts "test": "{url}/v1/route/{id}/details",
    internal static string FormatUrl(string baseUrl, string route, Dictionary<string, object> values)
    {
      var result = FormatUrl(baseUrl, route);
      foreach (var kvp in values)
      {
        // Only placeholders whose name matches a key are replaced; any others stay in the result
        // as written.
        var patern = @"\{(" + kvp.Key + @")\}";
        var m = new Regex(patern);
        result = m.Replace(result, kvp.Value.ToString());
      }
      return result;
    }
  }
}
