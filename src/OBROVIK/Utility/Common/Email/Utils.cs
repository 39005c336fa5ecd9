/*
 * Extension helpers that fill {{key}} placeholders in text templates and read embedded text
 * resources from an assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.Common.Email
{
    public static class Utils
    {
        static readonly Regex templateRegex = new Regex(@"{{([a-zA-Z0-9_]+)}}", RegexOptions.Compiled);
        /// <summary>
        /// Each {{name}} whose name uses only letters, digits or underscores is replaced by
        /// keyToString(name). "{{user_name}}" calls it with "user_name", while "{{first name}}"
        /// stays as written. A null or empty template throws.
        /// </summary>
        public static string TemplateReplace(this string template, Func<string, string> keyToString)
        {
            if (string.IsNullOrEmpty(template))
            {
                throw new ArgumentNullException("template");
            }

            if (keyToString is null)
            {
                throw new ArgumentNullException("keyToString");
            }
            return templateRegex.Replace(template, m => keyToString(m.Groups[1].Value));
        }

        /// <summary>
        /// The name is prefixed with the assembly's simple name, so "Templates.mail.html" in
        /// assembly "Mail.Lib" is looked up as "Mail.Lib.Templates.mail.html". The stream is read
        /// to the end as text and disposed along with the reader.
        /// </summary>
        public static string LoadResource(this Assembly assembly, string name)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException("name");
            }

            name = assembly.GetName().Name + "." + name;
            Stream stream = assembly.GetManifestResourceStream(name);
            if (stream == null)
            {
                throw new ArgumentException($"Resource {name} is not found in {assembly}");
            }

            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
