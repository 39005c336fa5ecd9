namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Collects the headers to set on and remove from every response.
    /// </summary>
    public class SecurityHeadersBuilder
    {
        private readonly SecurityHeadersPolicy _policy = new SecurityHeadersPolicy();

        public SecurityHeadersBuilder AddCustomHeader(string header, string value)
        {
            _policy.SetHeaders[header] = value;
            return this;
        }

        public SecurityHeadersBuilder RemoveHeader(string header)
        {
            _policy.RemoveHeaders.Add(header);
            return this;
        }

        /// <summary>
        /// Returns a copy, so later changes to the builder do not reach a policy already built.
        /// </summary>
        public SecurityHeadersPolicy Build()
        {
            var policy = new SecurityHeadersPolicy();
            foreach (var header in _policy.SetHeaders)
            {
                policy.SetHeaders[header.Key] = header.Value;
            }

            foreach (var header in _policy.RemoveHeaders)
            {
                policy.RemoveHeaders.Add(header);
            }

            return policy;
        }
    }
}
