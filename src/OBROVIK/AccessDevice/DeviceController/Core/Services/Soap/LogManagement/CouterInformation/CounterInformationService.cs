namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.CouterInformation
{
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using System.Xml.Serialization;

    public interface ICounterInformationService
    {
        get_counterResponse get_counter(get_counterRequest get_counterRequest);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CounterInformationService : SoapClientService, ICounterInformationService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information";

        const string prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; }

        public CounterInformationService() : base(string.Format("http://{0}{1}", "127.0.0.1:9090", "/ws/km-wsdl/log/counter_information"))
        {
        }

        [return: XmlElementAttribute("get_counterResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information")]
        public get_counterResponse get_counter([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information")] get_counterRequest get_counterRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_counter", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "counter_type", get_counterRequest.counter_type);
            return (get_counterResponse)Invoke(request, typeof(get_counterResponse));
        }
    }
}
