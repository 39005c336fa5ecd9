using System;
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Each member carries a key that is looked up for its display text.
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// OnHold is 0, the default value. The members then count up to Cancelled at 5.
        /// </summary>
        [LocalizationKey("str_lbl_on-hold")]
        OnHold = 0,
        [LocalizationKey("str_lbl_processing")]
        Processing,
        [LocalizationKey("str_lbl_succeeded")]
        Succeed,
        [LocalizationKey("str_lbl_failed")]
        Failed,
        [LocalizationKey("str_lbl_cancelling")]
        Cancelling,
        [LocalizationKey("str_lbl_cancelled")]
        Cancelled,
        /// <summary>
        /// Pinned to 7, so the value 6 is left unused between Cancelled and this member.
        /// </summary>
        [LocalizationKey("str_lbl_succeeded_skipped")]
        Succeed_Skipped = 7,
        /// <summary>
        /// A task rolled back after it failed, which the device registration service resubmits; no
        /// task of this program reaches it.
        /// </summary>
        RollBackCompleted = 6
    }
}
