namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Capabilities reported for one device model. Each Is...Supported flag corresponds to one of
    /// the user and group restriction settings. MaxGroups travels on the wire as maximumGroups, not
    /// as maxGroups.
    /// </summary>
    [DataContract(Name = "networkGroupCapabilities")]
    public sealed class NetworkGroupCapabilities
    {
        /// <summary>
        /// Every bool here defaults to false, so a capability that is never set reads as
        /// unsupported.
        /// </summary>
        [DataMember(Name = "isNetworkGroupFeatureSupported")]
        public bool IsNetworkGroupFeatureSupported { get; set; }

        /// <summary>
        /// Modelname might e2603 before release. Can be changed in future if not all models of same name support network group.
        /// </summary>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Modelname might e2603 before release. Can be changed in future if not all models of same name support network group.
        /// </summary>
        [DataMember(Name = "modelType")]
        public string ModelType { get; set; }

        /// <summary>
        /// Max groups the model support as of today early 2019.
        /// </summary>
        [DataMember(Name = "maximumGroups")]
        public int MaxGroups { get; set; }

        /// <summary>
        /// If the device is color.
        /// </summary>
        [DataMember(Name = "isColor")]
        public bool IsColor { get; set; }

        /// <summary>
        /// If the device is supporting preinstalled KMService.asmx 
        /// If true application must refer to method GetKMServiceProtocol before accessing methosds requiring KMServicedotasmx.
        /// If device is false application can use default protocol described in method GetKMServiceProtocol.
        /// </summary>
        [DataMember(Name = "checkBRAVALIAVersion")]
        public bool CheckBRAVALIAVersion { get; set; }

        /// <summary>
        /// Protocol to use when accessing KMService.asmx.
        /// </summary>
        [DataMember(Name = "protocol")]
        public string Protocol { get; set; }

        /// <summary>
        /// Printing with black and white is supported.
        /// </summary>
        [DataMember(Name = "isPrintBlackAndWhiteSupported")]
        public bool IsPrintBlackAndWhiteSupported { get; set; }

        /// <summary>
        /// Printing with multicolor is supported.
        /// </summary>
        [DataMember(Name = "isPrintFullColorSupported")]
        public bool IsPrintFullColorSupported { get; set; }

        /// <summary>
        /// Copying with black and white is supported.
        /// </summary>
        [DataMember(Name = "isCopyBlackAndWhiteSupported")]
        public bool IsCopyBlackAndWhiteSupported { get; set; }

        /// <summary>
        /// Copying with spot color is supported.
        /// </summary>
        [DataMember(Name = "isCopySingleColorSupported")]
        public bool IsCopySingleColorSupported { get; set; }

        /// <summary>
        /// Copying with multicolor is supported.
        /// </summary>
        [DataMember(Name = "isCopyFullColorSupported")]
        public bool IsCopyFullColorSupported { get; set; }

        /// <summary>
        /// Fax sending is supported.
        /// </summary>
        [DataMember(Name = "isFaxTxSupported")]
        public bool IsFaxTxSupported { get; set; }

        /// <summary>
        /// Sending is supported.
        /// </summary>
        [DataMember(Name = "isSendSupported")]
        public bool IsSendSupported { get; set; }

        /// <summary>
        /// Store in box is supported.
        /// </summary>
        [DataMember(Name = "isStoreInBoxSupported")]
        public bool IsStoreInBoxSupported { get; set; }

        /// <summary>
        /// Store in memory is supported.
        /// </summary>
        [DataMember(Name = "isStoringInMemorySupported")]
        public bool IsStoringInMemorySupported { get; set; }

        /// <summary>
        /// Duplex copying is supported.
        /// </summary>
        [DataMember(Name = "isCopyDuplexSupported")]
        public bool IsCopyDuplexSupported { get; set; }

        /// <summary>
        /// Copy combination is supported.
        /// </summary>
        [DataMember(Name = "isCopyCombinationSupported")]
        public bool IsCopyCombinationSupported { get; set; }

        /// <summary>
        /// Eco print is supported.
        /// </summary>
        [DataMember(Name = "isCopyEcoPrintSupported")]
        public bool IsCopyEcoPrintSupported { get; set; }
    }
}
