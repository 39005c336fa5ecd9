/*
 * Holds the panel program entry found by an id lookup, through one read-write property.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    public partial class search_panel_program_by_idResponse {
        
        private PANEL_PROGRAM_INFORMATION_ENTRY informationField;
        
        public PANEL_PROGRAM_INFORMATION_ENTRY information {
            get {
                // Null until assigned; no default entry is created.
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
}
