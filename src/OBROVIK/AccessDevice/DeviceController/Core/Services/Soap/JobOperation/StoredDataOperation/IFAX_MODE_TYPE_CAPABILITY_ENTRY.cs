using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using IFAX_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.IFAX_MODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class IFAX_MODE_TYPE_CAPABILITY_ENTRY
    {
        private IFAX_MODE_TYPE[] ifax_modeField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("ifax_mode")]
        public IFAX_MODE_TYPE[] ifax_mode
        {
            get
            {
                return ifax_modeField;
            }
            set
            {
                ifax_modeField = value;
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
