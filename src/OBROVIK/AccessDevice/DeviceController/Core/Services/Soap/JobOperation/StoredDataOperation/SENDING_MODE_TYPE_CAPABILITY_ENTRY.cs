using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using SENDING_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.SENDING_MODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class SENDING_MODE_TYPE_CAPABILITY_ENTRY
    {
        private SENDING_MODE_TYPE[] sending_modeField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("sending_mode")]
        public SENDING_MODE_TYPE[] sending_mode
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
