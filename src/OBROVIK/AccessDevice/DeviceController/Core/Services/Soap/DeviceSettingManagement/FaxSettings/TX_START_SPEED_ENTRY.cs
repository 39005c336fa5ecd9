using System;
using System.Xml.Serialization;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using OUTPUT_BIN_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.OUTPUT_BIN_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class TX_START_SPEED_ENTRY
    {

        private CONNECTION_START_SPEED_TYPE port_1_tx_start_speedField;

        private bool port_1_tx_start_speedFieldSpecified;

        private CONNECTION_START_SPEED_TYPE port_2_tx_start_speedField;

        private bool port_2_tx_start_speedFieldSpecified;

        /// <remarks/>
        public CONNECTION_START_SPEED_TYPE port_1_tx_start_speed
        {
            get
            {
                return this.port_1_tx_start_speedField;
            }
            set
            {
                this.port_1_tx_start_speedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_1_tx_start_speedSpecified
        {
            get
            {
                return this.port_1_tx_start_speedFieldSpecified;
            }
            set
            {
                this.port_1_tx_start_speedFieldSpecified = value;
            }
        }

        /// <remarks/>
        public CONNECTION_START_SPEED_TYPE port_2_tx_start_speed
        {
            get
            {
                return this.port_2_tx_start_speedField;
            }
            set
            {
                this.port_2_tx_start_speedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_2_tx_start_speedSpecified
        {
            get
            {
                return this.port_2_tx_start_speedFieldSpecified;
            }
            set
            {
                this.port_2_tx_start_speedFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class ECM_TX_ENTRY
    {

        private ON_OFF_TYPE port_1_ecm_txField;

        private bool port_1_ecm_txFieldSpecified;

        private ON_OFF_TYPE port_2_ecm_txField;

        private bool port_2_ecm_txFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE port_1_ecm_tx
        {
            get
            {
                return this.port_1_ecm_txField;
            }
            set
            {
                this.port_1_ecm_txField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_1_ecm_txSpecified
        {
            get
            {
                return this.port_1_ecm_txFieldSpecified;
            }
            set
            {
                this.port_1_ecm_txFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE port_2_ecm_tx
        {
            get
            {
                return this.port_2_ecm_txField;
            }
            set
            {
                this.port_2_ecm_txField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_2_ecm_txSpecified
        {
            get
            {
                return this.port_2_ecm_txFieldSpecified;
            }
            set
            {
                this.port_2_ecm_txFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class NUMBER_DISPLAY_ENTRY
    {

        private NUMBER_DISPLAY_SETTING_TYPE port_1_number_displayField;

        private bool port_1_number_displayFieldSpecified;

        private NUMBER_DISPLAY_SETTING_TYPE port_2_number_displayField;

        private bool port_2_number_displayFieldSpecified;

        /// <remarks/>
        public NUMBER_DISPLAY_SETTING_TYPE port_1_number_display
        {
            get
            {
                return this.port_1_number_displayField;
            }
            set
            {
                this.port_1_number_displayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_1_number_displaySpecified
        {
            get
            {
                return this.port_1_number_displayFieldSpecified;
            }
            set
            {
                this.port_1_number_displayFieldSpecified = value;
            }
        }

        /// <remarks/>
        public NUMBER_DISPLAY_SETTING_TYPE port_2_number_display
        {
            get
            {
                return this.port_2_number_displayField;
            }
            set
            {
                this.port_2_number_displayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_2_number_displaySpecified
        {
            get
            {
                return this.port_2_number_displayFieldSpecified;
            }
            set
            {
                this.port_2_number_displayFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class ENCRYPTION_KEY_ENTRY
    {

        private int encryption_key_numberField;

        private bool encryption_key_numberFieldSpecified;

        private string encryption_keyField;

        /// <remarks/>
        public int encryption_key_number
        {
            get
            {
                return this.encryption_key_numberField;
            }
            set
            {
                this.encryption_key_numberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_key_numberSpecified
        {
            get
            {
                return this.encryption_key_numberFieldSpecified;
            }
            set
            {
                this.encryption_key_numberFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string encryption_key
        {
            get
            {
                return this.encryption_keyField;
            }
            set
            {
                this.encryption_keyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class ENCRYPT_RECEIVE_ENTRY
    {

        private ON_OFF_TYPE receive_typeField;

        private bool receive_typeFieldSpecified;

        private int encryption_key_numberField;

        private bool encryption_key_numberFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE receive_type
        {
            get
            {
                return this.receive_typeField;
            }
            set
            {
                this.receive_typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receive_typeSpecified
        {
            get
            {
                return this.receive_typeFieldSpecified;
            }
            set
            {
                this.receive_typeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int encryption_key_number
        {
            get
            {
                return this.encryption_key_numberField;
            }
            set
            {
                this.encryption_key_numberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_key_numberSpecified
        {
            get
            {
                return this.encryption_key_numberFieldSpecified;
            }
            set
            {
                this.encryption_key_numberFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class UNUSABLE_TIME_SETTING_ENTRY
    {

        private ON_OFF_TYPE activating_timeField;

        private bool activating_timeFieldSpecified;

        private System.DateTime enable_time_startField;

        private bool enable_time_startFieldSpecified;

        private System.DateTime enable_time_endField;

        private bool enable_time_endFieldSpecified;

        private string unlock_codeField;

        /// <remarks/>
        public ON_OFF_TYPE activating_time
        {
            get
            {
                return this.activating_timeField;
            }
            set
            {
                this.activating_timeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activating_timeSpecified
        {
            get
            {
                return this.activating_timeFieldSpecified;
            }
            set
            {
                this.activating_timeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "time")]
        public System.DateTime enable_time_start
        {
            get
            {
                return this.enable_time_startField;
            }
            set
            {
                this.enable_time_startField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_time_startSpecified
        {
            get
            {
                return this.enable_time_startFieldSpecified;
            }
            set
            {
                this.enable_time_startFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "time")]
        public System.DateTime enable_time_end
        {
            get
            {
                return this.enable_time_endField;
            }
            set
            {
                this.enable_time_endField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_time_endSpecified
        {
            get
            {
                return this.enable_time_endFieldSpecified;
            }
            set
            {
                this.enable_time_endFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string unlock_code
        {
            get
            {
                return this.unlock_codeField;
            }
            set
            {
                this.unlock_codeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class DIAL_IN_SETTING_ENTRY
    {

        private ON_OFF_TYPE dial_inField;

        private bool dial_inFieldSpecified;

        private string dial_in_numberField;

        private string dial_in_fax_numberField;

        /// <remarks/>
        public ON_OFF_TYPE dial_in
        {
            get
            {
                return this.dial_inField;
            }
            set
            {
                this.dial_inField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dial_inSpecified
        {
            get
            {
                return this.dial_inFieldSpecified;
            }
            set
            {
                this.dial_inFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string dial_in_number
        {
            get
            {
                return this.dial_in_numberField;
            }
            set
            {
                this.dial_in_numberField = value;
            }
        }

        /// <remarks/>
        public string dial_in_fax_number
        {
            get
            {
                return this.dial_in_fax_numberField;
            }
            set
            {
                this.dial_in_fax_numberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class BELL_SETTING_ENTRY
    {

        private int number_of_rings_normalField;

        private bool number_of_rings_normalFieldSpecified;

        private int number_of_rings_tadField;

        private bool number_of_rings_tadFieldSpecified;

        private int number_of_rings_fax_telField;

        private bool number_of_rings_fax_telFieldSpecified;

        /// <remarks/>
        public int number_of_rings_normal
        {
            get
            {
                return this.number_of_rings_normalField;
            }
            set
            {
                this.number_of_rings_normalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool number_of_rings_normalSpecified
        {
            get
            {
                return this.number_of_rings_normalFieldSpecified;
            }
            set
            {
                this.number_of_rings_normalFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int number_of_rings_tad
        {
            get
            {
                return this.number_of_rings_tadField;
            }
            set
            {
                this.number_of_rings_tadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool number_of_rings_tadSpecified
        {
            get
            {
                return this.number_of_rings_tadFieldSpecified;
            }
            set
            {
                this.number_of_rings_tadFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int number_of_rings_fax_tel
        {
            get
            {
                return this.number_of_rings_fax_telField;
            }
            set
            {
                this.number_of_rings_fax_telField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool number_of_rings_fax_telSpecified
        {
            get
            {
                return this.number_of_rings_fax_telFieldSpecified;
            }
            set
            {
                this.number_of_rings_fax_telFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FAX_LINE_SETTING_ENTRY
    {

        private FAX_LINE_TYPE port_1_lineField;

        private bool port_1_lineFieldSpecified;

        private FAX_LINE_TYPE port_2_lineField;

        private bool port_2_lineFieldSpecified;

        /// <remarks/>
        public FAX_LINE_TYPE port_1_line
        {
            get
            {
                return this.port_1_lineField;
            }
            set
            {
                this.port_1_lineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_1_lineSpecified
        {
            get
            {
                return this.port_1_lineFieldSpecified;
            }
            set
            {
                this.port_1_lineFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FAX_LINE_TYPE port_2_line
        {
            get
            {
                return this.port_2_lineField;
            }
            set
            {
                this.port_2_lineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_2_lineSpecified
        {
            get
            {
                return this.port_2_lineFieldSpecified;
            }
            set
            {
                this.port_2_lineFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class LOCAL_PHONE_NUMBER_SETTING_ENTRY
    {

        private string port_1_phone_numberField;

        private string port_2_phone_numberField;

        /// <remarks/>
        public string port_1_phone_number
        {
            get
            {
                return this.port_1_phone_numberField;
            }
            set
            {
                this.port_1_phone_numberField = value;
            }
        }

        /// <remarks/>
        public string port_2_phone_number
        {
            get
            {
                return this.port_2_phone_numberField;
            }
            set
            {
                this.port_2_phone_numberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FAX_DETAIL_ENTRY
    {

        private LOCAL_PHONE_NUMBER_SETTING_ENTRY local_phone_numberField;

        private FAX_LINE_SETTING_ENTRY fax_lineField;

        private string local_fax_idField;

        private FAX_VOLUME_TYPE speaker_volumeField;

        private bool speaker_volumeFieldSpecified;

        private FAX_VOLUME_TYPE monitor_volumeField;

        private bool monitor_volumeFieldSpecified;

        private BELL_SETTING_ENTRY bell_settingField;

        private RECEIVE_MODE_TYPE receive_modeField;

        private bool receive_modeFieldSpecified;

        private DRD_PATTERN_TYPE drd_patternField;

        private bool drd_patternFieldSpecified;

        private string remote_switch_dial_numberField;

        private int redial_frequencyField;

        private bool redial_frequencyFieldSpecified;

        private DIAL_IN_SETTING_ENTRY dial_inField;

        private ON_OFF_TYPE f_netField;

        private bool f_netFieldSpecified;

        private RECEIVE_PORT_TYPE receive_portField;

        private bool receive_portFieldSpecified;

        private UNUSABLE_TIME_SETTING_ENTRY unusable_time_settingField;

        private ENCRYPT_RECEIVE_ENTRY encrypt_receiveField;

        private ENCRYPTION_KEY_ENTRY[] encryption_key_settingField;

        private NUMBER_DISPLAY_ENTRY number_displayField;

        private ECM_TX_ENTRY ecm_txField;

        private TX_START_SPEED_ENTRY tx_start_speedField;

        private ECM_RX_ENTRY ecm_rxField;

        private RX_START_SPEED_ENTRY rx_start_speedField;

        /// <remarks/>
        public LOCAL_PHONE_NUMBER_SETTING_ENTRY local_phone_number
        {
            get
            {
                return this.local_phone_numberField;
            }
            set
            {
                this.local_phone_numberField = value;
            }
        }

        /// <remarks/>
        public FAX_LINE_SETTING_ENTRY fax_line
        {
            get
            {
                return this.fax_lineField;
            }
            set
            {
                this.fax_lineField = value;
            }
        }

        /// <remarks/>
        public string local_fax_id
        {
            get
            {
                return this.local_fax_idField;
            }
            set
            {
                this.local_fax_idField = value;
            }
        }

        /// <remarks/>
        public FAX_VOLUME_TYPE speaker_volume
        {
            get
            {
                return this.speaker_volumeField;
            }
            set
            {
                this.speaker_volumeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speaker_volumeSpecified
        {
            get
            {
                return this.speaker_volumeFieldSpecified;
            }
            set
            {
                this.speaker_volumeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FAX_VOLUME_TYPE monitor_volume
        {
            get
            {
                return this.monitor_volumeField;
            }
            set
            {
                this.monitor_volumeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool monitor_volumeSpecified
        {
            get
            {
                return this.monitor_volumeFieldSpecified;
            }
            set
            {
                this.monitor_volumeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public BELL_SETTING_ENTRY bell_setting
        {
            get
            {
                return this.bell_settingField;
            }
            set
            {
                this.bell_settingField = value;
            }
        }

        /// <remarks/>
        public RECEIVE_MODE_TYPE receive_mode
        {
            get
            {
                return this.receive_modeField;
            }
            set
            {
                this.receive_modeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receive_modeSpecified
        {
            get
            {
                return this.receive_modeFieldSpecified;
            }
            set
            {
                this.receive_modeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public DRD_PATTERN_TYPE drd_pattern
        {
            get
            {
                return this.drd_patternField;
            }
            set
            {
                this.drd_patternField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drd_patternSpecified
        {
            get
            {
                return this.drd_patternFieldSpecified;
            }
            set
            {
                this.drd_patternFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string remote_switch_dial_number
        {
            get
            {
                return this.remote_switch_dial_numberField;
            }
            set
            {
                this.remote_switch_dial_numberField = value;
            }
        }

        /// <remarks/>
        public int redial_frequency
        {
            get
            {
                return this.redial_frequencyField;
            }
            set
            {
                this.redial_frequencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redial_frequencySpecified
        {
            get
            {
                return this.redial_frequencyFieldSpecified;
            }
            set
            {
                this.redial_frequencyFieldSpecified = value;
            }
        }

        /// <remarks/>
        public DIAL_IN_SETTING_ENTRY dial_in
        {
            get
            {
                return this.dial_inField;
            }
            set
            {
                this.dial_inField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE f_net
        {
            get
            {
                return this.f_netField;
            }
            set
            {
                this.f_netField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool f_netSpecified
        {
            get
            {
                return this.f_netFieldSpecified;
            }
            set
            {
                this.f_netFieldSpecified = value;
            }
        }

        /// <remarks/>
        public RECEIVE_PORT_TYPE receive_port
        {
            get
            {
                return this.receive_portField;
            }
            set
            {
                this.receive_portField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receive_portSpecified
        {
            get
            {
                return this.receive_portFieldSpecified;
            }
            set
            {
                this.receive_portFieldSpecified = value;
            }
        }

        /// <remarks/>
        public UNUSABLE_TIME_SETTING_ENTRY unusable_time_setting
        {
            get
            {
                return this.unusable_time_settingField;
            }
            set
            {
                this.unusable_time_settingField = value;
            }
        }

        /// <remarks/>
        public ENCRYPT_RECEIVE_ENTRY encrypt_receive
        {
            get
            {
                return this.encrypt_receiveField;
            }
            set
            {
                this.encrypt_receiveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("encryption_key_setting")]
        public ENCRYPTION_KEY_ENTRY[] encryption_key_setting
        {
            get
            {
                return this.encryption_key_settingField;
            }
            set
            {
                this.encryption_key_settingField = value;
            }
        }

        /// <remarks/>
        public NUMBER_DISPLAY_ENTRY number_display
        {
            get
            {
                return this.number_displayField;
            }
            set
            {
                this.number_displayField = value;
            }
        }

        /// <remarks/>
        public ECM_TX_ENTRY ecm_tx
        {
            get
            {
                return this.ecm_txField;
            }
            set
            {
                this.ecm_txField = value;
            }
        }

        /// <remarks/>
        public TX_START_SPEED_ENTRY tx_start_speed
        {
            get
            {
                return this.tx_start_speedField;
            }
            set
            {
                this.tx_start_speedField = value;
            }
        }

        /// <remarks/>
        public ECM_RX_ENTRY ecm_rx
        {
            get
            {
                return this.ecm_rxField;
            }
            set
            {
                this.ecm_rxField = value;
            }
        }

        /// <remarks/>
        public RX_START_SPEED_ENTRY rx_start_speed
        {
            get
            {
                return this.rx_start_speedField;
            }
            set
            {
                this.rx_start_speedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class OUTPUT_SETTING_ENTRY
    {

        private OUTPUT_BIN_TYPE port_1_outputField;

        private bool port_1_outputFieldSpecified;

        private OUTPUT_BIN_TYPE port_2_outputField;

        private bool port_2_outputFieldSpecified;

        /// <remarks/>
        public OUTPUT_BIN_TYPE port_1_output
        {
            get
            {
                return this.port_1_outputField;
            }
            set
            {
                this.port_1_outputField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_1_outputSpecified
        {
            get
            {
                return this.port_1_outputFieldSpecified;
            }
            set
            {
                this.port_1_outputFieldSpecified = value;
            }
        }

        /// <remarks/>
        public OUTPUT_BIN_TYPE port_2_output
        {
            get
            {
                return this.port_2_outputField;
            }
            set
            {
                this.port_2_outputField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_2_outputSpecified
        {
            get
            {
                return this.port_2_outputFieldSpecified;
            }
            set
            {
                this.port_2_outputFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class TTI_SETTING_ENTRY
    {

        private ON_OFF_TYPE ttiField;

        private bool ttiFieldSpecified;

        private TTI_POSITION_TYPE tti_positionField;

        private bool tti_positionFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE tti
        {
            get
            {
                return this.ttiField;
            }
            set
            {
                this.ttiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ttiSpecified
        {
            get
            {
                return this.ttiFieldSpecified;
            }
            set
            {
                this.ttiFieldSpecified = value;
            }
        }

        /// <remarks/>
        public TTI_POSITION_TYPE tti_position
        {
            get
            {
                return this.tti_positionField;
            }
            set
            {
                this.tti_positionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tti_positionSpecified
        {
            get
            {
                return this.tti_positionFieldSpecified;
            }
            set
            {
                this.tti_positionFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class LOCAL_FAX_NAME_ENTRY
    {

        private string port_1_local_fax_nameField;

        private string port_2_local_fax_nameField;

        /// <remarks/>
        public string port_1_local_fax_name
        {
            get
            {
                return this.port_1_local_fax_nameField;
            }
            set
            {
                this.port_1_local_fax_nameField = value;
            }
        }

        /// <remarks/>
        public string port_2_local_fax_name
        {
            get
            {
                return this.port_2_local_fax_nameField;
            }
            set
            {
                this.port_2_local_fax_nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class LOCAL_FAX_NAME_FOR_COMMUNICATION_ENTRY
    {

        private string port_1_local_fax_name_for_communicationField;

        private string port_2_local_fax_name_for_communicationField;

        /// <remarks/>
        public string port_1_local_fax_name_for_communication
        {
            get
            {
                return this.port_1_local_fax_name_for_communicationField;
            }
            set
            {
                this.port_1_local_fax_name_for_communicationField = value;
            }
        }

        /// <remarks/>
        public string port_2_local_fax_name_for_communication
        {
            get
            {
                return this.port_2_local_fax_name_for_communicationField;
            }
            set
            {
                this.port_2_local_fax_name_for_communicationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FAX_COMMON_SETTING_ENTRY
    {

        private LOCAL_FAX_NAME_FOR_COMMUNICATION_ENTRY local_fax_name_for_communicationField;

        private LOCAL_FAX_NAME_ENTRY local_fax_nameField;

        private FAX_MEDIA_TYPE fax_media_typeField;

        private bool fax_media_typeFieldSpecified;

        private ON_OFF_TYPE use_mp_trayField;

        private bool use_mp_trayFieldSpecified;

        private REDUCE_RX_SIZE_TYPE reduce_rx_sizeField;

        private bool reduce_rx_sizeFieldSpecified;

        private ON_OFF_TYPE _2in1_receiveField;

        private bool _2in1_receiveFieldSpecified;

        private ON_OFF_TYPE duplex_receiveField;

        private bool duplex_receiveFieldSpecified;

        private ON_OFF_TYPE receive_date_timeField;

        private bool receive_date_timeFieldSpecified;

        private TTI_SETTING_ENTRY tti_settingField;

        private OUTPUT_SETTING_ENTRY output_settingField;

        private ON_OFF_TYPE using_department_nameField;

        private bool using_department_nameFieldSpecified;

        private ON_OFF_TYPE receive_bulk_printField;

        private bool receive_bulk_printFieldSpecified;

        /// <remarks/>
        public LOCAL_FAX_NAME_FOR_COMMUNICATION_ENTRY local_fax_name_for_communication
        {
            get
            {
                return this.local_fax_name_for_communicationField;
            }
            set
            {
                this.local_fax_name_for_communicationField = value;
            }
        }

        /// <remarks/>
        public LOCAL_FAX_NAME_ENTRY local_fax_name
        {
            get
            {
                return this.local_fax_nameField;
            }
            set
            {
                this.local_fax_nameField = value;
            }
        }

        /// <remarks/>
        public FAX_MEDIA_TYPE fax_media_type
        {
            get
            {
                return this.fax_media_typeField;
            }
            set
            {
                this.fax_media_typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_media_typeSpecified
        {
            get
            {
                return this.fax_media_typeFieldSpecified;
            }
            set
            {
                this.fax_media_typeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE use_mp_tray
        {
            get
            {
                return this.use_mp_trayField;
            }
            set
            {
                this.use_mp_trayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool use_mp_traySpecified
        {
            get
            {
                return this.use_mp_trayFieldSpecified;
            }
            set
            {
                this.use_mp_trayFieldSpecified = value;
            }
        }

        /// <remarks/>
        public REDUCE_RX_SIZE_TYPE reduce_rx_size
        {
            get
            {
                return this.reduce_rx_sizeField;
            }
            set
            {
                this.reduce_rx_sizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reduce_rx_sizeSpecified
        {
            get
            {
                return this.reduce_rx_sizeFieldSpecified;
            }
            set
            {
                this.reduce_rx_sizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE _2in1_receive
        {
            get
            {
                return this._2in1_receiveField;
            }
            set
            {
                this._2in1_receiveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _2in1_receiveSpecified
        {
            get
            {
                return this._2in1_receiveFieldSpecified;
            }
            set
            {
                this._2in1_receiveFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE duplex_receive
        {
            get
            {
                return this.duplex_receiveField;
            }
            set
            {
                this.duplex_receiveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_receiveSpecified
        {
            get
            {
                return this.duplex_receiveFieldSpecified;
            }
            set
            {
                this.duplex_receiveFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE receive_date_time
        {
            get
            {
                return this.receive_date_timeField;
            }
            set
            {
                this.receive_date_timeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receive_date_timeSpecified
        {
            get
            {
                return this.receive_date_timeFieldSpecified;
            }
            set
            {
                this.receive_date_timeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public TTI_SETTING_ENTRY tti_setting
        {
            get
            {
                return this.tti_settingField;
            }
            set
            {
                this.tti_settingField = value;
            }
        }

        /// <remarks/>
        public OUTPUT_SETTING_ENTRY output_setting
        {
            get
            {
                return this.output_settingField;
            }
            set
            {
                this.output_settingField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE using_department_name
        {
            get
            {
                return this.using_department_nameField;
            }
            set
            {
                this.using_department_nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool using_department_nameSpecified
        {
            get
            {
                return this.using_department_nameFieldSpecified;
            }
            set
            {
                this.using_department_nameFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE receive_bulk_print
        {
            get
            {
                return this.receive_bulk_printField;
            }
            set
            {
                this.receive_bulk_printField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receive_bulk_printSpecified
        {
            get
            {
                return this.receive_bulk_printFieldSpecified;
            }
            set
            {
                this.receive_bulk_printFieldSpecified = value;
            }
        }
    }

}
