using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [GeneratedCode("xsd", "4.0.30319.17929"), DebuggerStepThrough, System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation"), System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
    public class close_sessionResponse
    {
        private RESULT_CODE_TYPE resultField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }
}
