/*
 * Supplies the tracked property table for a Toners value, which maps each colour's level and its
 * exchange prediction to separate keys.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedTonersExtractor : TrackedPropertiesExtractor<Toners>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // The first four keys read the current level for black, magenta, cyan and yellow. The
            // four Prediction keys read the matching ExchangePredictedDay member, so each colour
            // contributes two entries, eight in all.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
                { TrackedProperty.BlackTonerLevel, toners => toners.Black },
                { TrackedProperty.MagentaTonerLevel, toners => toners.Magenta },
                { TrackedProperty.CyanTonerLevel, toners => toners.Cyan },
                { TrackedProperty.YellowTonerLevel, toners => toners.Yellow },
                { TrackedProperty.BlackTonerLevelPrediction, toners => toners.BlackExchangePredictedDay },
                { TrackedProperty.MagentaTonerLevelPrediction, toners => toners.MagentaExchangePredictedDay },
                { TrackedProperty.CyanTonerLevelPrediction, toners => toners.CyanExchangePredictedDay },
                { TrackedProperty.YellowTonerLevelPrediction, toners => toners.YellowExchangePredictedDay }
            };
        }

    }

}
