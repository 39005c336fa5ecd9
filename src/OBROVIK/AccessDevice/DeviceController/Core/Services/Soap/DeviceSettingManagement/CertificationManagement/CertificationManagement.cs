using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable = false)]
    public class create_csrRequest
    {

        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        private CREATE_CSR_ENTRY informationField;

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
        {
            get
            {
                return this.installation_areaField;
            }
            set
            {
                this.installation_areaField = value;
            }
        }

        public CREATE_CSR_ENTRY information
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class create_csrResponse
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable = false)]
    public class update_csrRequest
    {

        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        private CREATE_CSR_ENTRY informationField;

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
        {
            get
            {
                return this.installation_areaField;
            }
            set
            {
                this.installation_areaField = value;
            }
        }

        public CREATE_CSR_ENTRY information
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class update_csrResponse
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable = false)]
    public class delete_csrRequest
    {

        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
        {
            get
            {
                return this.installation_areaField;
            }
            set
            {
                this.installation_areaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class delete_csrResponse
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable = false)]
    public class export_csrRequest
    {

        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
        {
            get
            {
                return this.installation_areaField;
            }
            set
            {
                this.installation_areaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class export_csrResponse
    {

        private RESULT_CODE_TYPE resultField;

        private BINARY_DATA_TYPE dataField;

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

        public BINARY_DATA_TYPE data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }
}
