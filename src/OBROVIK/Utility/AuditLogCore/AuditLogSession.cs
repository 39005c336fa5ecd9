/*
 * Collects audit entries for one user in memory and writes them to the database as a batch when
 * flushed or disposed. Write only queues an entry with a UTC timestamp and a description built
 * from the event type and arguments. Flush converts each queued entry to the data-access model,
 * inserts the batch and empties the queue. If the flush fails during Dispose, the session checks a
 * JSON settings file. When error notification is on, it reads cached SMTP settings and admin
 * addresses from an XML file and asks the email sender to mail the admins an error notice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Constant;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.AuditLogCore
{
    public class AuditLogSession : IAuditLogSession, IDisposable
    {
        private ILogger<AuditLogSession> _logger;
        private IAuditLogDataAccess _dataAccess;
        /// <summary>
        /// Entries waiting for Flush; all of them are stamped with the session's single user name
        /// when converted.
        /// </summary>
        private List<AuditLogEntry> _queue;
        private IAuditEmailSender _emailSender;
        private string _user;

        public AuditLogSession(string user, IAuditLogDataAccess dataAccess, ILogger<AuditLogSession> logger, IAuditEmailSender emailSender)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("ILogger<AuditLog>");
            }

            if (dataAccess == null)
            {
                throw new ArgumentNullException("IAuditLogDataAccess");
            }

            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            if (emailSender == null)
            {
                throw new ArgumentException(nameof(emailSender));
            }

            _logger = logger;
            _user = user;
            _dataAccess = dataAccess;
            this._emailSender = emailSender;
            _queue = new List<AuditLogEntry>();
        }

        /// <summary>
        /// Nothing reaches the database here; the entry stays queued until Flush or Dispose.
        /// </summary>
        public void Write(AuditEventType type, AuditOutcome outcome, params string[] args)
        {
            this._logger.LogDebug("Add(): push audit log into queue");

            AuditLogEntry log = new AuditLogEntry()
            {
                Type = type,
                Outcome = outcome,
                Description = DescriptionStrings.GetDescription(type, args),
                Timestamp = DateTime.UtcNow
            };

            _queue.Add(log);
        }

        public void Flush()
        {
            this._logger.LogDebug("Write(): flush audit log from queue to DB");
            // The queue is cleared only after the insert returns, so a failing insert leaves every
            // entry queued; an empty queue still calls InsertAuditLogs with an empty list.
            this._dataAccess.InsertAuditLogs(_queue.Select(this.Convert).ToList());
            _queue.Clear();
        }

        /// <summary>
        /// Flush errors are not rethrown; they are logged and turned into an error email when that
        /// is enabled. Only the send call itself is guarded, so an exception while reading either
        /// settings file leaves Dispose.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.Flush();
            }
            catch (Exception exe)
            {
                this._logger.LogDebug($"{nameof(this.Flush)}(): Failed to save audit log into DB, Exception={exe.Message}");
                this.SendErrorNotification();
            }
        }

        private static readonly string AUDIT_LOG_ERROR_SETTING_FILENAME = "audit_log_error.json";
        private static readonly string SERIALIZED_EMAIL_SETTING_FILENAME = "CachedEmailSettings.xml";

        private static string StartupPath
        {
            get
            {
                var localPath = new UriBuilder(typeof(AuditLogSession).GetTypeInfo().Assembly.CodeBase).Path;
                // Points at the conf\AuditLog folder beside the assembly's parent directory, the
                // same folder the email templates are read from.
                return Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Uri.UnescapeDataString(localPath)), @"..\")), "conf")), "AuditLog"));
            }
        }

        private void SendErrorNotification()
        {
            this._logger.LogDebug($"{nameof(this.SendErrorNotification)}(): sending audit log error notification");

            // The JSON file is read on every call, so a change to it applies to the next failed
            // flush.
            if (this.IsErrorNotificationEnabled())
            {
                string fullpath = AuditLogSession.StartupPath + @"\" + SERIALIZED_EMAIL_SETTING_FILENAME;
                // A missing cached email settings file ends the notification with only a debug log
                // entry.
                if (!File.Exists(fullpath))
                {
                    this._logger.LogDebug($"{nameof(this.SendErrorNotification)}(): no cached file found");
                    return;
                }

                string cacheEmailConfig = File.ReadAllText(fullpath);
                EmailSettings cachedEmailSetting = XMLHelper.Deserilize<EmailSettings>(cacheEmailConfig);

                // Both the SMTP settings and the admin address list must be present; if either is
                // null, no email is sent.
                if (cachedEmailSetting.CachedEmailSettings.SmtpServerSettings == null || cachedEmailSetting.CachedEmailSettings.AdminEmailAddress == null)
                {
                    this._logger.LogDebug($"{nameof(this.SendErrorNotification)}(): error notification is enbaled, but no SMTP setting or Admin emails found");
                    return;
                }

                try
                {
                    // Send failures are only logged, so a notification error does not make Dispose
                    // throw.
                    this._emailSender.Send(
                        AuditEmailType.ErrorNotification,
                        cachedEmailSetting.CachedEmailSettings.AdminEmailAddress.ToArray(),
                        cachedEmailSetting.CachedEmailSettings.SmtpServerSettings);
                }
                catch (Exception exe)
                {
                    this._logger.LogDebug($"{nameof(this.SendErrorNotification)}(): fail to send email. Exception = {exe.Message}");
                }
            }
        }

        private bool IsErrorNotificationEnabled()
        {
            var setting = File.ReadAllText(AuditLogSession.StartupPath + @"\" + AUDIT_LOG_ERROR_SETTING_FILENAME);
            // Returns the AuditErrorNotification flag from the deserialized settings.
            return JsonConvert.DeserializeObject<AuditLogSettings>(setting).AuditErrorNotification;
        }

        /// <summary>
        /// The user name comes from the session, not the entry; type and outcome are mapped through
        /// ToDbModel to their data-access representations.
        /// </summary>
        private AuditLogInfo Convert(AuditLogEntry log)
        {
            return new AuditLogInfo()
            {
                eventType = log.Type.ToDbModel(),
                outcome = log.Outcome.ToDbModel(),
                userName = _user,
                description = log.Description,
                timeStamp = log.Timestamp,
            };
        }
    }
}
