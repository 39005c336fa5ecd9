using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting", IsNullable=false)]
    public class get_service_informationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FUNCTION_KEY_ASSIGN_ITEM_INFORMATION_ENTRY {
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY function_key1Field;
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY function_key2Field;
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY function_key3Field;
        
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY function_key1 {
            get {
                return this.function_key1Field;
            }
            set {
                this.function_key1Field = value;
            }
        }

        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY function_key2 {
            get {
                return this.function_key2Field;
            }
            set {
                this.function_key2Field = value;
            }
        }

        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY function_key3 {
            get {
                return this.function_key3Field;
            }
            set {
                this.function_key3Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FUNCTION_KEY_ASSIGN_ITEM_ENTRY {
        
        private FUNCTION_KEY_ASSIGN_ITEM_TYPE item_typeField;
        
        private bool item_typeFieldSpecified;
        
        private int program_idField;
        
        private bool program_idFieldSpecified;
        
        private string application_idField;
        
        private ON_OFF_TYPE optionField;
        
        private bool optionFieldSpecified;
        
        public FUNCTION_KEY_ASSIGN_ITEM_TYPE item_type {
            get {
                return this.item_typeField;
            }
            set {
                this.item_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool item_typeSpecified {
            get {
                return this.item_typeFieldSpecified;
            }
            set {
                this.item_typeFieldSpecified = value;
            }
        }
        
        public int program_id {
            get {
                return this.program_idField;
            }
            set {
                this.program_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool program_idSpecified {
            get {
                return this.program_idFieldSpecified;
            }
            set {
                this.program_idFieldSpecified = value;
            }
        }
        
        public string application_id {
            get {
                return this.application_idField;
            }
            set {
                this.application_idField = value;
            }
        }
        
        public ON_OFF_TYPE option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool optionSpecified {
            get {
                return this.optionFieldSpecified;
            }
            set {
                this.optionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FUNCTION_KEY_ASSIGN_ITEM_INFORMATION_CAPABILITY_ENTRY {
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key1Field;
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key2Field;
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key3Field;
        
        [System.Xml.Serialization.XmlElementAttribute("function_key1")]
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key1 {
            get {
                return this.function_key1Field;
            }
            set {
                this.function_key1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("function_key2")]
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key2 {
            get {
                return this.function_key2Field;
            }
            set {
                this.function_key2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("function_key3")]
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key3 {
            get {
                return this.function_key3Field;
            }
            set {
                this.function_key3Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class NUMERIC_KEYS_DISPLAY_MODE_ENTRY {
        
        private ON_OFF_TYPE display_mode_copyField;
        
        private bool display_mode_copyFieldSpecified;
        
        private ON_OFF_TYPE display_mode_hypasField;
        
        private bool display_mode_hypasFieldSpecified;
        
        private NUMERIC_KEY_DISPLAY_LAYOUT_TYPE display_layoutField;
        
        private bool display_layoutFieldSpecified;
        
        public ON_OFF_TYPE display_mode_copy {
            get {
                return this.display_mode_copyField;
            }
            set {
                this.display_mode_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_mode_copySpecified {
            get {
                return this.display_mode_copyFieldSpecified;
            }
            set {
                this.display_mode_copyFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE display_mode_hypas {
            get {
                return this.display_mode_hypasField;
            }
            set {
                this.display_mode_hypasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_mode_hypasSpecified {
            get {
                return this.display_mode_hypasFieldSpecified;
            }
            set {
                this.display_mode_hypasFieldSpecified = value;
            }
        }
        
        public NUMERIC_KEY_DISPLAY_LAYOUT_TYPE display_layout {
            get {
                return this.display_layoutField;
            }
            set {
                this.display_layoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_layoutSpecified {
            get {
                return this.display_layoutFieldSpecified;
            }
            set {
                this.display_layoutFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class HOME_MENU_ITEM_INFORMATION_ENTRY {
        
        private HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_areaField;
        
        private HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_areaField;
        
        private HOME_MENU_BACKGROUND_IMAGE_TYPE background_imageField;
        
        private bool background_imageFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("main_functionality_area_item", IsNullable=false)]
        public HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_area {
            get {
                return this.main_functionality_areaField;
            }
            set {
                this.main_functionality_areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("utility_area_item", IsNullable=false)]
        public HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_area {
            get {
                return this.utility_areaField;
            }
            set {
                this.utility_areaField = value;
            }
        }
        
        public HOME_MENU_BACKGROUND_IMAGE_TYPE background_image {
            get {
                return this.background_imageField;
            }
            set {
                this.background_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_imageSpecified {
            get {
                return this.background_imageFieldSpecified;
            }
            set {
                this.background_imageFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY {
        
        private HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE item_typeField;
        
        private int program_idField;
        
        private bool program_idFieldSpecified;
        
        private string application_idField;
        
        private ON_OFF_TYPE optionField;
        
        private bool optionFieldSpecified;
        
        public HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE item_type {
            get {
                return this.item_typeField;
            }
            set {
                this.item_typeField = value;
            }
        }
        
        public int program_id {
            get {
                return this.program_idField;
            }
            set {
                this.program_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool program_idSpecified {
            get {
                return this.program_idFieldSpecified;
            }
            set {
                this.program_idFieldSpecified = value;
            }
        }
        
        public string application_id {
            get {
                return this.application_idField;
            }
            set {
                this.application_idField = value;
            }
        }
        
        public ON_OFF_TYPE option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool optionSpecified {
            get {
                return this.optionFieldSpecified;
            }
            set {
                this.optionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class HOME_MENU_UTILITY_AREA_ITEM_ENTRY {
        
        private HOME_MENU_UTILITY_ITEM_TYPE item_typeField;
        
        public HOME_MENU_UTILITY_ITEM_TYPE item_type {
            get {
                return this.item_typeField;
            }
            set {
                this.item_typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY {
        
        private HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_areaField;
        
        private HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_areaField;
        
        private HOME_MENU_BACKGROUND_IMAGE_TYPE[] background_imageField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("main_functionality_area_item", IsNullable=false)]
        public HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_area {
            get {
                return this.main_functionality_areaField;
            }
            set {
                this.main_functionality_areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("utility_area_item", IsNullable=false)]
        public HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_area {
            get {
                return this.utility_areaField;
            }
            set {
                this.utility_areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("background_image")]
        public HOME_MENU_BACKGROUND_IMAGE_TYPE[] background_image {
            get {
                return this.background_imageField;
            }
            set {
                this.background_imageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_ERROR_INFORMATION_ENTRY {
        
        private DIGITAL_NOTE_INFORMATION_ENTRY informationField;
        
        private RESULT_CODE_TYPE resultField;
        
        public DIGITAL_NOTE_INFORMATION_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_INFORMATION_ENTRY {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int priorityField;
        
        private bool priorityFieldSpecified;
        
        private DIGITAL_NOTE_DISPLAY_AREA_TYPE display_areaField;
        
        private bool display_areaFieldSpecified;
        
        private DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] panel_display_targetField;
        
        private DIGITAL_NOTE_DATA_TYPE data_typeField;
        
        private bool data_typeFieldSpecified;
        
        private ON_OFF_TYPE showing_information_boardField;
        
        private bool showing_information_boardFieldSpecified;
        
        private DIGITAL_NOTE_MESSAGE_ENTRY message_informationField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
            }
        }
        
        public DIGITAL_NOTE_DISPLAY_AREA_TYPE display_area {
            get {
                return this.display_areaField;
            }
            set {
                this.display_areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_areaSpecified {
            get {
                return this.display_areaFieldSpecified;
            }
            set {
                this.display_areaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("panel_display_target")]
        public DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE[] panel_display_target {
            get {
                return this.panel_display_targetField;
            }
            set {
                this.panel_display_targetField = value;
            }
        }
        
        public DIGITAL_NOTE_DATA_TYPE data_type {
            get {
                return this.data_typeField;
            }
            set {
                this.data_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool data_typeSpecified {
            get {
                return this.data_typeFieldSpecified;
            }
            set {
                this.data_typeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE showing_information_board {
            get {
                return this.showing_information_boardField;
            }
            set {
                this.showing_information_boardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showing_information_boardSpecified {
            get {
                return this.showing_information_boardFieldSpecified;
            }
            set {
                this.showing_information_boardFieldSpecified = value;
            }
        }
        
        public DIGITAL_NOTE_MESSAGE_ENTRY message_information {
            get {
                return this.message_informationField;
            }
            set {
                this.message_informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_MESSAGE_ENTRY {
        
        private string titleField;
        
        private string bodyField;
        
        private DATE_TIME_ENTRY last_updateField;
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        public DATE_TIME_ENTRY last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SHORTCUT_SETTING_PARAMETER_ENTRY {
        
        private uint idField;
        
        private int using_stringField;
        
        private uint numericalField;
        
        private string stringField;
        
        public uint id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int using_string {
            get {
                return this.using_stringField;
            }
            set {
                this.using_stringField = value;
            }
        }
        
        public uint numerical {
            get {
                return this.numericalField;
            }
            set {
                this.numericalField = value;
            }
        }
        
        public string @string {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SHORTCUT_SETTING_ENTRY {
        
        private string nameField;
        
        private SHORTCUT_SETTING_PARAMETER_ENTRY[] parameterField;
        
        private SHORTCUT_FUNCTION_TYPE functionField;
        
        private bool functionFieldSpecified;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public SHORTCUT_SETTING_PARAMETER_ENTRY[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
        
        public SHORTCUT_FUNCTION_TYPE function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool functionSpecified {
            get {
                return this.functionFieldSpecified;
            }
            set {
                this.functionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class PANEL_SHORTCUT_SETTING_ENTRY {
        
        private SHORTCUT_SETTING_ENTRY[] copyField;
        
        private SHORTCUT_SETTING_ENTRY[] sendField;
        
        private SHORTCUT_SETTING_ENTRY[] box_storeField;
        
        private SHORTCUT_SETTING_ENTRY[] box_printField;
        
        private SHORTCUT_SETTING_ENTRY[] box_sendField;
        
        private SHORTCUT_SETTING_ENTRY[] faxField;
        
        [System.Xml.Serialization.XmlElementAttribute("copy")]
        public SHORTCUT_SETTING_ENTRY[] copy {
            get {
                return this.copyField;
            }
            set {
                this.copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("send")]
        public SHORTCUT_SETTING_ENTRY[] send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_store")]
        public SHORTCUT_SETTING_ENTRY[] box_store {
            get {
                return this.box_storeField;
            }
            set {
                this.box_storeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_print")]
        public SHORTCUT_SETTING_ENTRY[] box_print {
            get {
                return this.box_printField;
            }
            set {
                this.box_printField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_send")]
        public SHORTCUT_SETTING_ENTRY[] box_send {
            get {
                return this.box_sendField;
            }
            set {
                this.box_sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fax")]
        public SHORTCUT_SETTING_ENTRY[] fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FAX_QUICK_SETUP_ENTRY {
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_sizeField;
        
        private bool original_sizeFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE _2_side_book_originalField;
        
        private bool _2_side_book_originalFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE sending_sizeField;
        
        private bool sending_sizeFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_orientationField;
        
        private bool original_orientationFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE densityField;
        
        private bool densityFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_imageField;
        
        private bool original_imageFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE fax_tx_resolutionField;
        
        private bool fax_tx_resolutionFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE zoomField;
        
        private bool zoomFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE continuous_scanField;
        
        private bool continuous_scanFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE quiet_modeField;
        
        private bool quiet_modeFieldSpecified;
        
        public PANEL_QUICK_SETUP_KEY_TYPE original_size {
            get {
                return this.original_sizeField;
            }
            set {
                this.original_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_sizeSpecified {
            get {
                return this.original_sizeFieldSpecified;
            }
            set {
                this.original_sizeFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE _2_side_book_original {
            get {
                return this._2_side_book_originalField;
            }
            set {
                this._2_side_book_originalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _2_side_book_originalSpecified {
            get {
                return this._2_side_book_originalFieldSpecified;
            }
            set {
                this._2_side_book_originalFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE sending_size {
            get {
                return this.sending_sizeField;
            }
            set {
                this.sending_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_sizeSpecified {
            get {
                return this.sending_sizeFieldSpecified;
            }
            set {
                this.sending_sizeFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE original_orientation {
            get {
                return this.original_orientationField;
            }
            set {
                this.original_orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_orientationSpecified {
            get {
                return this.original_orientationFieldSpecified;
            }
            set {
                this.original_orientationFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified {
            get {
                return this.densityFieldSpecified;
            }
            set {
                this.densityFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE original_image {
            get {
                return this.original_imageField;
            }
            set {
                this.original_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_imageSpecified {
            get {
                return this.original_imageFieldSpecified;
            }
            set {
                this.original_imageFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE fax_tx_resolution {
            get {
                return this.fax_tx_resolutionField;
            }
            set {
                this.fax_tx_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_tx_resolutionSpecified {
            get {
                return this.fax_tx_resolutionFieldSpecified;
            }
            set {
                this.fax_tx_resolutionFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoomSpecified {
            get {
                return this.zoomFieldSpecified;
            }
            set {
                this.zoomFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE continuous_scan {
            get {
                return this.continuous_scanField;
            }
            set {
                this.continuous_scanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scanSpecified {
            get {
                return this.continuous_scanFieldSpecified;
            }
            set {
                this.continuous_scanFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE quiet_mode {
            get {
                return this.quiet_modeField;
            }
            set {
                this.quiet_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quiet_modeSpecified {
            get {
                return this.quiet_modeFieldSpecified;
            }
            set {
                this.quiet_modeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BOX_SEND_QUICK_SETUP_ENTRY {
        
        private PANEL_QUICK_SETUP_KEY_TYPE sending_sizeField;
        
        private bool sending_sizeFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE fax_tx_resolutionField;
        
        private bool fax_tx_resolutionFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE delete_after_transmittedField;
        
        private bool delete_after_transmittedFieldSpecified;
        
        public PANEL_QUICK_SETUP_KEY_TYPE sending_size {
            get {
                return this.sending_sizeField;
            }
            set {
                this.sending_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_sizeSpecified {
            get {
                return this.sending_sizeFieldSpecified;
            }
            set {
                this.sending_sizeFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE fax_tx_resolution {
            get {
                return this.fax_tx_resolutionField;
            }
            set {
                this.fax_tx_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_tx_resolutionSpecified {
            get {
                return this.fax_tx_resolutionFieldSpecified;
            }
            set {
                this.fax_tx_resolutionFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified {
            get {
                return this.file_formatFieldSpecified;
            }
            set {
                this.file_formatFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE delete_after_transmitted {
            get {
                return this.delete_after_transmittedField;
            }
            set {
                this.delete_after_transmittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_after_transmittedSpecified {
            get {
                return this.delete_after_transmittedFieldSpecified;
            }
            set {
                this.delete_after_transmittedFieldSpecified = value;
            }
        }
    }
}
