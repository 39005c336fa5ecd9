using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class SENDING_REPORT_TYPE_CAPABILITY_ENTRY
    {
        private SENDING_REPORT_TYPE[] sending_reportField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("sending_report")]
        public SENDING_REPORT_TYPE[] sending_report
        {
            get
            {
                return sending_reportField;
            }
            set
            {
                sending_reportField = value;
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
