using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OBROVIK.Utility.Resources.Models;
using System.IO;
using System.Globalization;
using OBROVIK.Utility.DomainModel.Attributes;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;


namespace OBROVIK.Utility.Resources
{
	/// <summary>
	/// Every construction rebuilds all three static tables from the .properties files and replaces
	/// them for all callers.
	/// </summary>
	public class ResourceManager : IResourceManager
	{
		//The resource path is relative to the website root
		public static string ResourcePath = @"wwwroot/OBROVIK.UI.Web/lang/";
		public static string IsJapaneseFile = "_ja.";
		public static string PropertiesPattern = "*.properties";
		public static string SupportedPropertiesPattern = "SupportedProperties*.properties";
		public static string StringResourcesPattern = "StringResources*.properties";
		

		/// <summary>
		/// Dictionary of all string resources. Dictionary is keyed on an enum because a string resource must exist for each enum
		/// </summary>
		public static Dictionary<StringKey, LocalizedString> StringResources;

		/// <summary>
		/// Dictionary of option value resources. Dictionary is keyed on a string because not all string values exist in OBROVIK.Utility.Resources.StringKey
		/// </summary>
		public static Dictionary<string, LocalizedString> OptValueResources;

		/// <summary>
		/// Dictionary of RSS item value resources. Dictionary is keyed on a string because not all string values exist in OBROVIK.Utility.Resources.StringKey
		/// </summary>
		public static Dictionary<string, LocalizedString> RSSResources;

		public ILogger<IResourceManager> _logger;
		
		/*The file name suffix corresponds to the language of the file contents. 
		'_ja' for example would denote the file contents are japanese.*/
		public readonly Dictionary<string, CultureInfo> fileCultureDict = new Dictionary<string,CultureInfo>{
			{ "de", new CultureInfo("de") },
			{ "es", new CultureInfo("es") },
			{ "fr", new CultureInfo("fr") },
			{ "it", new CultureInfo("it") },
			{ "ja", new CultureInfo("ja") },
			{ "ko", new CultureInfo("ko") },
			{ "nl", new CultureInfo("nl") },
			{ "pl", new CultureInfo("pl") },
			{ "BR", new CultureInfo("pt") },
			{ "tr", new CultureInfo("tr") },
			{ "CN", new CultureInfo("zh") },
			{ "TW", new CultureInfo("zh-TW") },
		};

		public ResourceManager(ILogger<IResourceManager> logger)
		{
			if (logger == null)
			{
				throw new System.ArgumentNullException(nameof(logger));
			}
			this._logger = logger;

			// The path is resolved against the process working directory, so the app must start
			// with the site root as its current directory.
			string resourceDir = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), ResourcePath);
			StringResources = new Dictionary<StringKey, LocalizedString>();

			//Get all stringkeys from the single StringKey enum in OBROVIK.Utility.Resources
			//Build a dictionary, resourceLabels, of resource keys corresponding to StringKeys.
			//This is a 'StringKey' to '[Enum].ToString()', label lookup dictionary.
			Dictionary<StringKey, string> resourceLabels = GetResourceLabels();

			//Now go into the resource directories and read each translation file.
			string[] propertiesFiles = Directory.GetFiles(resourceDir, PropertiesPattern, SearchOption.AllDirectories);

			//This is the structure we will populate with all our translations.
			//Keyed on 'StringKey' where each 'value' is a dictionary of values keyed on '[Enum].ToString()' labels.
			//The inner dictionary Key is CultureInfo for each translation value which is not yet known to us before reading the files.
			Dictionary<StringKey, Dictionary<CultureInfo, string>> translations = 
				GetTranslationsFromFiles(resourceDir, propertiesFiles, resourceLabels);
			//Now populate the actual class data structure for StringResources.
			SetStringResources(translations);

			string[] supportedPropertiesFiles = Directory.GetFiles(resourceDir, SupportedPropertiesPattern, SearchOption.AllDirectories);
			OptValueResources = new Dictionary<string, LocalizedString>();
			// The regex runs on the uppercased label, so patterns must be uppercase. Stored keys
			// are uppercase too, so callers of GetString(string) and GetRSSString must pass
			// uppercase keys.
			Dictionary<string, Dictionary<CultureInfo, string>> optValueTranslations = 
				GetTranslationsFromFiles(resourceDir, supportedPropertiesFiles,  "^OPT_DEVICE_SETTINGS_VALUE_|^OPT_DEVICE_ACC_SETTINGS_VALUE_");
			SetOptValueResources(optValueTranslations);

