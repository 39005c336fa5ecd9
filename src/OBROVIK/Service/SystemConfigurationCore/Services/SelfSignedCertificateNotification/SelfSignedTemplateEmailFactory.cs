/*
 * Picks the template builder for a notification type and hands it the certificate dates; the
 * caller still sets the resource manager before building.
 */
using OBROVIK.Service.SystemConfigurationCore.Model;
using System;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification
{
    public static class SelfSignedTemplateEmailFactory
    {
        public static SelfSignedEmailTemplateBuilder Create(SelfSignedEmailType type,SelfSignedExpiryDetails expiryDetails)
        {
            SelfSignedEmailTemplateBuilder emailTemplate = null;
            switch (type)
            {
                case SelfSignedEmailType.NewCertificateNotification:
                    emailTemplate = new NewCertificateTemplateBuilder(expiryDetails);
                    break;
                case SelfSignedEmailType.ExpiryNotification:
                    emailTemplate = new ExpiryNotificationTemplateBuilder(expiryDetails);
                    break;
                // Empty and any unlisted value have no template, so they raise an exception rather
                // than returning null.
                default:
                    throw new Exception($"No builder found for {type}");
            }

            return emailTemplate;
        }
    }
}
