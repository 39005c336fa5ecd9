/*
 * Holds one workflow entry found by id as a bare WORKFLOW_COMMON_ENTRY, not the
 * WORKFLOW_INFORMATION_ENTRY wrapper that the list response carries.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    public partial class search_workflow_information_by_idResponse {
        
        private WORKFLOW_COMMON_ENTRY workflow_informationField;
        
        public WORKFLOW_COMMON_ENTRY workflow_information {
            get {
                return this.workflow_informationField;
            }
            set {
                // Stores the reference as given, and null is accepted.
                this.workflow_informationField = value;
            }
        }
    }
}
