/*
 * Contract for localized text lookup by enum or string key, with or without a culture, plus a test
 * for whether a value is a defined UserInputKey.
 */
namespace OBROVIK.Utility.Resources
{
    public interface IResourceManager
    {
        string GetString(StringKey stringKey, System.Globalization.CultureInfo culture);

        string GetString(string stringKey, System.Globalization.CultureInfo culture);

        string GetRSSString(string stringKey, System.Globalization.CultureInfo culture);

        string GetString(StringKey stringKey);

        bool IsUserInput(object userInputKey);
    }
}
