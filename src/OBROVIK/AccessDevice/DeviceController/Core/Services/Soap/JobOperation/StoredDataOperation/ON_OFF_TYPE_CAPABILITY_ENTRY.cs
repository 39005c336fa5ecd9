using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class ON_OFF_TYPE_CAPABILITY_ENTRY
    {
        private ON_OFF_TYPE[] on_offField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("on_off")]
        public ON_OFF_TYPE[] on_off
        {
            get
            {
                return on_offField;
            }
            set
            {
                on_offField = value;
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
