/*
 * Holds the one application entry returned by a lookup by id.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement {
    public partial class search_hypas_application_by_idResponse {
        
        private HYPAS_APPLICATION_ENTRY hypas_applicationField;
        
        /// <summary>
        /// With no attribute, the XML element name is taken from this property's name.
        /// </summary>
        public HYPAS_APPLICATION_ENTRY hypas_application {
            get {
                return this.hypas_applicationField;
            }
            set {
                this.hypas_applicationField = value;
            }
        }
    }
}
