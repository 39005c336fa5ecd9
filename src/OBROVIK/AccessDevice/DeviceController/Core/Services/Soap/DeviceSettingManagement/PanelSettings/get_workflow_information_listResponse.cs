/*
 * Wraps the array of workflow entries in a list response.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    public partial class get_workflow_information_listResponse {
        
        private WORKFLOW_INFORMATION_ENTRY[] workflow_informationField;
        
        public WORKFLOW_INFORMATION_ENTRY[] workflow_information {
            get {
                // Returns the stored array, not a copy, or null if it was never set, so check
                // before iterating.
                return this.workflow_informationField;
            }
            set {
                this.workflow_informationField = value;
            }
        }
    }
}
