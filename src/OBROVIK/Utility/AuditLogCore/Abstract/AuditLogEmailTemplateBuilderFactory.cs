/*
 * Returns a new template builder for an audit email type on each call: a daily report builder or
 * an error notification builder.
 */
using System;
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Abstract
{
    public static class AuditLogEmailTemplateBuilderFactory
    {
        public static AuditLogEmailTemplateBuilder Create(AuditEmailType type)
        {
            AuditLogEmailTemplateBuilder builder;

            switch (type)
            {
                case AuditEmailType.DailyReport:
                    builder = new DailyAuditLogReportTemplateBuilder();
                    break;

                case AuditEmailType.ErrorNotification:
                    builder = new AuditLogErrorTemplateBuilder();
                    break;

                // Empty, and any other value without a case, throws rather than returning null.
                default:
                    throw new Exception($"No builder found for {type}");
            }

            return builder;
        }
    }
}
