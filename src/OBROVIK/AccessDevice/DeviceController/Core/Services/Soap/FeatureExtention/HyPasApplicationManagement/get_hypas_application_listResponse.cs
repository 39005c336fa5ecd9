/*
 * Holds the application entries returned by a list request, and XmlSerializer fills them in when
 * it reads the reply.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement {
    public partial class get_hypas_application_listResponse {
        
        private HYPAS_APPLICATION_ENTRY[] hypas_applicationField;
        
        /// <summary>
        /// The attribute makes each entry a repeated hypas_application element with no wrapper
        /// element around the array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("hypas_application")]
        public HYPAS_APPLICATION_ENTRY[] hypas_application {
            get {
                return this.hypas_applicationField;
            }
            set {
                this.hypas_applicationField = value;
            }
        }
    }
}
