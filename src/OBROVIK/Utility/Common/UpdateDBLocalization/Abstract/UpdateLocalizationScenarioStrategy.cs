/*
 * Base for scenarios that rewrite stored models with localized text. Subclasses fill
 * LocalizationKeys with id-to-key pairs. GetEntries loads the old models for those ids through
 * GetOldModelsFromDatabase and keeps only the ones for which TryGetUpdatedModel yields a new
 * model; it ignores anything added with AddEntry.
 */
using System.Globalization;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.UpdateDBLocalization.Abstract
{
    public abstract class UpdateLocalizationScenarioStrategy<T> : UpdateDbScenarioStrategy<T>
    {
        private const string EnCultureId = "en-US";

        protected Dictionary<int, string> LocalizationKeys = new Dictionary<int, string>();
        protected ILanguageLocalizer localizer;
        protected ILanguageLocalizer enLocalizer;

        public UpdateLocalizationScenarioStrategy()
        {
            var localizerFactory = IoC.Instance().Get<ILocalizer>();
            // Both localizers are fixed at construction, from the culture that is current at that
            // moment.
            localizer = localizerFactory.Get(CultureInfo.CurrentCulture.Name);
            enLocalizer = localizerFactory.Get(EnCultureId);
        }

        public override bool IsScenarioAvailable()
        {
            // Only the exact name "en-US" turns the scenario off; other English cultures such as
            // "en-GB" still run it.
            return CultureInfo.CurrentCulture.Name != EnCultureId;
        }

        public override IDictionary<int, T> GetEntries()
        {
            var updatedModelsList = new Dictionary<int, T>();
            foreach (var oldModelFromDb in GetOldModelsFromDatabase(LocalizationKeys.Keys))
            {
                if (TryGetUpdatedModel(oldModelFromDb, out var newModel))
                {
                    updatedModelsList.Add(oldModelFromDb.Key, newModel);
                }
            }

            return updatedModelsList;
        }

        protected string GetLocalizedString(int id, ILanguageLocalizer localizer = null)
        {
            // Defaults to the current-culture localizer; passing enLocalizer gives the English
            // text for the same id.
            localizer = localizer ?? this.localizer;

            if (!LocalizationKeys.TryGetValue(id, out var localizationKey))
            {
                throw new KeyNotFoundException($"UpdateLocalizationScenarioConfiguration. Localization key {id} isn't exist in mapping");
            }

            return localizer.Localize(localizationKey);
        }

        protected abstract bool TryGetUpdatedModel(KeyValuePair<int, T> oldModelFromDb, out T newModel);
        protected abstract Func<IEnumerable<int>, IDictionary<int, T>> GetOldModelsFromDatabase { get; }
    }
}
