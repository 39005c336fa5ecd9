using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using IMAGE_FILE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.IMAGE_FILE_FORMAT_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
    public class retrieve_imageResponse
    {
        private RESULT_CODE_TYPE resultField;

        private IMAGE_FILE_FORMAT_TYPE file_typeField;

        private bool file_typeFieldSpecified;

        private int file_sizeField;

        private bool file_sizeFieldSpecified;

        private BINARY_DATA_TYPE image_dataField;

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

        public IMAGE_FILE_FORMAT_TYPE file_type
        {
            get
            {
                return this.file_typeField;
            }
            set
            {
                this.file_typeField = value;
            }
        }

        [XmlIgnore]
        public bool file_typeSpecified
        {
            get
            {
                return this.file_typeFieldSpecified;
            }
            set
            {
                this.file_typeFieldSpecified = value;
            }
        }

        public int file_size
        {
            get
            {
                return this.file_sizeField;
            }
            set
            {
                this.file_sizeField = value;
            }
        }

        [XmlIgnore]
        public bool file_sizeSpecified
        {
            get
            {
                return this.file_sizeFieldSpecified;
            }
            set
            {
                this.file_sizeFieldSpecified = value;
            }
        }

        public BINARY_DATA_TYPE image_data
        {
            get
            {
                return this.image_dataField;
            }
            set
            {
                this.image_dataField = value;
            }
        }
    }
}
