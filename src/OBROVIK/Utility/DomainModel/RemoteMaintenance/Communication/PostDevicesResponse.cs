using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostDevicesResponse : GenericResponseType
    {

        private DeviceResType[] device_resField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("device_res")]
        public DeviceResType[] device_res
        {
            get
            {
                return this.device_resField;
            }
            set
            {
                this.device_resField = value;
            }
        }
    }

}
