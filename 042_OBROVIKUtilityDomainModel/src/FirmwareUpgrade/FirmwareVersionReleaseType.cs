namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    /// <summary>
    /// Contains the firmware version release types.
    /// </summary>
    public enum FirmwareVersionReleaseType
    {
        /// <summary>
        /// Indicates the version is a custom generic.
        /// </summary>
        CustomGeneric = 0,

        /// <summary>
        /// Indicates the version is official.
        /// </summary>
        Official = 1,

        /// <summary>
        /// Indicates the version is a custom long-term test.
        /// </summary>
        CustomLongTermTest = 2,

        /// <summary>
        /// Indicates the version is a custom short-term test.
        /// </summary>
        CustomShortTermTest = 3,

        /// <summary>
        /// Indicates the version is in a custome evaluation
        /// </summary>
        CustomEvaluation = 4
    }
}
