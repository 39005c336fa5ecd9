namespace OBROVIK.Utility.Common.Email.Abstract
{
    /// <summary>
    /// Translates resource keys into one language.
    /// </summary>
    public interface ILanguageLocalizer
    {
        string? Language { get; }

        string Localize(string? resourceKey);
    }
}
