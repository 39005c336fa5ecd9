/*
 * Template for the daily audit log report email: an HTML body read from
 * DailyAuditLogReport_Template.html, with three placeholders resolved through resource keys.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Utility.AuditLogCore
{
    public class DailyAuditLogReportTemplateBuilder : AuditLogEmailTemplateBuilder
    {
        protected override bool IsBodyHtml => true;

        protected override StringKey Subject => StringKey.str_AuditLog_DailyReport_Subject;

        protected override string FileName => "DailyAuditLogReport_Template.html";

        protected override IDictionary<string, StringKey> StringMapper => new Dictionary<string, StringKey>
        {
            { "{str_AuditLog_DailyReport_Subject}", StringKey.str_AuditLog_DailyReport_Subject },
            { "{str_Auditlog_DearAdmin}", StringKey.str_Auditlog_DearAdmin },
            { "{str_AuditLog_DailyReport_Body}", StringKey.str_AuditLog_DailyReport_Body },
        };

        protected override string BuildSubject()
        {
            // Uses the previous day's local date, the same day as the CSV attachment name built by
            // AuditEmailSender, but written here as MM/dd/yyyy.
            return $"Device Manager-{base.BuildSubject()}-{DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")}";
        }
    }
}
