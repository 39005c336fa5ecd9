/*
 * Sets up the web host in two steps: ConfigureServices registers CORS, Swagger, form limits,
 * caching, MVC, authentication and gzip compression, and Configure then builds the request
 * pipeline in a fixed order. The CORS policy allows only origins that GetOrigins builds from the
 * proc_replica ports and from this machine's IPv4 addresses, which GetLocalIPAddress looks up.
 * Swagger produces one document per listed API version, and
 * ResolveVersionSupportByVersionsConstraint decides which actions appear in each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.ResponseCompression;
using Serilog;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Debug;
using Swashbuckle.Swagger.Model;
using System.Net;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.Utility.Common.Filters;
using Swashbuckle.SwaggerGen.Generator;

namespace OBROVIK.Main.Launcher
{
    public class Startup
    {    
        public Startup(IHostingEnvironment env)
        {
           
        }

        // This method gets called by the runtime. Use this method to add services to the container.
        // For more information on how to configure your application, visit  http://go.microsoft.com/fwlink/?LinkID=398940
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddCors(o => o.AddPolicy("OBROVIKPolicy", builder =>
            {
                var bootstrapper = new Configuration();
                var origins = GetOrigins(bootstrapper.GetPort("proc_replica"), bootstrapper.GetPortHttps("proc_replica"));
                builder.WithOrigins(origins).AllowAnyMethod().AllowAnyHeader();
            }));

            services.AddSwaggerGen(c =>
                {
                    // Each Info entry becomes its own Swagger document, and the resolver is asked
                    // separately for every action and version pair.
                    c.MultipleApiVersions(new[]
                            {
                                new Info { Version = "v0.8", Title = "v0.8 Alpha" },
                                new Info { Version = "v0.9", Title = "v0.9 Beta" },
                                new Info { Version = "v1.0", Title = "v1.0 RTM" },
                                new Info { Version = "v1.1", Title = "v1.1 SetupTool" },
                            }, ResolveVersionSupportByVersionsConstraint);
                    c.ModelFilter<ApplySchemaVendorExtensions>();
                    c.OperationFilter<ExamplesOperationFilter>();

                    // Get XML Documentation
                    string basePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                    // Every .xml file beside the entry assembly is loaded as documentation,
                    // whichever assembly it was produced for.
                    var xmlPaths = Directory.GetFiles(basePath, "*.xml");

                    foreach (var xmlPath in xmlPaths)
                        c.IncludeXmlComments(xmlPath);

                    c.DescribeAllEnumsAsStrings();

                    // Full type names as schema ids stop same-named classes from different
                    // namespaces from colliding in one document.
                    c.CustomSchemaIds((type) =>
                    {
                        return type.FullName;
                    });
                }
            );

            services.Configure<FormOptions>(x =>
            {
                // Lifts the limit on how many form values a request may carry, so large form posts
                // are not rejected during binding.
                x.ValueCountLimit = int.MaxValue;
            });

            services.AddMemoryCache();
            services.AddMvc();
            services.ConfigureAuthentication();
            services.AddResponseCompression();
            services.Configure<GzipCompressionProviderOptions>(options =>
            {
                options.Level = System.IO.Compression.CompressionLevel.Optimal;
            });
        }
    
        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env, ILoggerFactory loggerFactory)
        {                        
            // These are the same two providers that LogConfigurator.Configure adds to
            // Logger.LoggerFactory, added here to the host's own factory.
            loggerFactory.AddProvider(new DebugLoggerProvider());
            loggerFactory.AddSerilog();

            // ResponseCompressionMiddleware
            app.UseResponseCompression();

            // Middleware runs in the order it is registered, so these two see each request before
            // static files, the gate checks and MVC.
            app.UseMiddleware<AmazonRedirectMiddleware>();
            app.UseMiddleware<ReadmeModelsMiddleware>();

            // StaticFileMiddleware
            app.UseMiddleware<DefaultFilesMiddleware>();
            app.UseMiddleware<StaticFileMiddleware>();

            var contentTypeProvider = new FileExtensionContentTypeProvider();
            // Adds .properties to the default extension map so those files are served as
            // text/plain.
            contentTypeProvider.Mappings[".properties"] = "text/plain";
            app.UseStaticFiles(new StaticFileOptions { ContentTypeProvider = contentTypeProvider });

            // OBROVIK.UI.ApiGate
            app.UseSystemAccess();
            // System access, routing, EULA and authentication run before CORS and MVC, so a
            // request that one of them ends never reaches a controller.
            app.UseRequestRoute();
            app.UseEulaAccess();
            AuthenticationMiddleware.UseAuthenticationMiddleware(app);
                    
            // MVC
            app.UseCors("OBROVIKPolicy");
            // UseCors must come before UseMvc for the named policy to apply to controller
            // responses.
            app.UseMvc();

            // This template matches SwaggerUiController.RouteTemplate, so the URLs that controller
            // lists resolve here.
            app.UseSwagger("apidocs/{apiVersion}/ndmapi.json");
            app.UseSwaggerUi("swagger/ui", "/swagger/v1/swagger.json");
        }

        /// <summary>
        /// An action without VersionsAttribute appears in every version document. With
        /// AcceptedVersions {"v1.0", "v1.1"}, an action is left out of the v0.8 and v0.9 documents.
        /// </summary>
        private static bool ResolveVersionSupportByVersionsConstraint(ApiDescription apiDesc, string version)
        {
            var versionsAttribute = apiDesc.GetActionAttributes().OfType<VersionsAttribute>().FirstOrDefault();
            if (versionsAttribute == null) return true;     // unversioned action

            return versionsAttribute.AcceptedVersions.Contains(version);
        }

        private List<string> GetLocalIPAddress()
        {
            List<string> list = new List<string>();
            var host = Dns.GetHostName();
            // Result blocks until DNS resolution finishes, and a lookup failure is thrown from
            // here wrapped in an AggregateException.
            var addresses = Dns.GetHostAddressesAsync(host).Result;

            // Only IPv4 addresses are kept, so IPv6 addresses never become allowed origins.
            foreach (var ip in addresses)
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    list.Add(ip.ToString());
                }
            return list;
        }

        private string[] GetOrigins(int port,int httpsPort)
        {           
            // The localhost pair is always added first, followed by one http and one https origin
            // for each local IPv4 address.
            var localIpAddress = GetLocalIPAddress();
            List<string> origins = new List<string>();            
            origins.Add($"http://localhost:{port}");
            origins.Add($"https://localhost:{httpsPort}");

            foreach (var address in localIpAddress)
            {
                origins.Add($"http://{address}:{port}");
                origins.Add($"https://{address}:{httpsPort}");
            }
            return origins.ToArray();
        }
    }
}
