/*
 * Resolves type names to types within an assembly, using a process-wide cache shared by every
 * instance and by the static Resolve, which can pre-register entries. A lookup formats the name
 * through a template, returns a cached type if present, and otherwise scans the assembly. Only
 * non-null results are cached. Cache keys hold only the formatted name, not the assembly.
 */
using OBROVIK.Utility.Scheduler.Quartz.Helpers.Abstract;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OBROVIK.Utility.Scheduler.Quartz.Helpers
{
    internal class TypeResolver : ITypeResolver
    {
        private static readonly ConcurrentDictionary<string, Type> _cachedTypes = new ConcurrentDictionary<string, Type>();

        public static void Resolve(KeyValuePair<string, Type> keyValuePair)
        {
            // TryAdd leaves an existing entry in place, so a duplicate key keeps the first type
            // registered.
            _cachedTypes.TryAdd(keyValuePair.Key, keyValuePair.Value);
        }

        public Type Resolve(string jobName, string template, Assembly assembly)
        {
            // For example, template "{0}Job" with jobName "Report" gives the key "ReportJob".
            var jobType = string.Format(template, jobName);

            if (_cachedTypes.ContainsKey(jobType))
            {
                return _cachedTypes[jobType];
            }

            var type = TypeResolverHelper.GetTypeInCurrentAssembly(jobType, assembly);
            
            if (type == null)
            {
                return null;
            }

            _cachedTypes.TryAdd(jobType, type);

            return type;
        }

        public Type ResolveType(string typeName, string? assemblyName, Assembly defaultAssembly)
        {
            // A null assemblyName falls back to defaultAssembly; otherwise the assembly is loaded
            // by name.
            var assembly = assemblyName == null ? defaultAssembly : Assembly.Load(assemblyName);

            // The "{0}" template passes typeName through unchanged.
            return Resolve(typeName, "{0}", assembly);
        }

        internal static class TypeResolverHelper
        {
            /// <summary>
            /// This matches on the simple Name, not the namespace-qualified name, so the first type
            /// with that name wins.
            /// </summary>
            public static Type GetTypeInCurrentAssembly(string typeName, Assembly asm) => asm.GetTypes().FirstOrDefault(x => x.Name == typeName);
            public static object GetInstanceInCurrentAssembly(string typeName, Assembly asm) => Activator.CreateInstance(GetTypeInCurrentAssembly(typeName, asm));
        }
    }
}
