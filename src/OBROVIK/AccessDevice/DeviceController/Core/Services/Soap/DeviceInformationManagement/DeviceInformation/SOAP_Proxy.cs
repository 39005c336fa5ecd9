namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class COVER_INFORMATION_ENTRY {
        
        private MAIN_COVER_INFORMATION_ENTRY[] main_cover_informationField;
        
        private FINISHER_COVER_INFORMATION_ENTRY[] finisher_cover_informationField;
        
        private SCANNER_COVER_INFORMATION_ENTRY[] scanner_cover_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("main_cover_information")]
        public MAIN_COVER_INFORMATION_ENTRY[] main_cover_information {
            get {
                return this.main_cover_informationField;
            }
            set {
                this.main_cover_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("finisher_cover_information")]
        public FINISHER_COVER_INFORMATION_ENTRY[] finisher_cover_information {
            get {
                return this.finisher_cover_informationField;
            }
            set {
                this.finisher_cover_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scanner_cover_information")]
        public SCANNER_COVER_INFORMATION_ENTRY[] scanner_cover_information {
            get {
                return this.scanner_cover_informationField;
            }
            set {
                this.scanner_cover_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class PRINTER_INFORMATION_ENTRY {
        
        private int print_speedField;
        
        public int print_speed {
            get {
                return this.print_speedField;
            }
            set {
                this.print_speedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class SCANNER_INFORMATION_ENTRY {
        
        private string nameField;
        
        private string absolute_nameField;
        
        private int max_capacityField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string absolute_name {
            get {
                return this.absolute_nameField;
            }
            set {
                this.absolute_nameField = value;
            }
        }
        
        public int max_capacity {
            get {
                return this.max_capacityField;
            }
            set {
                this.max_capacityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class DATE_TIME_ENTRY {
        
        private int secondField;
        
        private int minuteField;
        
        private int hourField;
        
        private int dayField;
        
        private int monthField;
        
        private int yearField;
        
        private int wdayField;
        
        private int ydayField;
        
        private int is_dstField;
        
        private int time_zoneField;
        
        public int second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public int wday {
            get {
                return this.wdayField;
            }
            set {
                this.wdayField = value;
            }
        }
        
        public int yday {
            get {
                return this.ydayField;
            }
            set {
                this.ydayField = value;
            }
        }
        
        public int is_dst {
            get {
                return this.is_dstField;
            }
            set {
                this.is_dstField = value;
            }
        }
        
        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class TIME_INFORMATION_ENTRY {
        
        private DATE_TIME_ENTRY timeField;
        
        public DATE_TIME_ENTRY time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class TONER_STATUS_ENTRY {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("exist", typeof(TONER_EXIST_TYPE))]
        [System.Xml.Serialization.XmlElementAttribute("level", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("waste_toner_status", typeof(WASTE_TONER_STATUS_TYPE))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class TONER_INFORMATION_ENTRY {
        
        private TONER_TYPE typeField;
        
        private string nameField;
        
        private TONER_STATUS_ENTRY statusField;
        
        private int max_capacityField;
        
        private bool max_capacityFieldSpecified;
        
        public TONER_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public TONER_STATUS_ENTRY status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public int max_capacity {
            get {
                return this.max_capacityField;
            }
            set {
                this.max_capacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_capacitySpecified {
            get {
                return this.max_capacityFieldSpecified;
            }
            set {
                this.max_capacityFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class OUTPUT_OPTION_UNIT_INFORMATION_ENTRY {
        
        private string nameField;
        
        private string absolute_nameField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string absolute_name {
            get {
                return this.absolute_nameField;
            }
            set {
                this.absolute_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class OUTPUT_BIN_INFORMATION_ENTRY {
        
        private OUTPUT_BIN_TYPE typeField;
        
        private UNIT_DISABLE_STATUS_TYPE disable_statusField;
        
        private bool disable_statusFieldSpecified;
        
        private int max_capacityField;
        
        private bool max_capacityFieldSpecified;
        
        public OUTPUT_BIN_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public UNIT_DISABLE_STATUS_TYPE disable_status {
            get {
                return this.disable_statusField;
            }
            set {
                this.disable_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disable_statusSpecified {
            get {
                return this.disable_statusFieldSpecified;
            }
            set {
                this.disable_statusFieldSpecified = value;
            }
        }
        
        public int max_capacity {
            get {
                return this.max_capacityField;
            }
            set {
                this.max_capacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_capacitySpecified {
            get {
                return this.max_capacityFieldSpecified;
            }
            set {
                this.max_capacityFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class OUTPUT_INFORMATION_ENTRY {
        
        private OUTPUT_BIN_INFORMATION_ENTRY[] output_bin_informationField;
        
        private OUTPUT_OPTION_UNIT_INFORMATION_ENTRY[] output_option_unit_informationField;
        
        private PUNCH_FUNCTIONALITY_STATUS_TYPE panch_functionality_statusField;
        
        private bool panch_functionality_statusFieldSpecified;
        
        private STAPLE_FUNCTIONALITY_STATUS_TYPE staple_functionality_statusField;
        
        private bool staple_functionality_statusFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("output_bin_information")]
        public OUTPUT_BIN_INFORMATION_ENTRY[] output_bin_information {
            get {
                return this.output_bin_informationField;
            }
            set {
                this.output_bin_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("output_option_unit_information")]
        public OUTPUT_OPTION_UNIT_INFORMATION_ENTRY[] output_option_unit_information {
            get {
                return this.output_option_unit_informationField;
            }
            set {
                this.output_option_unit_informationField = value;
            }
        }
        
        public PUNCH_FUNCTIONALITY_STATUS_TYPE panch_functionality_status {
            get {
                return this.panch_functionality_statusField;
            }
            set {
                this.panch_functionality_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool panch_functionality_statusSpecified {
            get {
                return this.panch_functionality_statusFieldSpecified;
            }
            set {
                this.panch_functionality_statusFieldSpecified = value;
            }
        }
        
        public STAPLE_FUNCTIONALITY_STATUS_TYPE staple_functionality_status {
            get {
                return this.staple_functionality_statusField;
            }
            set {
                this.staple_functionality_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_functionality_statusSpecified {
            get {
                return this.staple_functionality_statusFieldSpecified;
            }
            set {
                this.staple_functionality_statusFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class PAPER_REMAIN_ENTRY {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("exist", typeof(PAPER_REMAIN_EXIST_TYPE))]
        [System.Xml.Serialization.XmlElementAttribute("level", typeof(int))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class CUSTOM_MEDIA_SIZE_ENTRY {
        
        private int lengthField;
        
        private int widthField;
        
        public int length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        public int width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class INPUT_INFORMATION_ENTRY {
        
        private string nameField;
        
        private string absolute_nameField;
        
        private MEDIA_SIZE_TYPE media_sizeField;
        
        private CUSTOM_MEDIA_SIZE_ENTRY custom_media_sizeField;
        
        private MEDIA_TYPE media_typeField;
        
        private int max_capacityField;
        
        private bool max_capacityFieldSpecified;
        
        private PAPER_REMAIN_ENTRY remainField;
        
        private OPEN_CLOSE_STATUS_TYPE open_close_statusField;
        
        private bool open_close_statusFieldSpecified;
        
        private UNIT_DISABLE_STATUS_TYPE disable_statusField;
        
        private bool disable_statusFieldSpecified;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string absolute_name {
            get {
                return this.absolute_nameField;
            }
            set {
                this.absolute_nameField = value;
            }
        }
        
        public MEDIA_SIZE_TYPE media_size {
            get {
                return this.media_sizeField;
            }
            set {
                this.media_sizeField = value;
            }
        }
        
        public CUSTOM_MEDIA_SIZE_ENTRY custom_media_size {
            get {
                return this.custom_media_sizeField;
            }
            set {
                this.custom_media_sizeField = value;
            }
        }
        
        public MEDIA_TYPE media_type {
            get {
                return this.media_typeField;
            }
            set {
                this.media_typeField = value;
            }
        }
        
        public int max_capacity {
            get {
                return this.max_capacityField;
            }
            set {
                this.max_capacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_capacitySpecified {
            get {
                return this.max_capacityFieldSpecified;
            }
            set {
                this.max_capacityFieldSpecified = value;
            }
        }
        
        public PAPER_REMAIN_ENTRY remain {
            get {
                return this.remainField;
            }
            set {
                this.remainField = value;
            }
        }
        
        public OPEN_CLOSE_STATUS_TYPE open_close_status {
            get {
                return this.open_close_statusField;
            }
            set {
                this.open_close_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool open_close_statusSpecified {
            get {
                return this.open_close_statusFieldSpecified;
            }
            set {
                this.open_close_statusFieldSpecified = value;
            }
        }
        
        public UNIT_DISABLE_STATUS_TYPE disable_status {
            get {
                return this.disable_statusField;
            }
            set {
                this.disable_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disable_statusSpecified {
            get {
                return this.disable_statusFieldSpecified;
            }
            set {
                this.disable_statusFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class CONSTITUTION_INFORMATION_ENTRY {
        
        private INPUT_INFORMATION_ENTRY[] input_informationField;
        
        private OUTPUT_INFORMATION_ENTRY output_informationField;
        
        private TONER_INFORMATION_ENTRY[] toner_informationField;
        
        private TIME_INFORMATION_ENTRY time_informationField;
        
        private SCANNER_INFORMATION_ENTRY[] scanner_informationField;
        
        private PRINTER_INFORMATION_ENTRY printer_informationField;
        
        private COVER_INFORMATION_ENTRY cover_informationField;
        
        private PANEL_INFORMATION_ENTRY panel_informationField;
        
        private MEMORY_DEVICE_INFORMATION_ENTRY[] memory_device_informationField;
        
        private USB_DEVICE_TYPE[] usb_device_informationField;
        
        private ENERGY_CONSERVATION_INFORMATION_ENTRY energy_conservation_informationField;
        
        private OPTION_NETWORK_INTERFACE_TYPE[] option_network_interface_informationField;
        
        private FAX_INFORMATION_ENTRY fax_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("input_information")]
        public INPUT_INFORMATION_ENTRY[] input_information {
            get {
                return this.input_informationField;
            }
            set {
                this.input_informationField = value;
            }
        }
        
        public OUTPUT_INFORMATION_ENTRY output_information {
            get {
                return this.output_informationField;
            }
            set {
                this.output_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("toner_information")]
        public TONER_INFORMATION_ENTRY[] toner_information {
            get {
                return this.toner_informationField;
            }
            set {
                this.toner_informationField = value;
            }
        }
        
        public TIME_INFORMATION_ENTRY time_information {
            get {
                return this.time_informationField;
            }
            set {
                this.time_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scanner_information")]
        public SCANNER_INFORMATION_ENTRY[] scanner_information {
            get {
                return this.scanner_informationField;
            }
            set {
                this.scanner_informationField = value;
            }
        }
        
        public PRINTER_INFORMATION_ENTRY printer_information {
            get {
                return this.printer_informationField;
            }
            set {
                this.printer_informationField = value;
            }
        }
        
        public COVER_INFORMATION_ENTRY cover_information {
            get {
                return this.cover_informationField;
            }
            set {
                this.cover_informationField = value;
            }
        }
        
        public PANEL_INFORMATION_ENTRY panel_information {
            get {
                return this.panel_informationField;
            }
            set {
                this.panel_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("memory_device_information")]
        public MEMORY_DEVICE_INFORMATION_ENTRY[] memory_device_information {
            get {
                return this.memory_device_informationField;
            }
            set {
                this.memory_device_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("usb_device_information")]
        public USB_DEVICE_TYPE[] usb_device_information {
            get {
                return this.usb_device_informationField;
            }
            set {
                this.usb_device_informationField = value;
            }
        }
        
        public ENERGY_CONSERVATION_INFORMATION_ENTRY energy_conservation_information {
            get {
                return this.energy_conservation_informationField;
            }
            set {
                this.energy_conservation_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("option_network_interface_information")]
        public OPTION_NETWORK_INTERFACE_TYPE[] option_network_interface_information {
            get {
                return this.option_network_interface_informationField;
            }
            set {
                this.option_network_interface_informationField = value;
            }
        }
        
        public FAX_INFORMATION_ENTRY fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class OPTION_SERIAL_NUMBER_INFORMATION_ENTRY {
        
        private OPTION_DEVICE_TYPE typeField;
        
        private string serial_numberField;
        
        public OPTION_DEVICE_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class WIFI_DIRECT_CONNECTED_CLIENT_ENTRY {
        
        private string client_mac_addressField;
        
        private string client_device_nameField;
        
        public string client_mac_address {
            get {
                return this.client_mac_addressField;
            }
            set {
                this.client_mac_addressField = value;
            }
        }
        
        public string client_device_name {
            get {
                return this.client_device_nameField;
            }
            set {
                this.client_device_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class WIFI_DIRECT_CONDITIONS_ENTRY {
        
        private string device_nameField;
        
        private string ssidField;
        
        private WIRELESS_LAN_SECURITY_TYPE securityField;
        
        private string passwordField;
        
        private int operation_channelField;
        
        private string pre_shared_keyField;
        
        private int channelField;
        
        private WIFI_DIRECT_CONNECTED_CLIENT_ENTRY[] connected_clientField;
        
        public string device_name {
            get {
                return this.device_nameField;
            }
            set {
                this.device_nameField = value;
            }
        }
        
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
            }
        }
        
        public WIRELESS_LAN_SECURITY_TYPE security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public int operation_channel {
            get {
                return this.operation_channelField;
            }
            set {
                this.operation_channelField = value;
            }
        }
        
        public string pre_shared_key {
            get {
                return this.pre_shared_keyField;
            }
            set {
                this.pre_shared_keyField = value;
            }
        }
        
        public int channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connected_client")]
        public WIFI_DIRECT_CONNECTED_CLIENT_ENTRY[] connected_client {
            get {
                return this.connected_clientField;
            }
            set {
                this.connected_clientField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class WIFI_DIRECT_INFORMATION_ENTRY {
        
        private ON_OFF_TYPE wifi_direct_modeField;
        
        private WIFI_DIRECT_CONDITIONS_ENTRY wifi_direct_conditionsField;
        
        public ON_OFF_TYPE wifi_direct_mode {
            get {
                return this.wifi_direct_modeField;
            }
            set {
                this.wifi_direct_modeField = value;
            }
        }
        
        public WIFI_DIRECT_CONDITIONS_ENTRY wifi_direct_conditions {
            get {
                return this.wifi_direct_conditionsField;
            }
            set {
                this.wifi_direct_conditionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class WIRELESS_LAN_CONDITIONS_ENTRY {
        
        private WIRELESS_LAN_CONNECTION_STATUS_TYPE connection_statusField;
        
        private string ssidField;
        
        private WIRELESS_LAN_SECURITY_TYPE securityField;
        
        private int channelField;
        
        private string rssiField;
        
        public WIRELESS_LAN_CONNECTION_STATUS_TYPE connection_status {
            get {
                return this.connection_statusField;
            }
            set {
                this.connection_statusField = value;
            }
        }
        
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
            }
        }
        
        public WIRELESS_LAN_SECURITY_TYPE security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        public int channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
            }
        }
        
        public string rssi {
            get {
                return this.rssiField;
            }
            set {
                this.rssiField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class WIRELESS_LAN_INFORMATION_ENTRY {
        
        private ON_OFF_TYPE wireless_lan_modeField;
        
        private WIRELESS_LAN_CONDITIONS_ENTRY wireless_lan_conditionsField;
        
        public ON_OFF_TYPE wireless_lan_mode {
            get {
                return this.wireless_lan_modeField;
            }
            set {
                this.wireless_lan_modeField = value;
            }
        }
        
        public WIRELESS_LAN_CONDITIONS_ENTRY wireless_lan_conditions {
            get {
                return this.wireless_lan_conditionsField;
            }
            set {
                this.wireless_lan_conditionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class IPV6_ADDRESS_TYPE {
        
        private string valueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class IPV6_ENTRY {
        
        private IPV6_ADDRESS_TYPE manual_ip_addressField;
        
        private int manual_ip_address_prefix_lengthField;
        
        private bool manual_ip_address_prefix_lengthFieldSpecified;
        
        private IPV6_ADDRESS_TYPE linklocal_ip_addressField;
        
        private int linklocal_ip_address_prefix_lengthField;
        
        private bool linklocal_ip_address_prefix_lengthFieldSpecified;
        
        private IPV6_ADDRESS_TYPE[] stateless_ip_addressField;
        
        private int[] stateless_ip_address_prefix_lengthField;
        
        private IPV6_ADDRESS_TYPE stateful_ip_addressField;
        
        private int stateful_ip_address_prefix_lengthField;
        
        private bool stateful_ip_address_prefix_lengthFieldSpecified;
        
        private IPV6_ADDRESS_TYPE default_gatewayField;
        
        private string domain_nameField;
        
        private IPV6_ADDRESS_TYPE primary_dns_serverField;
        
        private IPV6_ADDRESS_TYPE secoundary_dns_serverField;
        
        public IPV6_ADDRESS_TYPE manual_ip_address {
            get {
                return this.manual_ip_addressField;
            }
            set {
                this.manual_ip_addressField = value;
            }
        }
        
        public int manual_ip_address_prefix_length {
            get {
                return this.manual_ip_address_prefix_lengthField;
            }
            set {
                this.manual_ip_address_prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_ip_address_prefix_lengthSpecified {
            get {
                return this.manual_ip_address_prefix_lengthFieldSpecified;
            }
            set {
                this.manual_ip_address_prefix_lengthFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE linklocal_ip_address {
            get {
                return this.linklocal_ip_addressField;
            }
            set {
                this.linklocal_ip_addressField = value;
            }
        }
        
        public int linklocal_ip_address_prefix_length {
            get {
                return this.linklocal_ip_address_prefix_lengthField;
            }
            set {
                this.linklocal_ip_address_prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool linklocal_ip_address_prefix_lengthSpecified {
            get {
                return this.linklocal_ip_address_prefix_lengthFieldSpecified;
            }
            set {
                this.linklocal_ip_address_prefix_lengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address")]
        public IPV6_ADDRESS_TYPE[] stateless_ip_address {
            get {
                return this.stateless_ip_addressField;
            }
            set {
                this.stateless_ip_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address_prefix_length")]
        public int[] stateless_ip_address_prefix_length {
            get {
                return this.stateless_ip_address_prefix_lengthField;
            }
            set {
                this.stateless_ip_address_prefix_lengthField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE stateful_ip_address {
            get {
                return this.stateful_ip_addressField;
            }
            set {
                this.stateful_ip_addressField = value;
            }
        }
        
        public int stateful_ip_address_prefix_length {
            get {
                return this.stateful_ip_address_prefix_lengthField;
            }
            set {
                this.stateful_ip_address_prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateful_ip_address_prefix_lengthSpecified {
            get {
                return this.stateful_ip_address_prefix_lengthFieldSpecified;
            }
            set {
                this.stateful_ip_address_prefix_lengthFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE default_gateway {
            get {
                return this.default_gatewayField;
            }
            set {
                this.default_gatewayField = value;
            }
        }
        
        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE primary_dns_server {
            get {
                return this.primary_dns_serverField;
            }
            set {
                this.primary_dns_serverField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE secoundary_dns_server {
            get {
                return this.secoundary_dns_serverField;
            }
            set {
                this.secoundary_dns_serverField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
    public class IPV4_ADDRESS_TYPE {
        
        private string valueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
