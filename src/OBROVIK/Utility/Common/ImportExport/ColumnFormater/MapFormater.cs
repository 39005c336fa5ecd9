/*
 * Translates values of T to localized text through a map filled by AddValueToLocalizationMap, and
 * maps text back to the value on import. Translations are resolved when they are added, so
 * ReinitializeLocalizationString does nothing and a change of language needs a freshly filled map.
 * Values with no entry are written with ToString, and text with no entry converts to the default
 * of T after a warning is logged.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class MapFormater<T> : LocalizedFormater<T>
    {
        private readonly Lazy<Microsoft.Extensions.Logging.ILogger<MapFormater<T>>> _log;
        private Microsoft.Extensions.Logging.ILogger<MapFormater<T>> Log => _log.Value;

        private readonly ConcurrentDictionary<T, string> _values;

        public MapFormater()
        {
            _log = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<MapFormater<T>>>();
            _values = new ConcurrentDictionary<T, string>();
        }

        public override string FormatValueThatHasLocalization(FormatColumnParameters parameters, T key)
        {
            if (!_values.TryGetValue(key, out var str))
            {
                str = key.ToString();
            }

            return str;
        }

        public override void ReinitializeLocalizationString(ILanguageLocalizer localizer)
        {
        }

        public void AddValueToLocalizationMap(string localizationkey, T key, ILanguageLocalizer localizer)
        {
            var translatedString = localizer.Localize(localizationkey);
            // TryAdd keeps the first translation for a key; adding the same key again is ignored.
            _values.TryAdd(key, translatedString);
        }

        public override T ConvertTypedBackThatHasLocalization(FormatColumnParameters parameters, string value)
        {
            // Linear search by translated text; if two keys share a text, whichever the dictionary
            // enumerates first wins.
            var element = _values.FirstOrDefault(x => x.Value == value);
            if (element.Equals(default(System.Collections.Generic.KeyValuePair<T, string>)))
            {
                Log.LogWarning("MapFormater. Cannot find key with value - {0}.", value);
            }
            return element.Key;
        }

        
    }
}
