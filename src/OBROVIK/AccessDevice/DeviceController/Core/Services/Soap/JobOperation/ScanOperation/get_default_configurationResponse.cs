using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
    public class get_default_configurationResponse
    {
        private RESULT_CODE_TYPE resultField;

        private SCAN_IMAGE_CONFIGURATION_ENTRY scan_image_configurationField;

        private ORIGINAL_CONFIGURATION_ENTRY original_configurationField;

        private OUTPUT_IMAGE_CONFIGURATION_ENTRY output_image_configurationField;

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

        public SCAN_IMAGE_CONFIGURATION_ENTRY scan_image_configuration
        {
            get
            {
                return this.scan_image_configurationField;
            }
            set
            {
                this.scan_image_configurationField = value;
            }
        }

        public ORIGINAL_CONFIGURATION_ENTRY original_configuration
        {
            get
            {
                return this.original_configurationField;
            }
            set
            {
                this.original_configurationField = value;
            }
        }

        public OUTPUT_IMAGE_CONFIGURATION_ENTRY output_image_configuration
        {
            get
            {
                return this.output_image_configurationField;
            }
            set
            {
                this.output_image_configurationField = value;
            }
        }
    }
}
