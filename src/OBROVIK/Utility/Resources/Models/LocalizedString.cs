/*
 * Holds the translations of one resource key, given either as a StringKey or as a string, in a
 * culture-to-text map passed in by the caller. Every read, including string conversion, resolves
 * through GetLocalizedString, which falls back from the exact culture to its language part and
 * then to English.
 */
using System.Collections.Generic;
using System.Globalization;

namespace OBROVIK.Utility.Resources.Models
{
	public class LocalizedString
	{
		private Dictionary<CultureInfo, string> library { get; set; }

		private StringKey _key { get; set; }
		private string _keystring { get; set; }

		private static CultureInfo defaultCulture = new CultureInfo("en");

		public LocalizedString(StringKey key , Dictionary<CultureInfo, string> library)
		{
			this.Key = key;
			this.library = library;
		}

		public LocalizedString(string key , Dictionary<CultureInfo, string> library)
		{
			this.Keystring = key;
			this.library = library;
		}
		public StringKey Key
		{
			get
			{
				return this._key;
			}
			set
			{
				this._key = value;
			}
		}

		public string Keystring
		{
			get
			{
				return this._keystring;
			}
			set
			{
				this._keystring = value;
			}
		}

		public string CurrentCultureString
		{
			get {	return this.GetLocalizedString(CultureInfo.CurrentCulture); }
		}

		public string GetLocalizedString(CultureInfo culture)
		{
			if (this.library.Keys.Contains(culture))
			{
				return this.library[culture];
			}
			else
			{
				// For fr-CA, a miss on fr-CA tries fr, then en; if en is also absent, the indexer
				// below throws KeyNotFoundException.
				CultureInfo languageOnlyCulture = new CultureInfo(culture.ToString().Split('-')[0]);
				if (this.library.Keys.Contains(languageOnlyCulture))
				{
					return this.library[languageOnlyCulture];
				}
			}

			return this.library[defaultCulture];
		}

		public IEnumerable<CultureInfo> GetSupportedLanguages()
		{
			return this.library.Keys;
		}

		/// <summary>
		/// Uses the current culture; a null argument throws.
		/// </summary>
		public static implicit operator string(LocalizedString localizedString)
		{
			return localizedString.GetLocalizedString(CultureInfo.CurrentCulture);
		}

		public override string ToString()
		{
			return this.GetLocalizedString(CultureInfo.CurrentCulture);
		}
	}
	
}
