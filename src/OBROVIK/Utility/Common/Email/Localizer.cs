/*
 * Loads every .properties file under the resource folder into one shared dictionary, keyed through
 * LanguageLocalizer.GetResourceKey, and records each language it finds. Localizers are created on
 * first request and cached per language, and they all share that dictionary. The language comes
 * from the file-name suffix, and a file without a suffix counts as "en".
 */
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// Reads the labels of the lang .properties files once and hands out a localizer per language.
    /// </summary>
    public class Localizer : ILocalizer
    {
        /// <summary>
        /// File suffixes that are not the language code itself; any other suffix is used as it is.
        /// </summary>
        private static readonly Dictionary<string, string> fileLanguages = new Dictionary<string, string>
        {
            { "BR", "pt" },
            { "CN", "zh" },
            { "TW", "zh-TW" },
        };

        private readonly Dictionary<string, string> dictionary = new Dictionary<string, string>();
        private readonly HashSet<string> languages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<string, ILanguageLocalizer> localizers = new ConcurrentDictionary<string, ILanguageLocalizer>(StringComparer.OrdinalIgnoreCase);

        public Localizer()
            : this(Path.Combine(Directory.GetCurrentDirectory(), ResourceManager.ResourcePath))
        {
        }

        public Localizer(string resourceDir)
        {
            if (!Directory.Exists(resourceDir))
            {
                // If the folder is missing, the dictionary and the language set stay empty.
                return;
            }

            foreach (string file in Directory.GetFiles(resourceDir, ResourceManager.PropertiesPattern, SearchOption.AllDirectories))
            {
                string language = GetFileLanguage(Path.GetFileNameWithoutExtension(file));
                // A file without a suffix is listed as "en", but its keys are built with a null
                // language.
                languages.Add(language ?? "en");

                foreach (string line in File.ReadAllLines(file))
                {
                    // The line is split at the first '=' only, so "a=b=c" gives key "a" and value
                    // "b=c". Lines without '=' or with a blank key are skipped.
                    string[] input = line.Split(new[] { '=' }, 2);
                    if (input.Length != 2 || string.IsNullOrWhiteSpace(input[0]))
                    {
                        continue;
                    }

                    string key = LanguageLocalizer.GetResourceKey(input[0].Trim(), language);
                    // The first value read for a key is kept, and later duplicates are ignored.
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, input[1].Trim());
                    }
                }
            }
        }

        public ILanguageLocalizer Get(string? lang = null)
        {
            // A null lang is cached under the empty string. The cache ignores case, so "PT" and
            // "pt" share one localizer.
            return localizers.GetOrAdd(lang ?? string.Empty, l => new LanguageLocalizer(dictionary, l));
        }

        public IReadOnlyCollection<ILanguageLocalizer> GetAllLocalizers()
        {
            // There is one localizer per language found in the files, each created through Get so
            // it comes from the cache.
            return languages.Select(l => Get(l)).ToList();
        }

        private static string? GetFileLanguage(string fileName)
        {
            // The last underscore is used: "mail_labels_TW" gives "TW", which is mapped to
            // "zh-TW".
            int index = fileName.LastIndexOf('_');
            if (index < 0)
            {
                return null;
            }

            string suffix = fileName.Substring(index + 1);
            return fileLanguages.TryGetValue(suffix, out string language) ? language : suffix;
        }
    }
}
