using System;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Names the example provider whose sample documents the request body of the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerRequestExamplesAttribute : Attribute
    {
        public SwaggerRequestExamplesAttribute(Type requestType, Type examplesProviderType)
        {
            RequestType = requestType;
            ExamplesProviderType = examplesProviderType;
        }

        public Type RequestType { get; private set; }

        public Type ExamplesProviderType { get; private set; }
    }
}
