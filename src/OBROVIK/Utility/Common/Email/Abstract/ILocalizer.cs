using System.Collections.Generic;

namespace OBROVIK.Utility.Common.Email.Abstract
{
    /// <summary>
    /// Hands out the localizer of a language.
    /// </summary>
    public interface ILocalizer
    {
        ILanguageLocalizer Get(string? lang = null);

        IReadOnlyCollection<ILanguageLocalizer> GetAllLocalizers();
    }
}
