using System.Collections;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Microsoft.Net.Http.Headers;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Class for creating security header policies.
    /// </summary>
    public class SecurityHeadersPolicy
    {
        /// <summary>
        /// Gets the set headers.
        /// </summary>
        /// <value>
        /// The set headers.
        /// </value>
        public IDictionary<string, string> SetHeaders { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets the remove headers.
        /// </summary>
        /// <value>
        /// The remove headers.
        /// </value>
        public ISet<string> RemoveHeaders { get; } = new HashSet<string>();
    }    
}
