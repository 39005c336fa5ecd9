// Stand-in for Swashbuckle 6 beta (not served): the Swashbuckle.SwaggerGen.Annotations attributes that the controllers carry.
using System;
using System.Net;

namespace Swashbuckle.SwaggerGen.Annotations
{
    /// <summary>
    /// Documents one status code an action answers with, and the type of the body sent with it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerResponseAttribute : Attribute
    {
        public SwaggerResponseAttribute(HttpStatusCode statusCode, string description = null, Type type = null)
        {
            StatusCode = (int)statusCode;
            Description = description;
            Type = type;
        }

        public int StatusCode { get; }

        public string Description { get; set; }

        public Type Type { get; set; }
    }
}
