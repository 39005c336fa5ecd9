/*
 * Resolves service and response types by name through reflection. The static constructor stores
 * the assembly that holds KmwsDeviceController in both assembly fields. GetServiceType picks one
 * of those fields by namespace prefix, and GetServiceNameSpace supplies the SOAP namespace when
 * none is given. GetPropertyTypeName walks a dotted property path from a get_<method>Response type
 * down to the type of the last property.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    using System;
    using System.Reflection;

    using OBROVIK.Utility.Common.Log;
    using Microsoft.Extensions.Logging;

    internal sealed class CoreServiceLoader
    {
        public const string SoapControllerNameSpace = "OBROVIK.AccessDevice.DeviceController.SOAP";
        private static readonly ILogger<CoreServiceLoader> logger;
        /// <summary>
        /// Both fields are set from the same type in the static constructor. If that throws, the
        /// error is only logged and both fields stay null, so GetServiceType would then fail with
        /// NullReferenceException.
        /// </summary>
        private static readonly Assembly CurrentAssembly;
        private static readonly Assembly CoreServiceAssembly;
        static CoreServiceLoader()
        {
            logger = Logger.Create<CoreServiceLoader>();
            try
            {
                CurrentAssembly = typeof(KmwsDeviceController).GetTypeInfo().Assembly;
                CoreServiceAssembly = typeof(KmwsDeviceController).GetTypeInfo().Assembly;
            }
            catch (Exception ex)
            {
                logger.LogError("CoreServiceLoader(): exception is caught {0}", ex.Message);
            }
        }

        /// <summary>
        /// Example: getPath "Status.Code" with method "Info" starts at
        /// {namespace}.get_InfoResponse, takes its Status property, then the Code property of
        /// Status's type, and returns the full name of Code's type. Null is returned when the
        /// response type, any property on the path, or any intermediate type cannot be resolved.
        /// </summary>
        public string GetPropertyTypeName(string getPath, string method, string @namespace)
        {
            string result = null;
            var serviceNameSpace = @namespace;
            var type = Type.GetType(
                string.Format("{0}.get_{1}Response", serviceNameSpace, method));

            var names = getPath.Split('.');
            foreach (var name in names)
            {
                if (type == null)
                {
                    break;
                }

                // Find the property in response object, and determine its type.
                var property = type.GetTypeInfo().GetProperty(name);
                if (property == null)
                {
                    // Type can't be determined.
                    type = null;
                    break;
                }

                // Type.GetType with a name that is not assembly-qualified searches only the
                // calling assembly and the core library, so property types from other assemblies
                // resolve to null and end the walk.
                type = Type.GetType(property.PropertyType.FullName);
            }

            if (type != null)
            {
                result = type.FullName;
            }

            return result;
        }

        public Type GetServiceType(string serviceName, string @namespace)
        {
            // Namespace and name are joined with a dot; Assembly.GetType returns null instead of
            // throwing when no such type exists.
            string serviceTypeName = string.Format("{0}.{1}", @namespace, serviceName);

            if (IsDeviceControllerNamespace(@namespace))
            {
                return CurrentAssembly.GetType(serviceTypeName);
            }
            return CoreServiceAssembly.GetType(serviceTypeName);
        }

        public string GetServiceNameSpace(string serviceNameSpace)
        {
            if (!string.IsNullOrEmpty(serviceNameSpace))
            {
                return serviceNameSpace;
            }

            return CoreServiceLoader.SoapControllerNameSpace;
        }

        /// <summary>
        /// Check if specified namespace belongs to this dll (OBROVIK.AccessDevice.DeviceController)
        /// </summary>
        /// <returns><c>true</c>, if device controller namespace was ised, <c>false</c> otherwise.</returns>
        /// <param name="namespace">Namespace.</param>
        public static bool IsDeviceControllerNamespace(string @namespace)
        {
            // A null namespace throws NullReferenceException here, and the prefix comparison uses
            // the current culture.
            return @namespace.StartsWith("OBROVIK.AccessDevice.DeviceController");
        }
    }
}
