using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using IFAX_SENDING_SIZE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.IFAX_SENDING_SIZE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class IFAX_SENDING_SIZE_TYPE_CAPABILITY_ENTRY
    {
        private IFAX_SENDING_SIZE_TYPE[] ifax_sending_sizeField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("ifax_sending_size")]
        public IFAX_SENDING_SIZE_TYPE[] ifax_sending_size
        {
            get
            {
                return ifax_sending_sizeField;
            }
            set
            {
                ifax_sending_sizeField = value;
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
