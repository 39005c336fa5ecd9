using System.Reflection;

namespace OBROVIK.Utility.Scheduler.Quartz.Helpers.Abstract
{
    internal interface ITypeResolver
    {
        /// <summary>
        /// Resolves the type to a concrete system type
        /// </summary>
        /// <param name="typeName">Full type name with or without full assembly name</param>
        /// <param name="assemblyName">Full assembly name, can be null</param>
        /// <param name="defaultAssembly">If assembly name is null then this assembly is used to find the type</param>
        /// <returns>Resolved type</returns>
        System.Type ResolveType(string typeName, string? assemblyName, Assembly defaultAssembly);
    }
}
