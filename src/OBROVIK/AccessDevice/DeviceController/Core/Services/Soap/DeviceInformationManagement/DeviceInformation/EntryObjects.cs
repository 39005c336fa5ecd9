using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class IPV4_ENTRY
    {

        private IPV4_ADDRESS_TYPE ip_addressField;

        private IPV4_ADDRESS_TYPE subnet_maskField;

        private IPV4_ADDRESS_TYPE default_gatewayField;

        private string domain_nameField;

        private IPV4_ADDRESS_TYPE primary_dns_serverField;

        private IPV4_ADDRESS_TYPE secoundary_dns_serverField;

        private IPV4_ADDRESS_TYPE primary_wins_serverField;

        private IPV4_ADDRESS_TYPE secoundary_wins_serverField;

        public IPV4_ADDRESS_TYPE ip_address
        {
            get
            {
                return this.ip_addressField;
            }
            set
            {
                this.ip_addressField = value;
            }
        }

        public IPV4_ADDRESS_TYPE subnet_mask
        {
            get
            {
                return this.subnet_maskField;
            }
            set
            {
                this.subnet_maskField = value;
            }
        }

        public IPV4_ADDRESS_TYPE default_gateway
        {
            get
            {
                return this.default_gatewayField;
            }
            set
            {
                this.default_gatewayField = value;
            }
        }

        public string domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        public IPV4_ADDRESS_TYPE primary_dns_server
        {
            get
            {
                return this.primary_dns_serverField;
            }
            set
            {
                this.primary_dns_serverField = value;
            }
        }

        public IPV4_ADDRESS_TYPE secoundary_dns_server
        {
            get
            {
                return this.secoundary_dns_serverField;
            }
            set
            {
                this.secoundary_dns_serverField = value;
            }
        }

        public IPV4_ADDRESS_TYPE primary_wins_server
        {
            get
            {
                return this.primary_wins_serverField;
            }
            set
            {
                this.primary_wins_serverField = value;
            }
        }

        public IPV4_ADDRESS_TYPE secoundary_wins_server
        {
            get
            {
                return this.secoundary_wins_serverField;
            }
            set
            {
                this.secoundary_wins_serverField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class NETWORK_SETTING_INFORMATION_ENTRY
    {

        private IPV4_ENTRY ipv4Field;

        private IPV6_ENTRY ipv6Field;

        private ETHER_MODE_TYPE ether_modeField;

        private bool ether_modeFieldSpecified;

        private string netbios_nameField;

        private string bonjour_nameField;

        private WIRELESS_LAN_INFORMATION_ENTRY wireless_lan_informationField;

        private WIFI_DIRECT_INFORMATION_ENTRY wifi_direct_informationField;

        private IPV4_ENTRY ipv4_for_wirelessField;

        private IPV6_ENTRY ipv6_for_wirelessField;

        private ETHER_MODE_TYPE ether_mode_for_wirelessField;

        private bool ether_mode_for_wirelessFieldSpecified;

        public IPV4_ENTRY ipv4
        {
            get
            {
                return this.ipv4Field;
            }
            set
            {
                this.ipv4Field = value;
            }
        }

        public IPV6_ENTRY ipv6
        {
            get
            {
                return this.ipv6Field;
            }
            set
            {
                this.ipv6Field = value;
            }
        }

        public ETHER_MODE_TYPE ether_mode
        {
            get
            {
                return this.ether_modeField;
            }
            set
            {
                this.ether_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ether_modeSpecified
        {
            get
            {
                return this.ether_modeFieldSpecified;
            }
            set
            {
                this.ether_modeFieldSpecified = value;
            }
        }

        public string netbios_name
        {
            get
            {
                return this.netbios_nameField;
            }
            set
            {
                this.netbios_nameField = value;
            }
        }

        public string bonjour_name
        {
            get
            {
                return this.bonjour_nameField;
            }
            set
            {
                this.bonjour_nameField = value;
            }
        }

        public WIRELESS_LAN_INFORMATION_ENTRY wireless_lan_information
        {
            get
            {
                return this.wireless_lan_informationField;
            }
            set
            {
                this.wireless_lan_informationField = value;
            }
        }

        public WIFI_DIRECT_INFORMATION_ENTRY wifi_direct_information
        {
            get
            {
                return this.wifi_direct_informationField;
            }
            set
            {
                this.wifi_direct_informationField = value;
            }
        }

        public IPV4_ENTRY ipv4_for_wireless
        {
            get
            {
                return this.ipv4_for_wirelessField;
            }
            set
            {
                this.ipv4_for_wirelessField = value;
            }
        }

        public IPV6_ENTRY ipv6_for_wireless
        {
            get
            {
                return this.ipv6_for_wirelessField;
            }
            set
            {
                this.ipv6_for_wirelessField = value;
            }
        }

        public ETHER_MODE_TYPE ether_mode_for_wireless
        {
            get
            {
                return this.ether_mode_for_wirelessField;
            }
            set
            {
                this.ether_mode_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ether_mode_for_wirelessSpecified
        {
            get
            {
                return this.ether_mode_for_wirelessFieldSpecified;
            }
            set
            {
                this.ether_mode_for_wirelessFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class UNIQUE_INFORMATION_ENTRY
    {

        private string serial_numberField;

        private string mac_addressField;

        private string pnp_idField;

        private string host_nameField;

        private string locationField;

        private string descriptionField;

        private string equipment_idField;

        private string asset_numberField;

        private NETWORK_SETTING_INFORMATION_ENTRY network_setting_informationField;

        public string serial_number
        {
            get
            {
                return this.serial_numberField;
            }
            set
            {
                this.serial_numberField = value;
            }
        }

        public string mac_address
        {
            get
            {
                return this.mac_addressField;
            }
            set
            {
                this.mac_addressField = value;
            }
        }

        public string pnp_id
        {
            get
            {
                return this.pnp_idField;
            }
            set
            {
                this.pnp_idField = value;
            }
        }

        public string host_name
        {
            get
            {
                return this.host_nameField;
            }
            set
            {
                this.host_nameField = value;
            }
        }

        public string location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public string equipment_id
        {
            get
            {
                return this.equipment_idField;
            }
            set
            {
                this.equipment_idField = value;
            }
        }

        public string asset_number
        {
            get
            {
                return this.asset_numberField;
            }
            set
            {
                this.asset_numberField = value;
            }
        }

        public NETWORK_SETTING_INFORMATION_ENTRY network_setting_information
        {
            get
            {
                return this.network_setting_informationField;
            }
            set
            {
                this.network_setting_informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class VERSION_INFORMATION_ENTRY
    {

        private VERSION_INFORMATION_TYPE typeField;

        private string versionField;

        public VERSION_INFORMATION_TYPE type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class PRODUCT_NAME_ENTRY
    {

        private string nameField;

        private string absolute_nameField;

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string absolute_name
        {
            get
            {
                return this.absolute_nameField;
            }
            set
            {
                this.absolute_nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class IDENTIFICATION_INFORMATION_ENTRY
    {

        private PRODUCT_NAME_ENTRY product_nameField;

        private VERSION_INFORMATION_ENTRY[] version_informationField;

        private UNIQUE_INFORMATION_ENTRY unique_informationField;

        private OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[] option_serial_number_informationField;

        public PRODUCT_NAME_ENTRY product_name
        {
            get
            {
                return this.product_nameField;
            }
            set
            {
                this.product_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("version_information")]
        public VERSION_INFORMATION_ENTRY[] version_information
        {
            get
            {
                return this.version_informationField;
            }
            set
            {
                this.version_informationField = value;
            }
        }

        public UNIQUE_INFORMATION_ENTRY unique_information
        {
            get
            {
                return this.unique_informationField;
            }
            set
            {
                this.unique_informationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("option_serial_number_information")]
        public OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[] option_serial_number_information
        {
            get
            {
                return this.option_serial_number_informationField;
            }
            set
            {
                this.option_serial_number_informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_service_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        private string informationField;

        private string versionField;

        private string release_dateField;

        private string model_nameField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public string information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }

        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public string release_date
        {
            get
            {
                return this.release_dateField;
            }
            set
            {
                this.release_dateField = value;
            }
        }

        public string model_name
        {
            get
            {
                return this.model_nameField;
            }
            set
            {
                this.model_nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information", IsNullable = false)]
    public class get_device_identification_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_device_identification_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        private IDENTIFICATION_INFORMATION_ENTRY informationField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public IDENTIFICATION_INFORMATION_ENTRY information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information", IsNullable = false)]
    public class get_device_constitution_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_device_constitution_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        private CONSTITUTION_INFORMATION_ENTRY informationField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public CONSTITUTION_INFORMATION_ENTRY information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information", IsNullable = false)]
    public class get_device_functionality_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_device_functionality_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        private FUNCTIONALITY_INFORMATION_ENTRY informationField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public FUNCTIONALITY_INFORMATION_ENTRY information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class DOCUMENT_BOX_INFORMATION_ENTRY
    {

        private AVAILABLE_BOX_TYPE box_typeField;

        public AVAILABLE_BOX_TYPE box_type
        {
            get
            {
                return this.box_typeField;
            }
            set
            {
                this.box_typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class FAX_INFORMATION_ENTRY
    {

        private FAX_BOARD_EXIST_TYPE existField;

        public FAX_BOARD_EXIST_TYPE exist
        {
            get
            {
                return this.existField;
            }
            set
            {
                this.existField = value;
            }
        }
    }

}
