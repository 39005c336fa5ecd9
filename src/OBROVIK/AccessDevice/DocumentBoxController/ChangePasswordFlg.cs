namespace OBROVIK.AccessDevice.DocumentBoxController {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cydalio.co.jp/ns/falcon3/")]
    public enum ChangePasswordFlg {
        
        @true,
        
        @false,
    }
}
