namespace OBROVIK.Service.SystemConfigurationCore.Model
{
    /// <summary>
    /// Self signed email content object.
    /// </summary>
    public class SelfSignedEmail
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SelfSignedEmail"/> is html format.
        /// </summary>
        public bool IsBodyHtml { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the body.
        /// </summary>
        public string Body { get; set; }
    }
}
