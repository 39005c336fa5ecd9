using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class USE_FILE_SETTING_FOR_SENDING_CAPABILITY_ENTRY
    {
        private ON_OFF_TYPE_CAPABILITY_ENTRY exposure_levelField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY original_imageField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY color_modeField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY sharpness_settingField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY background_exposure_settingField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_throughField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY send_scan_resolutionField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY contrastField;

        public ON_OFF_TYPE_CAPABILITY_ENTRY exposure_level
        {
            get
            {
                return exposure_levelField;
            }
            set
            {
                exposure_levelField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY original_image
        {
            get
            {
                return original_imageField;
            }
            set
            {
                original_imageField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY color_mode
        {
            get
            {
                return color_modeField;
            }
            set
            {
                color_modeField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY sharpness_setting
        {
            get
            {
                return sharpness_settingField;
            }
            set
            {
                sharpness_settingField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY background_exposure_setting
        {
            get
            {
                return background_exposure_settingField;
            }
            set
            {
                background_exposure_settingField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_through
        {
            get
            {
                return prevent_bleed_throughField;
            }
            set
            {
                prevent_bleed_throughField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY send_scan_resolution
        {
            get
            {
                return send_scan_resolutionField;
            }
            set
            {
                send_scan_resolutionField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY contrast
        {
            get
            {
                return contrastField;
            }
            set
            {
                contrastField = value;
            }
        }
    }
}
