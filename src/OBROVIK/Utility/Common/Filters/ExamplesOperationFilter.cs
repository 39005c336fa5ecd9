/*
 * Swashbuckle calls Apply once for each operation. For each example attribute on the action, the
 * filter creates the provider and serializes its sample with Json.NET. It then parses that JSON
 * back into a token tree and converts the tree into OpenAPI values. Request samples go on every
 * media type of the request body, and response samples go on every media type of each documented
 * response whose type matches the attribute.
 */
using System;
using System.Linq;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Swashbuckle.AspNetCore.Examples;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Puts the samples named by SwaggerRequestExamples and SwaggerResponseExamples on the action into the operation's
    /// request body and into the responses that carry the named type.
    /// </summary>
    public class ExamplesOperationFilter : IOperationFilter
    {
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            // Without MethodInfo there are no attributes to read, so the operation is left as it
            // is.
            if (context.MethodInfo == null)
            {
                return;
            }

            foreach (var attribute in context.MethodInfo.GetCustomAttributes(typeof(SwaggerRequestExamplesAttribute), true).Cast<SwaggerRequestExamplesAttribute>())
            {
                // An operation without a request body has nowhere to put the sample, so its
                // provider is not even created.
                if (operation.RequestBody == null)
                {
                    continue;
                }

                var example = GetExample(attribute.ExamplesProviderType);
                // Each attribute overwrites the example on every media type, so with several
                // request attributes the body keeps only the last one read.
                foreach (var content in operation.RequestBody.Content.Values)
                {
                    content.Example = example;
                }
            }

            foreach (var attribute in context.MethodInfo.GetCustomAttributes(typeof(SwaggerResponseExamplesAttribute), true).Cast<SwaggerResponseExamplesAttribute>())
            {
                var example = GetExample(attribute.ExamplesProviderType);
                // Response types are matched by exact equality with ResponseType, and the status
                // code becomes the lookup key, so 200 is looked up as "200"; a code missing from
                // operation.Responses is skipped.
                foreach (var responseType in context.ApiDescription.SupportedResponseTypes.Where(r => r.Type == attribute.ResponseType))
                {
                    if (operation.Responses.TryGetValue(responseType.StatusCode.ToString(), out var response))
                    {
                        foreach (var content in response.Content.Values)
                        {
                            content.Example = example;
                        }
                    }
                }
            }
        }

        private static IOpenApiAny GetExample(Type examplesProviderType)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the provider
            // type and throws when there is none.
            var provider = (IProvideExamples)Activator.CreateInstance(examplesProviderType);
            return ToOpenApiAny(JToken.Parse(JsonConvert.SerializeObject(provider.GetExamples())));
        }

        private static IOpenApiAny ToOpenApiAny(JToken token)
        {
            // Recursive conversion: integers become longs, floats become doubles, and null or
            // undefined become an OpenAPI null; every other token type, strings and dates among
            // them, is written as its text.
            switch (token.Type)
            {
                case JTokenType.Object:
                    var obj = new OpenApiObject();
                    foreach (var property in ((JObject)token).Properties())
                    {
                        obj[property.Name] = ToOpenApiAny(property.Value);
                    }
                    return obj;
                case JTokenType.Array:
                    var array = new OpenApiArray();
                    array.AddRange(token.Children().Select(ToOpenApiAny));
                    return array;
                case JTokenType.Integer:
                    return new OpenApiLong(token.Value<long>());
                case JTokenType.Float:
                    return new OpenApiDouble(token.Value<double>());
                case JTokenType.Boolean:
                    return new OpenApiBoolean(token.Value<bool>());
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return new OpenApiNull();
                default:
                    return new OpenApiString(token.ToString());
            }
        }
    }
}
