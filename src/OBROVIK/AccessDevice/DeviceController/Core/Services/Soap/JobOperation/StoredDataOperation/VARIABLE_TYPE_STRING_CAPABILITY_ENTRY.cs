using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using CHARACTER_INPUT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CHARACTER_INPUT_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
    {
        private int min_lengthField;

        private int max_lengthField;

        private CHARACTER_INPUT_TYPE character_input_typeField;

        private READ_WRITE_TYPE read_writeField;

        public int min_length
        {
            get
            {
                return min_lengthField;
            }
            set
            {
                min_lengthField = value;
            }
        }

        public int max_length
        {
            get
            {
                return max_lengthField;
            }
            set
            {
                max_lengthField = value;
            }
        }

        public CHARACTER_INPUT_TYPE character_input_type
        {
            get
            {
                return character_input_typeField;
            }
            set
            {
                character_input_typeField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return read_writeField;
            }
            set
            {
                read_writeField = value;
            }
        }
    }
}
