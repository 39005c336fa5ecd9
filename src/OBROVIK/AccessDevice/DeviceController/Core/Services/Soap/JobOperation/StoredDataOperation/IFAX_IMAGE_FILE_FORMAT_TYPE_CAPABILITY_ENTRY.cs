using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using IFAX_IMAGE_FILE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.IFAX_IMAGE_FILE_FORMAT_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class IFAX_IMAGE_FILE_FORMAT_TYPE_CAPABILITY_ENTRY
    {
        private IFAX_IMAGE_FILE_FORMAT_TYPE[] ifax_image_file_formatField;

        private READ_WRITE_TYPE read_writeField;

        [XmlElement("ifax_image_file_format")]
        public IFAX_IMAGE_FILE_FORMAT_TYPE[] ifax_image_file_format
        {
            get
            {
                return ifax_image_file_formatField;
            }
            set
            {
                ifax_image_file_formatField = value;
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
