// Stand-in for Swashbuckle 6 beta (not served): the AddSwaggerGen options, UseSwagger and UseSwaggerUi calls that Startup makes, handed on to Swashbuckle.AspNetCore 5.0.0.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.Swagger.Model;
using Swashbuckle.SwaggerGen.Application;
using Swashbuckle.SwaggerGen.Generator;
using GenOptions = Swashbuckle.AspNetCore.SwaggerGen.SwaggerGenOptions;

namespace Swashbuckle.Swagger.Model
{
    /// <summary>
    /// Version and title of one swagger document.
    /// </summary>
    public class Info
    {
        public string Version { get; set; }

        public string Title { get; set; }
    }
}

namespace Swashbuckle.SwaggerGen.Generator
{
    public static class ApiDescriptionExtensions
    {
        /// <summary>
        /// The attributes declared on the action method.
        /// </summary>
        public static IEnumerable<object> GetActionAttributes(this ApiDescription apiDescription)
        {
            return apiDescription.TryGetMethodInfo(out var methodInfo)
                ? methodInfo.GetCustomAttributes(true)
                : Enumerable.Empty<object>();
        }
    }
}

namespace Swashbuckle.SwaggerGen.Application
{
    /// <summary>
    /// The options Startup sets inside AddSwaggerGen; each call is passed on to the Swashbuckle.AspNetCore options.
    /// </summary>
    public class SwaggerGenOptions
    {
        internal SwaggerGenOptions(GenOptions options)
        {
            Options = options;
        }

        internal GenOptions Options { get; }

        /// <summary>
        /// One document per version; an action is in a document when the resolver accepts it for that version.
        /// </summary>
        public void MultipleApiVersions(IEnumerable<Info> apiVersions, Func<ApiDescription, string, bool> versionSupportResolver)
        {
            foreach (var info in apiVersions)
            {
                Options.SwaggerDoc(info.Version, new OpenApiInfo { Version = info.Version, Title = info.Title });
            }

            Options.DocInclusionPredicate((version, apiDescription) => versionSupportResolver(apiDescription, version));
        }

        public void ModelFilter<TFilter>() where TFilter : IModelFilter, new()
        {
            Options.SchemaFilter<ModelFilterAdapter<TFilter>>();
        }

        public void OperationFilter<TFilter>() where TFilter : IOperationFilter
        {
            Options.OperationFilter<TFilter>();
        }

        public void IncludeXmlComments(string xmlDocPath)
        {
            Options.IncludeXmlComments(xmlDocPath);
        }

        public void DescribeAllEnumsAsStrings()
        {
            Options.SchemaFilter<EnumAsStringFilter>();
        }

        public void CustomSchemaIds(Func<Type, string> schemaIdSelector)
        {
            Options.CustomSchemaIds(schemaIdSelector);
        }
    }

    /// <summary>
    /// Runs a model filter on a fresh schema and copies the vendor extensions it sets.
    /// </summary>
    internal class ModelFilterAdapter<TFilter> : ISchemaFilter where TFilter : IModelFilter, new()
    {
        public void Apply(OpenApiSchema schema, SchemaFilterContext context)
        {
            var model = new Schema();
            new TFilter().Apply(model, new ModelFilterContext());
            foreach (var extension in model.Extensions)
            {
                schema.Extensions[extension.Key] = ToOpenApiAny(extension.Value);
            }
        }

        private static IOpenApiAny ToOpenApiAny(object value)
        {
            switch (value)
            {
                case bool b: return new OpenApiBoolean(b);
                case int i: return new OpenApiInteger(i);
                case long l: return new OpenApiLong(l);
                case double d: return new OpenApiDouble(d);
                default: return new OpenApiString(value?.ToString());
            }
        }
    }

    /// <summary>
    /// Describes an enum by its member names.
    /// </summary>
    internal class EnumAsStringFilter : ISchemaFilter
    {
        public void Apply(OpenApiSchema schema, SchemaFilterContext context)
        {
            if (context.Type == null || !context.Type.IsEnum)
            {
                return;
            }

            schema.Type = "string";
            schema.Format = null;
            schema.Enum = Enum.GetNames(context.Type).Select(name => (IOpenApiAny)new OpenApiString(name)).ToList();
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class SwaggerGenStandInExtensions
    {
        public static IServiceCollection AddSwaggerGen(this IServiceCollection services, Action<Swashbuckle.SwaggerGen.Application.SwaggerGenOptions> setupAction)
        {
            return SwaggerGenServiceCollectionExtensions.AddSwaggerGen(services, options => setupAction(new Swashbuckle.SwaggerGen.Application.SwaggerGenOptions(options)));
        }
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class SwaggerStandInExtensions
    {
        /// <summary>
        /// Serves each document at the route template, in which {apiVersion} stands for the version.
        /// </summary>
        public static IApplicationBuilder UseSwagger(this IApplicationBuilder app, string routeTemplate)
        {
            return SwaggerBuilderExtensions.UseSwagger(app, options => options.RouteTemplate = routeTemplate.Replace("{apiVersion}", "{documentName}"));
        }

        /// <summary>
        /// Serves the swagger UI under baseRoute, opening the document at swaggerUrl.
        /// </summary>
        public static IApplicationBuilder UseSwaggerUi(this IApplicationBuilder app, string baseRoute, string swaggerUrl)
        {
            return SwaggerUIBuilderExtensions.UseSwaggerUI(app, options =>
            {
                options.RoutePrefix = baseRoute.Trim('/');
                options.SwaggerEndpoint(swaggerUrl, swaggerUrl);
            });
        }
    }
}