			string[] rssPropertiesFiles = Directory.GetFiles(resourceDir, StringResourcesPattern, SearchOption.AllDirectories);
			RSSResources = new Dictionary<string, LocalizedString>();
			Dictionary<string, Dictionary<CultureInfo, string>> rssTranslations = 
				GetTranslationsFromFiles(resourceDir, rssPropertiesFiles,  "^LBL_WIZARD_RSS-");
			SetRSSResources(rssTranslations);
		}

		/// <summary>
		/// Get the resource string for a certain StringKey with culture info
		/// </summary>
		/// <param name="stringKey">string key</param>
		/// <param name="culture">language</param>
		/// <returns>resource string</returns>
		public string GetString(StringKey stringKey, CultureInfo culture)
		{
			if (StringResources.Keys.Contains(stringKey))
			{
				return StringResources[stringKey].GetLocalizedString(culture);
			}

			this._logger.LogError($"GetString(): String key {stringKey} was not found during translation");
			// The fallback is the enum member name, not its localization label.
			return stringKey.ToString();
		}

		/// <summary>
		/// Get the resource string for a certain OptValue
		/// </summary>
		/// <param name="stringKey">string key</param>
		/// <param name="culture">language</param>
		/// <returns>resource string</returns>
		public string GetString(string stringKey, CultureInfo culture)
		{
			if (OptValueResources.Keys.Contains(stringKey))
			{
				return OptValueResources[stringKey].GetLocalizedString(culture);
			}

			// An unknown option key comes back unchanged and, unlike with the StringKey overloads,
			// nothing is logged.
			return stringKey;
		}

		/// <summary>
		/// Get the resource string for a certain RSS item value
		/// </summary>
		/// <param name="stringKey">string key</param>
		/// <param name="culture">language</param>
		/// <returns>resource string</returns>
		public string GetRSSString(string stringKey, CultureInfo culture)
		{
			if (RSSResources.Keys.Contains(stringKey))
			{
				return RSSResources[stringKey].GetLocalizedString(culture);
			}

			return stringKey;
		}

		/// <summary>
		/// Get the resource string for a certain StringKey with default culture
		/// </summary>
		/// <param name="stringKey">string key</param>
		/// <returns>resource string</returns>
		public string GetString(StringKey stringKey)
		{
			if (StringResources.Keys.Contains(stringKey))
			{
				return StringResources[stringKey].CurrentCultureString;
			}

			this._logger.LogError($"GetString(): String key {stringKey} was not found during translation. Returning stringKey value");
			return stringKey.ToString();
		}

		/// <summary>
		/// Determines if an input parameter is valid base on UserInputKey
		/// </summary>
		/// <param name="userInputKey">input key</param>
		/// <returns>string key found</returns>
		public bool IsUserInput(object userInputKey)
		{
			// Accepts a UserInputKey value, its underlying integer or a member name. Any other
			// type throws ArgumentException, and null throws ArgumentNullException.
			return System.Enum.IsDefined(typeof(UserInputKey), userInputKey);
		}

		Dictionary<StringKey, string> GetResourceLabels()
		{
			// Every StringKey member must carry LocalizationKeyAttribute, or attr is null and this
			// throws. Members that share an underlying value appear twice and make ToDictionary
			// throw.
			return Enum.GetValues(typeof(StringKey)).Cast<StringKey>().ToDictionary(enVal => enVal, enVal =>
			{
				var type = enVal.GetType();
				var info = type.GetField(enVal.ToString());
				var attr = info.GetCustomAttribute<LocalizationKeyAttribute>(false);
				return attr.Key.ToUpper();
			});
		}

		/// <summary>
		/// Get all the StringKeys from the all the translation files
		/// </summary>
		/// <param name="resourceDir">directory of lang folder</param>
		/// <param name="filenames">filenames from specific directory</param>
		/// <param name="resourceLabels">Enum class names for filtering against StringKeys in translation file</param>
		/// <returns></returns>
		Dictionary<StringKey, Dictionary<CultureInfo, string>> GetTranslationsFromFiles(string resourceDir, 
			IEnumerable<string> filenames, Dictionary<StringKey, string> resourceLabels)
		{
			Dictionary<StringKey, Dictionary<CultureInfo, string>> translations = new Dictionary<StringKey, Dictionary<CultureInfo, string>>();

			foreach (string fname in filenames)
			{
				string filename = Path.GetFileName(fname);

				//default language if no suffix in filename
				int startIndex = filename.LastIndexOf("_");
				int endIndex = filename.LastIndexOf(".");

				// For example, StringResources_ja.properties gives startIndex 15 and endIndex 18,
				// so Substring(16, 2) is ja. With no underscore, the whole base name is taken and
				// the en fallback below applies.
				filename = filename.Substring(startIndex + 1, (endIndex - 1) - startIndex);
				// The lookup is case-sensitive. Suffixes missing from fileCultureDict are loaded
				// as English.
				CultureInfo language = (startIndex == -1) 
					? new CultureInfo("en") 
					: ( fileCultureDict.ContainsKey(filename) 
							? fileCultureDict[filename] 
							: new CultureInfo("en")
						);

				//read each file
				string[] lines = File.ReadAllLines(Path.Combine(resourceDir, fname));

				foreach (var line in lines)
				{
					if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
					{
						// The line is split at the first '=' only, so the translated text may
						// itself contain '='.
						string[] input = line.Split(new[] { '=' }, 2);
						// Labels are trimmed and uppercased, so file keys match the uppercased
						// attribute keys regardless of case.
						string enumValueAsLabel = input[0].Trim().ToUpper();
						if (input.Count() != 2)
						{
							this._logger.LogError($"ResourceManager(): String label {enumValueAsLabel} from file {fname} could not be parsed correctly. Unparasable line reads {line}.");
							continue;
						}
						string translation = input[1].Trim();

						// Labels with no matching StringKey are skipped without logging.
						if (!resourceLabels.Values.Contains(enumValueAsLabel))
						{
							continue;
						}
						// Several StringKeys may share one label, and each of them receives this
						// translation.
						foreach (var stringKey in resourceLabels.Where(q => q.Value == enumValueAsLabel).Select(q => q.Key))
						{
							// The first file read wins for a given key and culture, and later
							// duplicates are dropped silently. Directory.GetFiles does not
							// guarantee an order, so which file wins is not fixed.
							if (translations.Keys.Contains(stringKey))
							{
								if (!translations[stringKey].Keys.Contains(language))
								{
									translations[stringKey].Add(language, translation);
								}
							}
							else
							{
								translations.Add(stringKey, 
									new Dictionary<CultureInfo, string>
									{ { language, translation } });
							}
						}
					}
				}
			}

			return translations;
		}

		/// <summary>
		/// Get all the StringKeys from the all the translation files
		/// </summary>
		/// <param name="resourceDir">directory of lang folder</param>
		/// <param name="filenames">filenames from specific directory</param>
		/// <param name="resourceLabelRegex">Enum class names for filtering against StringKeys in translation file</param>
		/// <returns></returns>
		Dictionary<string, Dictionary<CultureInfo, string>> GetTranslationsFromFiles(string resourceDir, 
			IEnumerable<string> filenames, string resourceLabelRegex)
		{
			Dictionary<string, Dictionary<CultureInfo, string>> translations = new Dictionary<string, Dictionary<CultureInfo, string>>();

			Regex r = new Regex(resourceLabelRegex);
			
			foreach (string fname in filenames)
			{
				string filename = Path.GetFileName(fname);

				//default language if no suffix in filename
				int startIndex = filename.LastIndexOf("_");
				int endIndex = filename.LastIndexOf(".");

				filename = filename.Substring(startIndex + 1, (endIndex - 1) - startIndex);
				CultureInfo language = (startIndex == -1) 
					? new CultureInfo("en") 
					: ( fileCultureDict.ContainsKey(filename) 
							? fileCultureDict[filename] 
							: new CultureInfo("en")
						);

				//read each file
				string[] lines = File.ReadAllLines(Path.Combine(resourceDir, fname));

				foreach (var line in lines)
				{
					if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
					{
						string[] input = line.Split(new[] { '=' }, 2);
						// The label must be uppercased before the regex match and before storing,
						// because lookups compare keys case-sensitively.
						string enumValueAsLabel = input[0].Trim().ToUpper();
						if (input.Count() != 2)
						{
							this._logger.LogError($"ResourceManager(): String label {enumValueAsLabel} from file {fname} could not be parsed correctly. Unparasable line reads {line}.");
							continue;
						}
						string translation = input[1].Trim();

						if (!r.Match(enumValueAsLabel).Success)
						{
							continue;
						}
						// As in the StringKey overload, the first value read for a key and culture
						// is kept.
						if (translations.Keys.Contains(enumValueAsLabel))
						{
							if (!translations[enumValueAsLabel].Keys.Contains(language))
							{
								translations[enumValueAsLabel].Add(language, translation);
							}
						}
						else
						{
							translations.Add(enumValueAsLabel.ToString(), 
								new Dictionary<CultureInfo, string>
								{ { language, translation } });
						}
					}
				}
			}

			return translations;
		}

		/// <summary>
		/// Sets the readonly StringResources from translations
		/// </summary>
		/// <param name="translations">all translation found for all enums</param>
		void SetStringResources(Dictionary<StringKey, Dictionary<CultureInfo, string>> translations)
		{
			if (StringResources is not null && StringResources.Count == 0)
			{
				foreach (var trans in translations)
				{
					// A key found only in non-English files gets a LocalizedString whose final
					// English fallback throws for unmatched cultures.
					StringResources.Add(trans.Key, new LocalizedString(trans.Key, trans.Value));
				}
			}

		}

		/// <summary>
		/// Sets the readonly optValueResources from translations
		/// </summary>
		/// <param name="translations">all translation found for all enums</param>
		void SetOptValueResources(Dictionary<string, Dictionary<CultureInfo, string>> translations)
		{
			foreach (var trans in translations)
			{
				OptValueResources.Add(trans.Key, new LocalizedString(trans.Key, trans.Value));
			}
		}

		/// <summary>
		/// Sets the readonly rssResources from translations
		/// </summary>
		/// <param name="translations">all translation found for all enums</param>
		void SetRSSResources(Dictionary<string, Dictionary<CultureInfo, string>> translations)
		{
			foreach (var trans in translations)
			{
				RSSResources.Add(trans.Key, new LocalizedString(trans.Key, trans.Value));
			}
		}

	}
}
