using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY
    {
        private int min_valueField;

        private int max_valueField;

        private int stepField;

        private READ_WRITE_TYPE read_writeField;

        public int min_value
        {
            get
            {
                return min_valueField;
            }
            set
            {
                min_valueField = value;
            }
        }

        public int max_value
        {
            get
            {
                return max_valueField;
            }
            set
            {
                max_valueField = value;
            }
        }

        public int step
        {
            get
            {
                return stepField;
            }
            set
            {
                stepField = value;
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
