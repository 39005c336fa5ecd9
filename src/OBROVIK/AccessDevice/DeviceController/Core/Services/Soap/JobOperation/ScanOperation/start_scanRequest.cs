using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation", IsNullable = false)]
    public class start_scanRequest
    {
        private string operation_idField;

        private SCAN_IMAGE_CONFIGURATION_ENTRY scan_image_configurationField;

        private ORIGINAL_CONFIGURATION_ENTRY original_configurationField;

        private OUTPUT_IMAGE_CONFIGURATION_ENTRY output_image_configurationField;

        public string operation_id
        {
            get
            {
                return this.operation_idField;
            }
            set
            {
                this.operation_idField = value;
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
