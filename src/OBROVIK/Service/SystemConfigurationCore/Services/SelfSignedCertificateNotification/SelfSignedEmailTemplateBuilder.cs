/*
 * Base for the certificate emails. Build reads the HTML file named by FileName from the
 * conf/SelfSignedCertificate folder beside the assembly's folder, replaces each StringMapper token
 * with its localized string, and takes the subject from the Subject resource key.
 * SetResourceManager must be called first, since both steps read from the resource manager, and it
 * returns the builder for chaining. Subclasses supply the file, format flag and keys, then
 * override Build to fill date placeholders.
 */
using OBROVIK.Utility.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification.Abstract;
using OBROVIK.Service.SystemConfigurationCore.Model;

namespace OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification
{
    /// <summary>
    /// Template builders for emails about self signed certificates
    /// </summary>
    public abstract class SelfSignedEmailTemplateBuilder : ISelfSignedTemplateEmailBuilder
    {
        protected IResourceManager _resourceManager;

        public SelfSignedEmailTemplateBuilder SetResourceManager(IResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
            return this;
        }

        protected abstract string FileName { get; }

        protected abstract bool IsBodyHtml { get; }

        protected abstract StringKey Subject { get; }
        protected abstract IDictionary<string, StringKey> StringMapper { get; }

        public virtual SelfSignedEmail Build()
        {
            var templatePath = _templateFilePath;
            templatePath = templatePath + FileName;

            string content = _loadTemplateFile(templatePath);
            content = _modifyTemplateStrings(content);
            return new SelfSignedEmail
            {
                IsBodyHtml = IsBodyHtml,
                Subject = BuildSubject(),
                Body = content
            };
        }

        /// <summary>
        /// Here the subject is the plain localized string for Subject; subclasses may override to
        /// change it.
        /// </summary>
        protected virtual string BuildSubject()
        {
            return _resourceManager.GetString(Subject);
        }

        private string _templateFilePath
        {
            get
            {
                // The folder is conf/SelfSignedCertificate/ in the assembly's parent folder,
                // with a separator at the end so FileName can be appended directly.
                return Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(_parentDirectoryName, "conf")), "SelfSignedCertificate")) + Path.DirectorySeparatorChar;
            }
        }

        private string _loadTemplateFile(string templatePath)
        {
            return File.ReadAllText(templatePath);
        }

        private string _modifyTemplateStrings(string contents)
        {
            // Tokens are replaced in dictionary order with literal text; placeholders such as {0}
            // inside the inserted strings stay for the derived Build to fill.
            foreach (var item in StringMapper)
            {
                contents = contents.Replace(item.Key, _resourceManager.GetString(item.Value));
            }
            return contents;
        }

        private static string _parentDirectoryName
        {
            get
            {
                // Example: an assembly at /app/bin/Service.dll gives /app/bin after unescaping and
                // the parent /app, so templates come from /app/conf/SelfSignedCertificate/.
                // Unescaping turns %20 back into spaces.
                var baseUri = new UriBuilder(typeof(SelfSignedEmailTemplateBuilder).GetTypeInfo().Assembly.CodeBase);
                var dirName = Path.GetDirectoryName(Uri.UnescapeDataString(baseUri.Path));
                return Path.GetFullPath(Path.Combine(dirName, ".."));
            }
        }
    }
}
