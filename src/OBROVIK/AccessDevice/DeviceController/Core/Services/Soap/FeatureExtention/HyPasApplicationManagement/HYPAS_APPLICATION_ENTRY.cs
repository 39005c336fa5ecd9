namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public partial class HYPAS_APPLICATION_ENTRY {
        
        private string application_numberField;
        
        public string application_number {
            get {
                return this.application_numberField;
            }
            set {
                this.application_numberField = value;
            }
        }
        
        private string application_nameField;
        
        public string application_name {
            get {
                return this.application_nameField;
            }
            set {
                this.application_nameField = value;
            }
        }
        
        private string versionField;
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        private LICENSE_TYPE license_typeField;
        
        public LICENSE_TYPE license_type {
            get {
                return this.license_typeField;
            }
            set {
                this.license_typeField = value;
            }
        }
        
        private int remaining_trial_countsField;
        
        public int remaining_trial_counts {
            get {
                return this.remaining_trial_countsField;
            }
            set {
                this.remaining_trial_countsField = value;
            }
        }
        
        private bool remaining_trial_countsSpecifiedField;
        
        public bool remaining_trial_countsSpecified {
            get {
                return this.remaining_trial_countsSpecifiedField;
            }
            set {
                this.remaining_trial_countsSpecifiedField = value;
            }
        }
        
        private DATE_TIME_ENTRY expiration_date_of_trialField;
        
        public DATE_TIME_ENTRY expiration_date_of_trial {
            get {
                return this.expiration_date_of_trialField;
            }
            set {
                this.expiration_date_of_trialField = value;
            }
        }
        
        private APPLICATION_STATE_TYPE application_stateField;
        
        public APPLICATION_STATE_TYPE application_state {
            get {
                return this.application_stateField;
            }
            set {
                this.application_stateField = value;
            }
        }
        
        private bool application_stateSpecifiedField;
        
        public bool application_stateSpecified {
            get {
                return this.application_stateSpecifiedField;
            }
            set {
                this.application_stateSpecifiedField = value;
            }
        }
        
        private APPLICATION_CATEGORY_TYPE[] application_categoryField;
        
        [System.Xml.Serialization.XmlElementAttribute("application_category")]
        public APPLICATION_CATEGORY_TYPE[] application_category {
            get {
                return this.application_categoryField;
            }
            set {
                this.application_categoryField = value;
            }
        }
        
        private PROGRAM_TYPE program_typeField;
        
        public PROGRAM_TYPE program_type {
            get {
                return this.program_typeField;
            }
            set {
                this.program_typeField = value;
            }
        }
        
        private bool program_typeSpecifiedField;
        
        public bool program_typeSpecified {
            get {
                return this.program_typeSpecifiedField;
            }
            set {
                this.program_typeSpecifiedField = value;
            }
        }
        
        private DATE_TIME_ENTRY licensed_dateField;
        
        public DATE_TIME_ENTRY licensed_date {
            get {
                return this.licensed_dateField;
            }
            set {
                this.licensed_dateField = value;
            }
        }
        
        private string manufacturerField;
        
        public string manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        private ACTIVATION_KEY_REQUIRED_TYPE activation_key_requiredField;
        
        public ACTIVATION_KEY_REQUIRED_TYPE activation_key_required {
            get {
                return this.activation_key_requiredField;
            }
            set {
                this.activation_key_requiredField = value;
            }
        }
        
        private bool activation_key_requiredSpecifiedField;
        
        public bool activation_key_requiredSpecified {
            get {
                return this.activation_key_requiredSpecifiedField;
            }
            set {
                this.activation_key_requiredSpecifiedField = value;
            }
        }
        
        private TRIAL_LICENSE_ENABLED_TYPE trial_license_can_be_enabledField;
        
        public TRIAL_LICENSE_ENABLED_TYPE trial_license_can_be_enabled {
            get {
                return this.trial_license_can_be_enabledField;
            }
            set {
                this.trial_license_can_be_enabledField = value;
            }
        }
        
        private bool trial_license_can_be_enabledSpecifiedField;
        
        public bool trial_license_can_be_enabledSpecified {
            get {
                return this.trial_license_can_be_enabledSpecifiedField;
            }
            set {
                this.trial_license_can_be_enabledSpecifiedField = value;
            }
        }
        
        private ICON_INFORMATION_ENTRY iconField;
        
        public ICON_INFORMATION_ENTRY icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
            }
        }
    }
}
