using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class JOB_CHILD_ELEMENT_IFAX_CAPABILITY_ENTRY
    {
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY addressField;

        private IFAX_MODE_TYPE_CAPABILITY_ENTRY modeField;

        private IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY send_resolutionField;

        private IFAX_IMAGE_FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_formatField;

        private IFAX_SENDING_SIZE_TYPE_CAPABILITY_ENTRY file_sizeField;

        private SENDING_MODE_TYPE_CAPABILITY_ENTRY sending_modeField;

        private int max_occurrenceField;

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY address
        {
            get
            {
                return addressField;
            }
            set
            {
                addressField = value;
            }
        }

        public IFAX_MODE_TYPE_CAPABILITY_ENTRY mode
        {
            get
            {
                return modeField;
            }
            set
            {
                modeField = value;
            }
        }

        public IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY send_resolution
        {
            get
            {
                return send_resolutionField;
            }
            set
            {
                send_resolutionField = value;
            }
        }

        public IFAX_IMAGE_FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_format
        {
            get
            {
                return file_formatField;
            }
            set
            {
                file_formatField = value;
            }
        }

        public IFAX_SENDING_SIZE_TYPE_CAPABILITY_ENTRY file_size
        {
            get
            {
                return file_sizeField;
            }
            set
            {
                file_sizeField = value;
            }
        }

        public SENDING_MODE_TYPE_CAPABILITY_ENTRY sending_mode
        {
            get
            {
                return sending_modeField;
            }
            set
            {
                sending_modeField = value;
            }
        }

        public int max_occurrence
        {
            get
            {
                return max_occurrenceField;
            }
            set
            {
                max_occurrenceField = value;
            }
        }
    }
}
