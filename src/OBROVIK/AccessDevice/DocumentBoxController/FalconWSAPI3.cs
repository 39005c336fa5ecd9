namespace OBROVIK.AccessDevice.DocumentBoxController
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ALL_TYPE_BOX_INFOBoxDetails
    {
        
        private string boxNameField;
        
        private bool boxNameFieldSpecified;
        
        private string boxNameKanaField;
        
        private bool boxNameKanaFieldSpecified;
        
        private string boxOwnerIDField;
        
        private bool boxOwnerIDFieldSpecified;
        
        private BoxSecurity securityOptionField;
        
        private bool securityOptionFieldSpecified;
        
        private string boxPasswordField;
        
        private bool boxPasswordFieldSpecified;
        
        private int autoDeleteField;
        
        private bool autoDeleteFieldSpecified;
        
        private int diskQuotaField;
        
        private bool diskQuotaFieldSpecified;
        
        private int boxUsageField;
        
        private bool boxUsageFieldSpecified;
        
        private FaxSendBoxDocDeleteFlg sendAutoDeleteField;
        
        private bool sendAutoDeleteFieldSpecifiec;
        
        
        public string BoxName
        {
            get
            {
                return this.boxNameField;
            }
            set
            {
                this.boxNameField = value;
            }
        }

        
        public string BoxNameKana
        {
            get
            {
                return this.boxNameKanaField;
            }
            set
            {
                this.boxNameKanaField = value;
            }
        }
        
        
        public string BoxOwnerID
        {
            get
            {
                return this.boxOwnerIDField;
            }
            set
            {
                this.boxOwnerIDField = value;
            }
        }
        
        
        public BoxSecurity SecurityOption
        {
            get
            {
                return this.securityOptionField;
            }
            set
            {
                this.securityOptionField = value;
            }
        }
        
        
        public string BoxPassword
        {
            get
            {
                return this.boxPasswordField;
            }
            set
            {
                this.boxPasswordField = value;
            }
        }
        
        
        public int AutoDelete
        {
            get
            {
                return this.autoDeleteField;
            }
            set
            {
                this.autoDeleteField = value;
            }
        }
        
        
        public int DiskQuota
        {
            get
            {
                return this.diskQuotaField;
            }
            set
            {
                this.diskQuotaField = value;
            }
        }
        

        public int BoxUsage
        {
            get
            {
                return this.boxUsageField;
            }
            set
            {
                this.boxUsageField = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoxNameFieldSpecified
        {
            get
            {
                return this.boxNameFieldSpecified;
            }
            set
            {
                this.boxNameFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoxNameKanaFieldSpecified
        {
            get
            {
                return this.boxNameKanaFieldSpecified;
            }
            set
            {
                this.boxNameKanaFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoxOwnerIDFieldSpecified
        {
            get
            {
                return this.boxOwnerIDFieldSpecified;
            }
            set
            {
                this.boxOwnerIDFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SecurityOptionFieldSpecified
        {
            get
            {
                return this.securityOptionFieldSpecified;
            }
            set
            {
                this.securityOptionFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoxPasswordFieldSpecified
        {
            get
            {
                return this.boxPasswordFieldSpecified;
            }
            set
            {
                this.boxPasswordFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoDeleteFieldSpecified
        {
            get
            {
                return this.autoDeleteFieldSpecified;
            }
            set
            {
                this.autoDeleteFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiskQuotaFieldSpecified
        {
            get
            {
                return this.diskQuotaFieldSpecified;
            }
            set
            {
                this.diskQuotaFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoxUsageSpecified
        {
            get
            {
                return this.boxUsageFieldSpecified;
            }
            set
            {
                this.boxUsageFieldSpecified = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendAutoDeleteFieldSpecifiec
        {
            get
            {
                return this.sendAutoDeleteFieldSpecifiec;
            }
            set
            {
                this.sendAutoDeleteFieldSpecifiec = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlElementAttribute("SendAutoDelete", typeof(FaxSendBoxDocDeleteFlg), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FaxSendBoxDocDeleteFlg SendAutoDeleteField
        {
            get
            {
                return this.sendAutoDeleteField;
            }
            set
            {
                this.sendAutoDeleteField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ALL_TYPE_BOX_INFOFaxSendBoxDetails
    {
        
        private FaxSendBoxDocDeleteFlg sendAutoDeleteField;
        
        
        public FaxSendBoxDocDeleteFlg SendAutoDelete
        {
            get
            {
                return this.sendAutoDeleteField;
            }
            set
            {
                this.sendAutoDeleteField = value;
            }
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BOX_LIST_INFO
    {
        
        private BoxBaseInfo boxBaseInfoField;
        
        private BOX_LIST_INFOBoxDetails boxDetailsField;
        
        public BoxBaseInfo BoxBaseInfo
        {
            get
            {
                return this.boxBaseInfoField;
            }
            set
            {
                this.boxBaseInfoField = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BOX_LIST_INFOBoxDetails BoxDetails
        {
            get
            {
                return this.boxDetailsField;
            }
            set
            {
                this.boxDetailsField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://jalrovikmita.co.jp/ns/falcon3/")]
    public class BOX_LIST_INFOBoxDetails
    {
        
        private string boxNameField;
        
        private string boxOwnerIDField;
        
        private BoxSecurity securityOptionField;
        
        private PasswordRequired passwordRequiredField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxName
        {
            get
            {
                return this.boxNameField;
            }
            set
            {
                this.boxNameField = value;
            }
        }
        

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxOwnerID
        {
            get
            {
                return this.boxOwnerIDField;
            }
            set
            {
                this.boxOwnerIDField = value;
            }
        }
        

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxSecurity SecurityOption
        {
            get
            {
                return this.securityOptionField;
            }
            set
            {
                this.securityOptionField = value;
            }
        }
        

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PasswordRequired PasswordRequired
        {
            get
            {
                return this.passwordRequiredField;
            }
            set
            {
                this.passwordRequiredField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BOX_INFO_LIST
    {
        
        private int userBoxCountField;
        
        private int faxSendBoxCountField;
        
        private int faxRecvBoxCountField;
        
        private BOX_LIST_INFO[] boxListInfoField;
        

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int UserBoxCount
        {
            get
            {
                return this.userBoxCountField;
            }
            set
            {
                this.userBoxCountField = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FaxSendBoxCount
        {
            get
            {
                return this.faxSendBoxCountField;
            }
            set
            {
                this.faxSendBoxCountField = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FaxRecvBoxCount
        {
            get
            {
                return this.faxRecvBoxCountField;
            }
            set
            {
                this.faxRecvBoxCountField = value;
            }
        }
        
        
        [System.Xml.Serialization.XmlElementAttribute("BoxListInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BOX_LIST_INFO[] BoxListInfo
        {
            get
            {
                return this.boxListInfoField;
            }
            set
            {
                this.boxListInfoField = value;
            }
        }
    }
}
