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

-- The built-in administrator, user 1 (UsersDataAccess refuses to delete it): login admin, password admin, to be
-- changed at the first log-in (password_change_reason 1 = InitialLogin); user_role 0 = Admin, type 1 = local account.
INSERT INTO "User" ("login", "first_name", "email_address", "password_hash", "user_role", "is_locked", "password_change_reason", "type", "language", "registration_date", "update_date", "last_login_date")
VALUES ('admin', 'Administrator', '', '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918', 0, 0, 1, 1, 'en', CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP);

-- The polling intervals in minutes (high_priority_time) of the categories the polling manager schedules:
-- 0 device alerts, 1 counters, 2 toner level, 3 device information.
INSERT INTO "PollingIntervals" ("polling_category_id", "high_priority_time") VALUES (0, 15);
INSERT INTO "PollingIntervals" ("polling_category_id", "high_priority_time") VALUES (1, 60);
INSERT INTO "PollingIntervals" ("polling_category_id", "high_priority_time") VALUES (2, 60);
INSERT INTO "PollingIntervals" ("polling_category_id", "high_priority_time") VALUES (3, 60);
