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
        CustomEvaluation = 4,

        /// <summary>
        /// The release types the firmware upgrade service reads from a version's tenth character:
        /// '0' normal (the official release), 'T' AWS, 'X' USA, 'E' error, any other unknown.
        /// </summary>
        Normal = Official,
        AWS = 5,
        USA = 6,
        Error = 7,
        Unknow = 8
    }
}
