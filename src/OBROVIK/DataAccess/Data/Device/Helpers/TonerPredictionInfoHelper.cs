/*
 * Compares freshly read toner readings of a device with its stored toner predictions and sorts
 * each of four colours into new or unchanged. TonerPredictionInfoHelper is built with the stored
 * predictions. GetNewDeviceTonerPredictionInfos then turns the Toners reading into one
 * DeviceTonerPrediction per colour and files each through AddNewTonerToResult. TonersComparer
 * separately checks two toner level snapshots field by field, including the waste level.
 */
using OBROVIK.Utility.DomainModel.Device;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    class TonerPredictionInfoHelper
    {
        /// <summary>
        /// Stored predictions, looked up by colour. Only the first entry per colour is ever
        /// matched.
        /// </summary>
        private List<DeviceTonerPrediction> oldToners;

        internal TonerPredictionInfoHelper(List<DeviceTonerPrediction> oldToners)
        {
            this.oldToners = oldToners;
        }

        /// <summary>
        /// Black, cyan, yellow and magenta are each handled once, and each call adds exactly one
        /// entry to either NewPrediction or OldToners, so the result always holds four entries.
        /// Waste gets no prediction here.
        /// </summary>
        internal DeviceTonerPredictionCompareResult GetNewDeviceTonerPredictionInfos(Toners toners)
        {
            DeviceTonerPredictionCompareResult result = new DeviceTonerPredictionCompareResult();

            AddNewTonerToResult(result, new DeviceTonerPrediction()
            {
                TonerColor = Utility.DomainModel.TonerReplacementPrediction.Enum.TonerColor.Black,
                TonerLevel = toners.Black,
                DateOfEmpty = toners.BlackExchangePredictedDate,
                DateOfLow = toners.BlackDateOfLow,
                PagesToEmpty = toners.BlackPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction()
            {
                TonerColor = Utility.DomainModel.TonerReplacementPrediction.Enum.TonerColor.Cyan,
                TonerLevel = toners.Cyan,
                DateOfEmpty = toners.CyanExchangePredictedDate,
                DateOfLow = toners.CyanDateOfLow,
                PagesToEmpty = toners.CyanPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction()
            {
                TonerColor = Utility.DomainModel.TonerReplacementPrediction.Enum.TonerColor.Yellow,
                TonerLevel = toners.Yellow,
                DateOfEmpty = toners.YellowExchangePredictedDate,
                DateOfLow = toners.YellowDateOfLow,
                PagesToEmpty = toners.YellowPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction()
            {
                TonerColor = Utility.DomainModel.TonerReplacementPrediction.Enum.TonerColor.Magenta,
                TonerLevel = toners.Magenta,
                DateOfEmpty = toners.MagentaExchangePredictedDate,
                DateOfLow = toners.MagentaDateOfLow,
                PagesToEmpty = toners.MagentaPagesToEmpty
            });

            return result;
        }

        private void AddNewTonerToResult(DeviceTonerPredictionCompareResult result, DeviceTonerPrediction newTonerModel)
        {
            DeviceTonerPrediction oldToner = oldToners.FirstOrDefault(old => old.TonerColor == newTonerModel.TonerColor);

            // A colour with no stored entry, or one whose stored entry is not Equal to the new
            // model, counts as a new prediction. What Equals compares is defined on
            // DeviceTonerPrediction.
            if (oldToner == null || !oldToner.Equals(newTonerModel))
            {
                // Only new predictions get the current UTC time. Unchanged colours keep the stored
                // object together with its own AddedTime.
                newTonerModel.AddedTime = global::System.DateTime.UtcNow;
                result.NewPrediction.Add(newTonerModel);
            }
            else
            {
                result.OldToners.Add(oldToner);
            }
        }
    }

#region tonersComparer    

    class TonersComparer
    {
        internal static TonersComparer Instance => lazyInstance.Value;

        internal static bool AreEqual(Toners one, Models.TonerModel another)
        {
            // Returns false when either side is null, even when both are. Otherwise all five
            // levels, waste included, must match exactly.
            return one != null && another != null &&
                one.Black == another.Black &&
                one.Cyan == another.Cyan &&
                one.Magenta == another.Magenta &&
                one.Yellow == another.Yellow &&
                one.Waste == another.Waste;
        }


        #region singleton
        private static readonly Lazy<TonersComparer> lazyInstance =
            new Lazy<TonersComparer>(() => new TonersComparer());
        #endregion
    }

#endregion
}
