/*
 * Gathers the per-feature configuration blocks of an automatic configuration task into one object,
 * each block a separate reference that may be left unset. Data contract serialization uses the
 * names shown. The last three members also carry FromForm, so ASP.NET Core model binding reads
 * them from form fields of the same names.
 */
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration
{
    [DataContract(Name = "automaticConfigurationTemplate")]
    public class AutomaticConfigurationTemplate
    {
        [DataMember(Name = "taskDefinitionInfo")]
        public TaskDefinitionConfigurationInfo TaskDefinitionInfo { get; set; }

        [DataMember(Name = "deviceSettingsInfo")]
        public DeviceSettingsConfigurationInfo DeviceSettingsInfo { get; set; }

        [DataMember(Name = "addressBookInfo")]
        public AddressBookConfigurationInfo AddressBookInfo { get; set; }

        [DataMember(Name = "firmwareUpgradeInfo")]
        public FirmwareUpgradeConfigurationInfo FirmwareUpgradeInfo { get; set; }

        [DataMember(Name = "deviceRestartInfo")]
        public DeviceRestartConfigurationInfo DeviceRestartInfo { get; set; }

        [DataMember(Name = "hyPASInfo")]
        public HyPASConfigurationInfo HyPASInfo { get; set; }

        [DataMember(Name = "optionalFunctionsInfo")]
        public OptionalFunctionsConfigurationInfo OptionalFunctionsInfo { get; set; }

        [DataMember(Name = "certificateInfo")]
        public CertificateConfigurationInfo CertificateInfo { get; set; }

        [DataMember(Name = "messageBoardInfo")]
        public MessageBoardConfigurationInfo MessageBoardInfo { get; set; }

        [DataMember(Name = "deviceRegistrationInfo")]
        public DeviceRegistrationConfigurationInfo DeviceRegistrationInfo { get; set; }

        /// <summary>
        /// FromForm and DataMember use the same name, so the form field and the serialized name
        /// match; renaming only one of them makes them differ.
        /// </summary>
        [DataMember(Name = "deviceUsersConfigurationInfo")]
        [FromForm(Name = "deviceUsersConfigurationInfo")]
        public DeviceUsersConfigurationInfo DeviceUsersConfigurationInfo { get; set; }

        /// <summary>
        /// The property is called DocumentBoxInfo, but both its serialized name and its form name
        /// are documentBoxConfigurationInfo.
        /// </summary>
        [DataMember(Name = "documentBoxConfigurationInfo")]
        [FromForm(Name = "documentBoxConfigurationInfo")]
        public DocumentBoxConfigurationInfo DocumentBoxInfo { get; set; }

        [DataMember(Name = "tcpSendDataConfigurationInfo")]
        [FromForm(Name = "tcpSendDataConfigurationInfo")]
        public TcpSendDataConfigurationInfo TcpSendDataInfo { get; set; }
    }
}
