using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetTokenResponse : GenericResponseType
    {

        private string access_tokenField;

        private int access_token_expiryField;

        private string refresh_tokenField;

        private TOKEN_INFO_CODE info_codeField;

        private bool info_codeFieldSpecified;

        private string info_detailField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("access-token")]
        public string accesstoken
        {
            get
            {
                return this.access_tokenField;
            }
            set
            {
                this.access_tokenField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("access-token-expiry")]
        public int accesstokenexpiry
        {
            get
            {
                return this.access_token_expiryField;
            }
            set
            {
                this.access_token_expiryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("refresh-token")]
        public string refreshtoken
        {
            get
            {
                return this.refresh_tokenField;
            }
            set
            {
                this.refresh_tokenField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("info-code")]
        public TOKEN_INFO_CODE infocode
        {
            get
            {
                return this.info_codeField;
            }
            set
            {
                this.info_codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool infocodeSpecified
        {
            get
            {
                return this.info_codeFieldSpecified;
            }
            set
            {
                this.info_codeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("info-detail")]
        public string infodetail
        {
            get
            {
                return this.info_detailField;
            }
            set
            {
                this.info_detailField = value;
            }
        }
    }
}
