/*
 * Holds the capability entry for a home-menu item in a response, through one read-write property
 * over a private field.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    public partial class get_panel_home_menu_item_capabilityResponse {
        
        private HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY informationField;
        
        public HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY information {
            get {
                // Null until assigned.
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
}
