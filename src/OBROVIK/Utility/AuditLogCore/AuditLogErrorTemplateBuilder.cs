/*
 * Template for the audit log error notification: an HTML body read from
 * DailyAuditLogError_EmailTemplate.html, with eight placeholders mapped to resource keys and a
 * subject stamped with today's date.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Utility.AuditLogCore
{
    public class AuditLogErrorTemplateBuilder : AuditLogEmailTemplateBuilder
    {
        protected override bool IsBodyHtml => true;

        protected override StringKey Subject => StringKey.str_AuditLogError_Subject;

        protected override string FileName => "DailyAuditLogError_EmailTemplate.html";

        /// <summary>
        /// Each access builds a new dictionary; the keys are the literal brace-wrapped tokens that
        /// must appear in the template file.
        /// </summary>
        protected override IDictionary<string, StringKey> StringMapper => new Dictionary<string, StringKey>
        {
            { "{str_AuditLogError_Subject}", StringKey.str_AuditLogError_Subject },
            { "{str_Auditlog_DearAdmin}", StringKey.str_Auditlog_DearAdmin },
            { "{str_AuditLogError_FirstSentence}", StringKey.str_AuditLogError_FirstSentence },
            { "{str_AuditLogError_Description}", StringKey.str_AuditLogError_Description },
            { "{str_AuditLogError_DescriptionDetails}", StringKey.str_AuditLogError_DescriptionDetails },
            { "{str_AuditLogError_WhatToDoNext}", StringKey.str_AuditLogError_WhatToDoNext },
            { "{str_AuditLogError_WhatToDoNextStep1}", StringKey.str_AuditLogError_WhatToDoNextStep1 },
            { "{str_AuditLogError_WhatToDoNextStep2}", StringKey.str_AuditLogError_WhatToDoNextStep2 },
        };

        protected override string BuildSubject()
        {
            // Wraps the localized subject in a fixed prefix and today's local date as MM/dd/yyyy;
            // the slash becomes the current culture's date separator because no format provider is
            // given.
            return $"Device Manager-{base.BuildSubject()}-{DateTime.Today.ToString("MM/dd/yyyy")}";
        }
    }
}
