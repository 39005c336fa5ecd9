/*
 * Produces a finished email with subject, body and format flag.
 */
using OBROVIK.Service.SystemConfigurationCore.Model;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification.Abstract
{
    public interface ISelfSignedTemplateEmailBuilder
    {
        SelfSignedEmail Build();
    }
}
