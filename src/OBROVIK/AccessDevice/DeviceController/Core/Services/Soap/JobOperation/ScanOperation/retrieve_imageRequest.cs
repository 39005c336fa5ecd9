using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation", IsNullable = false)]
    public class retrieve_imageRequest
    {
        private string operation_idField;

        private OPERATION_TYPE operation_typeField;

        private bool operation_typeFieldSpecified;

        public string operation_id
        {
            get
            {
                return this.operation_idField;
            }
            set
            {
                this.operation_idField = value;
            }
        }

        public OPERATION_TYPE operation_type
        {
            get
            {
                return this.operation_typeField;
            }
            set
            {
                this.operation_typeField = value;
            }
        }

        [XmlIgnore]
        public bool operation_typeSpecified
        {
            get
            {
                return this.operation_typeFieldSpecified;
            }
            set
            {
                this.operation_typeFieldSpecified = value;
            }
        }
    }
}
