/*
 * Carries the single home-menu item entry of a response through one read-write property.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    public partial class get_panel_home_menu_itemResponse {
        
        private HOME_MENU_ITEM_INFORMATION_ENTRY informationField;
        
        public HOME_MENU_ITEM_INFORMATION_ENTRY information {
            get {
                // Returns null until a value is set, since nothing initializes the backing field.
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
}
