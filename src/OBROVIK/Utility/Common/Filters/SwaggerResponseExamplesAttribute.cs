using System;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Names the example provider whose sample documents the response of the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerResponseExamplesAttribute : Attribute
    {
        public SwaggerResponseExamplesAttribute(Type responseType, Type examplesProviderType)
        {
            ResponseType = responseType;
            ExamplesProviderType = examplesProviderType;
        }

        public Type ResponseType { get; private set; }

        public Type ExamplesProviderType { get; private set; }
    }
}
