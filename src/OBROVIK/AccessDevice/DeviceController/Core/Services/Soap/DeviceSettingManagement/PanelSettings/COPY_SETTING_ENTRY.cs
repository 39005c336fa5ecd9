using COLOR_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.COLOR_MODE_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COPY_SETTING_ENTRY
    {
        private COLOR_MODE_TYPE color_modeField;

        private bool color_modeFieldSpecified;

        private SINGLE_COLOR_MODE_TYPE single_color_copy_settingField;

        private bool single_color_copy_settingFieldSpecified;

        private SINGLE_COLOR_MODE_TYPE[] two_color_copy_settingField;

        private ON_OFF_TYPE negative_imageField;

        private bool negative_imageFieldSpecified;

        private ON_OFF_TYPE mirror_imageField;

        private bool mirror_imageFieldSpecified;

        private ON_OFF_TYPE auto_image_rotationField;

        private bool auto_image_rotationFieldSpecified;

        private MEMO_PAGE_SETTING_ENTRY memo_page_settingField;

        private IMAGE_REPEAT_SETTING_ENTRY image_repeat_settingField;

        private POSTER_SETTING_ENTRY poster_settingField;

        private OHP_SETTING_ENTRY ohp_settingField;

        private REPEAT_COPY_SETTING_ENTRY repeat_copy_settingField;

        private HUE_ADJUSTMENT_SETTING_ENTRY hue_adjustment_settingField;

        private COLOR_BALANCE_SETTING_ENTRY color_balance_settingField;

        private ONE_TOUGH_QUALITY_SETTING_ENTRY one_touch_quality_settingField;

        private DOCUMENT_PROCESSOR_COPY_MODE_TYPE document_processor_copy_modeField;

        private bool document_processor_copy_modeFieldSpecified;

        private TABLE_COPY_MODE_TYPE table_copy_modeField;

        private bool table_copy_modeFieldSpecified;

        /// <remarks/>
        public COLOR_MODE_TYPE color_mode
        {
            get { return this.color_modeField; }
            set { this.color_modeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_modeSpecified
        {
            get { return this.color_modeFieldSpecified; }
            set { this.color_modeFieldSpecified = value; }
        }

        /// <remarks/>
        public SINGLE_COLOR_MODE_TYPE single_color_copy_setting
        {
            get { return this.single_color_copy_settingField; }
            set { this.single_color_copy_settingField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool single_color_copy_settingSpecified
        {
            get { return this.single_color_copy_settingFieldSpecified; }
            set { this.single_color_copy_settingFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("two_color_copy_setting")]
        public SINGLE_COLOR_MODE_TYPE[] two_color_copy_setting
        {
            get { return this.two_color_copy_settingField; }
            set { this.two_color_copy_settingField = value; }
        }

        /// <remarks/>
        public ON_OFF_TYPE negative_image
        {
            get { return this.negative_imageField; }
            set { this.negative_imageField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool negative_imageSpecified
        {
            get { return this.negative_imageFieldSpecified; }
            set { this.negative_imageFieldSpecified = value; }
        }

        /// <remarks/>
        public ON_OFF_TYPE mirror_image
        {
            get { return this.mirror_imageField; }
            set { this.mirror_imageField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mirror_imageSpecified
        {
            get { return this.mirror_imageFieldSpecified; }
            set { this.mirror_imageFieldSpecified = value; }
        }

        /// <remarks/>
        public ON_OFF_TYPE auto_image_rotation
        {
            get { return this.auto_image_rotationField; }
            set { this.auto_image_rotationField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_image_rotationSpecified
        {
            get { return this.auto_image_rotationFieldSpecified; }
            set { this.auto_image_rotationFieldSpecified = value; }
        }

        /// <remarks/>
        public MEMO_PAGE_SETTING_ENTRY memo_page_setting
        {
            get { return this.memo_page_settingField; }
            set { this.memo_page_settingField = value; }
        }

        /// <remarks/>
        public IMAGE_REPEAT_SETTING_ENTRY image_repeat_setting
        {
            get { return this.image_repeat_settingField; }
            set { this.image_repeat_settingField = value; }
        }

        /// <remarks/>
        public POSTER_SETTING_ENTRY poster_setting
        {
            get { return this.poster_settingField; }
            set { this.poster_settingField = value; }
        }

        /// <remarks/>
        public OHP_SETTING_ENTRY ohp_setting
        {
            get { return this.ohp_settingField; }
            set { this.ohp_settingField = value; }
        }

        /// <remarks/>
        public REPEAT_COPY_SETTING_ENTRY repeat_copy_setting
        {
            get { return this.repeat_copy_settingField; }
            set { this.repeat_copy_settingField = value; }
        }

        /// <remarks/>
        public HUE_ADJUSTMENT_SETTING_ENTRY hue_adjustment_setting
        {
            get { return this.hue_adjustment_settingField; }
            set { this.hue_adjustment_settingField = value; }
        }

        /// <remarks/>
        public COLOR_BALANCE_SETTING_ENTRY color_balance_setting
        {
            get { return this.color_balance_settingField; }
            set { this.color_balance_settingField = value; }
        }

        /// <remarks/>
        public ONE_TOUGH_QUALITY_SETTING_ENTRY one_touch_quality_setting
        {
            get { return this.one_touch_quality_settingField; }
            set { this.one_touch_quality_settingField = value; }
        }

        /// <remarks/>
        public DOCUMENT_PROCESSOR_COPY_MODE_TYPE document_processor_copy_mode
        {
            get { return this.document_processor_copy_modeField; }
            set { this.document_processor_copy_modeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_processor_copy_modeSpecified
        {
            get { return this.document_processor_copy_modeFieldSpecified; }
            set { this.document_processor_copy_modeFieldSpecified = value; }
        }

        /// <remarks/>
        public TABLE_COPY_MODE_TYPE table_copy_mode
        {
            get { return this.table_copy_modeField; }
            set { this.table_copy_modeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool table_copy_modeSpecified
        {
            get { return this.table_copy_modeFieldSpecified; }
            set { this.table_copy_modeFieldSpecified = value; }
        }
    }
}
