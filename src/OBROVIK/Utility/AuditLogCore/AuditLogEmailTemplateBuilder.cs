/*
 * Base for audit email templates: a subclass supplies the HTML flag, subject key, template file
 * name and a placeholder-to-resource-key map. Build loads the file, replaces each placeholder with
 * its localized string and adds the subject. SetResourceManager must be called before Build, since
 * both the subject and the substitution read the resource manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Utility.AuditLogCore
{
    public abstract class AuditLogEmailTemplateBuilder : IAuditLogEmailTemplateBuilder
    {
        protected IResourceManager _resourceManager;

        /// <summary>
        /// Returns the builder itself so the call can be chained straight into Build.
        /// </summary>
        public AuditLogEmailTemplateBuilder SetResourceManager(IResourceManager resourceManager)
        {
            this._resourceManager = resourceManager;
            return this;
        }

        public virtual AuditLogEmail Build()
        {
            var template = LoadTemplateFromFile();
            template = ReplaceTemplateString(template);

            return new AuditLogEmail()
            {
                IsBodyHtml = this.IsBodyHtml,
                Subject = this.BuildSubject(),
                Body = template,
            };
        }

        protected virtual string BuildSubject()
        {
            return this._resourceManager.GetString(Subject);
        }

        private string LoadTemplateFromFile()
        {
            // Resolves to the template folder beside the assembly's parent directory: an assembly
            // in <root>\bin gives <root>\conf\AuditLog\ followed by FileName.
            var path = Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(StartupPath, @"..\")), "conf")), "AuditLog")) + @"\" + this.FileName;
            return System.IO.File.ReadAllText(path);
        }

        private string ReplaceTemplateString(string content)
        {
            // Every occurrence of each key is replaced by plain string replacement; a placeholder
            // missing from the map stays in the body unchanged.
            foreach (var item in StringMapper)
            {
                content = content.Replace(item.Key, _resourceManager.GetString(item.Value));
            }

            return content;
        }

        private static string StartupPath
        {
            get
            {
                // CodeBase is a URI, so its path is unescaped before the directory is taken.
                var localPath = new UriBuilder(typeof(AuditLogEmailTemplateBuilder).GetTypeInfo().Assembly.CodeBase).Path;
                return Path.GetDirectoryName(Uri.UnescapeDataString(localPath));
            }
        }

        protected abstract bool IsBodyHtml { get; }
        protected abstract StringKey Subject { get; }
        protected abstract string FileName { get; }
        protected abstract IDictionary<string, StringKey> StringMapper { get; }
    }
}
