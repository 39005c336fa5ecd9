-- Rows the code expects at first start.

-- Operation statuses (OperationStatus enum) that the task download query joins by "status_id".
INSERT INTO "Status" ("status_id", "status") VALUES (1, 'Processing');
INSERT INTO "Status" ("status_id", "status") VALUES (2, 'Succeed');
INSERT INTO "Status" ("status_id", "status") VALUES (3, 'Failed');
INSERT INTO "Status" ("status_id", "status") VALUES (5, 'Cancelled');
INSERT INTO "Status" ("status_id", "status") VALUES (6, 'NotStarted');
INSERT INTO "Status" ("status_id", "status") VALUES (7, 'Succeed_Skipped_Not_Applicable');

-- The single audit log settings row that UpdateAuditLogSettings changes (id 1); storage period 1 is OneMonth.
INSERT INTO "AuditLogSettings" ("audit_log_settings_id", "storage_period", "export_before_cleanup", "relative_export_path", "audit_error_notification", "report_notification")
VALUES (1, 1, FALSE, NULL, FALSE, FALSE);
