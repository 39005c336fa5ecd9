using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation", IsNullable = false)]
    public class open_sessionRequest
    {
        private HOST_INFORMATION_ENTRY informationField;

        public HOST_INFORMATION_ENTRY information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }
    }
}
