/*
 * Looks up localized strings in a flat dictionary whose keys combine a resource key and a
 * language. A lookup falls back from the exact language to its generic prefix and then to a
 * language-neutral entry. The constructor normalises the requested language once, and Localize
 * only reads that state.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.Email
{
    class LanguageLocalizer : ILanguageLocalizer
    {
        private readonly Dictionary<string, string> dictionary;
        private readonly string genericLanguage;

        private readonly string problematicLanguage = "zh-hans-cn";
        private readonly string replaceLanguage = "zh-CN";

        public LanguageLocalizer(Dictionary<string, string> dictionary, string lang)
        {
            this.dictionary = dictionary;
            // Blank input or "en" sets Language to null, so lookups go straight to the neutral
            // key. Any casing of "zh-hans-cn" becomes "zh-CN", whose generic part is then "zh".
            Language = string.IsNullOrWhiteSpace(lang) || lang.Equals("en", StringComparison.OrdinalIgnoreCase) ? null : lang;

            if ((this.Language != null) && this.Language.Equals(this.problematicLanguage, StringComparison.CurrentCultureIgnoreCase))
            {
                this.Language = this.replaceLanguage;
            }

            if ((this.Language != null) && (this.Language.IndexOf('-') > 0))
            {
                genericLanguage = this.Language.Substring(0, this.Language.IndexOf('-'));
            }
        }

        public string? Language { get; private set; }

        public string Localize(string? resourceKey)
        {
            // For Language "de-AT" and key "Subject", the lookups are "SUBJECT\n-DE-AT", then
            // "SUBJECT\n-DE", then "SUBJECT\n-". If none is found, or the key is blank, the key
            // itself is returned unchanged.
            if (!string.IsNullOrWhiteSpace(resourceKey)
                && (dictionary.TryGetValue(GetResourceKey(resourceKey!, this.Language), out string value)
                    || (genericLanguage is not null && dictionary.TryGetValue(GetResourceKey(resourceKey!, genericLanguage), out value))
                    || dictionary.TryGetValue(GetResourceKey(resourceKey!), out value)))
            {
                return value;
            }

            return resourceKey;
        }

        /// <summary>
        /// Two localizers compare equal when their normalised Language values match, whatever their
        /// dictionaries hold.
        /// </summary>
        public override bool Equals(object? obj)
        {
            LanguageLocalizer? other = obj as LanguageLocalizer;
            if (other is null)
            {
                return false;
            }

            return this.Language == other.Language;
        }

        /// <summary>
        /// Keys are uppercased with the invariant culture, so dictionary entries must be stored in
        /// that uppercase form. A null language gives the neutral suffix "\n-".
        /// </summary>
        internal static string GetResourceKey(string resourceKey, string? language = null)
        {
            return (resourceKey + "\n-" + language).ToUpperInvariant();
        }
    }
}
