using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", IsNullable = false)]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    public class get_service_informationRequest
    {
    }
}
