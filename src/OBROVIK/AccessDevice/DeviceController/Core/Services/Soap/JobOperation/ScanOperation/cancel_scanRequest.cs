using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation", IsNullable = false)]
    public class cancel_scanRequest
    {
        private string operation_idField;

        private int job_idField;

        private bool job_idFieldSpecified;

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

        public int job_id
        {
            get
            {
                return this.job_idField;
            }
            set
            {
                this.job_idField = value;
            }
        }

        [XmlIgnore]
        public bool job_idSpecified
        {
            get
            {
                return this.job_idFieldSpecified;
            }
            set
            {
                this.job_idFieldSpecified = value;
            }
        }
    }
}
