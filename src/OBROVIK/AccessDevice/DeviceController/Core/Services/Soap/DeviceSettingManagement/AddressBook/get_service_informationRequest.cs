namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book", IsNullable = false)]
    public class get_service_informationRequest
    {
    }
}
