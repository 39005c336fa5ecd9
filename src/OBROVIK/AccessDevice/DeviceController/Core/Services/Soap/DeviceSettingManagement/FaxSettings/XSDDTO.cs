using ENCRYPT_PDF_CHANGES_ALLOWED_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ENCRYPT_PDF_CHANGES_ALLOWED_TYPE;
using ENCRYPT_PDF_PRINTING_ALLOWED_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ENCRYPT_PDF_PRINTING_ALLOWED_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using READ_WRITE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation.READ_WRITE_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FTP_ADDRESS_INFORMATION_ENTRY
	{
		private string host_nameField;

		private string pathField;

		private string user_nameField;

		private string passwordField;

		private int port_numberField;

		private bool port_numberFieldSpecified;

		public string host_name
		{
			get {
				return this.host_nameField;
			}
			set {
				this.host_nameField = value;
			}
		}

		public string path
		{
			get {
				return this.pathField;
			}
			set {
				this.pathField = value;
			}
		}

		public string user_name
		{
			get {
				return this.user_nameField;
			}
			set {
				this.user_nameField = value;
			}
		}

		public string password
		{
			get {
				return this.passwordField;
			}
			set {
				this.passwordField = value;
			}
		}

		public int port_number {
			get {
				return this.port_numberField;
			}
			set {
				this.port_numberField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool port_numberSpecified {
			get {
				return this.port_numberFieldSpecified;
			}
			set {
				this.port_numberFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class MAIL_ADDRESS_INFORMATION_ENTRY
	{
		private string mail_addressField;

		public string mail_address
		{
			get {
				return this.mail_addressField;
			}
			set {
				this.mail_addressField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FAX_ADDRESS_INFORMATION_ENTRY
	{
		private string fax_numberField;

		private FAX_TRANSMISSION_RATE speedField;

		private ON_OFF_TYPE ecmField;

		private string sub_addressField;

		private string passwordField;

		private ON_OFF_TYPE cipher_modeField;

		private bool cipher_modeFieldSpecified;

		private int cipher_key_idField;

		private bool cipher_key_idFieldSpecified;

		private ON_OFF_TYPE cipher_boxField;

		private bool cipher_boxFieldSpecified;

		private string cipher_box_numberField;

		public string fax_number {
			get {
				return this.fax_numberField;
			}
			set {
				this.fax_numberField = value;
			}
		}

		public FAX_TRANSMISSION_RATE speed {
			get {
				return this.speedField;
			}
			set {
				this.speedField = value;
			}
		}

		public ON_OFF_TYPE ecm {
			get {
				return this.ecmField;
			}
			set {
				this.ecmField = value;
			}
		}

		public string sub_address
		{
			get {
				return this.sub_addressField;
			}
			set {
				this.sub_addressField = value;
			}
		}

		public string password
		{
			get {
				return this.passwordField;
			}
			set {
				this.passwordField = value;
			}
		}

		public ON_OFF_TYPE cipher_mode {
			get {
				return this.cipher_modeField;
			}
			set {
				this.cipher_modeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool cipher_modeSpecified {
			get {
				return this.cipher_modeFieldSpecified;
			}
			set {
				this.cipher_modeFieldSpecified = value;
			}
		}

		public int cipher_key_id {
			get {
				return this.cipher_key_idField;
			}
			set {
				this.cipher_key_idField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool cipher_key_idSpecified {
			get {
				return this.cipher_key_idFieldSpecified;
			}
			set {
				this.cipher_key_idFieldSpecified = value;
			}
		}

		public ON_OFF_TYPE cipher_box {
			get {
				return this.cipher_boxField;
			}
			set {
				this.cipher_boxField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool cipher_boxSpecified {
			get {
				return this.cipher_boxFieldSpecified;
			}
			set {
				this.cipher_boxFieldSpecified = value;
			}
		}

		public string cipher_box_number {
			get {
				return this.cipher_box_numberField;
			}
			set {
				this.cipher_box_numberField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class ADDRESS_INFORMATION_ENTRY
	{
		private object itemField;

		[System.Xml.Serialization.XmlElementAttribute("fax", typeof(FAX_ADDRESS_INFORMATION_ENTRY))]
		[System.Xml.Serialization.XmlElementAttribute("ftp", typeof(FTP_ADDRESS_INFORMATION_ENTRY))]
		[System.Xml.Serialization.XmlElementAttribute("ifax", typeof(IFAX_ADDRESS_INFORMATION_ENTRY))]
		[System.Xml.Serialization.XmlElementAttribute("mail", typeof(MAIL_ADDRESS_INFORMATION_ENTRY))]
		[System.Xml.Serialization.XmlElementAttribute("smb", typeof(SMB_ADDRESS_INFORMATION_ENTRY))]
		public object Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class ADDRESS_ENTRY
	{
		private ADDRESS_ENTRY_TYPE address_entry_typeField;

		private ADDRESS_TYPE address_typeField;

		private int integration_idField;

		private bool integration_idFieldSpecified;

		private ADDRESS_INFORMATION_ENTRY address_informationField;

		public ADDRESS_ENTRY_TYPE address_entry_type {
			get {
				return this.address_entry_typeField;
			}
			set {
				this.address_entry_typeField = value;
			}
		}

		public ADDRESS_TYPE address_type {
			get {
				return this.address_typeField;
			}
			set {
				this.address_typeField = value;
			}
		}

		public int integration_id {
			get {
				return this.integration_idField;
			}
			set {
				this.integration_idField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool integration_idSpecified {
			get {
				return this.integration_idFieldSpecified;
			}
			set {
				this.integration_idFieldSpecified = value;
			}
		}

		public ADDRESS_INFORMATION_ENTRY address_information {
			get {
				return this.address_informationField;
			}
			set {
				this.address_informationField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FORWARD_ADDRESS_ENTRY
	{
		private int address_indexField;

		private ADDRESS_ENTRY addressField;

		public int address_index {
			get {
				return this.address_indexField;
			}
			set {
				this.address_indexField = value;
			}
		}

		public ADDRESS_ENTRY address {
			get {
				return this.addressField;
			}
			set {
				this.addressField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FORWARD_ERROR_INFORMATION_ENTRY
	{
		private FORWARD_NAME_INFORMATION_ENTRY name_informationField;

		private RESULT_CODE_TYPE resultField;

		public FORWARD_NAME_INFORMATION_ENTRY name_information {
			get {
				return this.name_informationField;
			}
			set {
				this.name_informationField = value;
			}
		}

		public RESULT_CODE_TYPE result {
			get {
				return this.resultField;
			}
			set {
				this.resultField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FORWARD_NAME_INFORMATION_ENTRY
	{
		private int requirement_numberField;

		private bool requirement_numberFieldSpecified;

		private string forward_nameField;

		public int requirement_number {
			get {
				return this.requirement_numberField;
			}
			set {
				this.requirement_numberField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool requirement_numberSpecified {
			get {
				return this.requirement_numberFieldSpecified;
			}
			set {
				this.requirement_numberFieldSpecified = value;
			}
		}

		public string forward_name
		{
			get {
				return this.forward_nameField;
			}
			set {
				this.forward_nameField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class SAVE_FAX_BOX_SETTING_ENTRY
	{
		private ON_OFF_TYPE modeField;

		private int box_idField;

		private bool box_idFieldSpecified;

		public ON_OFF_TYPE mode {
			get {
				return this.modeField;
			}
			set {
				this.modeField = value;
			}
		}

		public int box_id {
			get {
				return this.box_idField;
			}
			set {
				this.box_idField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool box_idSpecified {
			get {
				return this.box_idFieldSpecified;
			}
			set {
				this.box_idFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class PRINT_SETTING_ENTRY
	{
		private ON_OFF_TYPE modeField;

		private int copiesField;

		private bool copiesFieldSpecified;

		public ON_OFF_TYPE mode {
			get {
				return this.modeField;
			}
			set {
				this.modeField = value;
			}
		}

		public int copies {
			get {
				return this.copiesField;
			}
			set {
				this.copiesField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool copiesSpecified {
			get {
				return this.copiesFieldSpecified;
			}
			set {
				this.copiesFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class ENCRYPT_PDF_ENTRY
	{
		private ON_OFF_TYPE encrypt_modeField;

		private ENCRYPT_PDF_LEVEL_TYPE encrypt_levelField;

		private bool encrypt_levelFieldSpecified;

		private string open_passwordField;

		private string edit_print_passwordField;

		private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_allowedField;

		private bool edit_allowedFieldSpecified;

		private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_allowedField;

		private bool print_allowedFieldSpecified;

		private ON_OFF_TYPE accessibilityField;

		private bool accessibilityFieldSpecified;

		public ON_OFF_TYPE encrypt_mode {
			get {
				return this.encrypt_modeField;
			}
			set {
				this.encrypt_modeField = value;
			}
		}

		public ENCRYPT_PDF_LEVEL_TYPE encrypt_level {
			get {
				return this.encrypt_levelField;
			}
			set {
				this.encrypt_levelField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool encrypt_levelSpecified {
			get {
				return this.encrypt_levelFieldSpecified;
			}
			set {
				this.encrypt_levelFieldSpecified = value;
			}
		}

		public string open_password
		{
			get {
				return this.open_passwordField;
			}
			set {
				this.open_passwordField = value;
			}
		}

		public string edit_print_password
		{
			get {
				return this.edit_print_passwordField;
			}
			set {
				this.edit_print_passwordField = value;
			}
		}

		public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_allowed {
			get {
				return this.edit_allowedField;
			}
			set {
				this.edit_allowedField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool edit_allowedSpecified {
			get {
				return this.edit_allowedFieldSpecified;
			}
			set {
				this.edit_allowedFieldSpecified = value;
			}
		}

		public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_allowed {
			get {
				return this.print_allowedField;
			}
			set {
				this.print_allowedField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool print_allowedSpecified {
			get {
				return this.print_allowedFieldSpecified;
			}
			set {
				this.print_allowedFieldSpecified = value;
			}
		}

		public ON_OFF_TYPE accessibility {
			get {
				return this.accessibilityField;
			}
			set {
				this.accessibilityField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool accessibilitySpecified {
			get {
				return this.accessibilityFieldSpecified;
			}
			set {
				this.accessibilityFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FORWARD_DATE_ENTRY
	{
		private DATE_MODE_TYPE modeField;

		private System.DateTime start_timeField;

		private bool start_timeFieldSpecified;

		private System.DateTime end_timeField;

		private bool end_timeFieldSpecified;

		public DATE_MODE_TYPE mode {
			get {
				return this.modeField;
			}
			set {
				this.modeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(DataType="time")]
		public System.DateTime start_time {
			get {
				return this.start_timeField;
			}
			set {
				this.start_timeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool start_timeSpecified {
			get {
				return this.start_timeFieldSpecified;
			}
			set {
				this.start_timeFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(DataType="time")]
		public System.DateTime end_time {
			get {
				return this.end_timeField;
			}
			set {
				this.end_timeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool end_timeSpecified {
			get {
				return this.end_timeFieldSpecified;
			}
			set {
				this.end_timeFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FORWARD_CONDITION_ENTRY
	{
		private object itemField;

		private ItemChoiceType itemElementNameField;

		[System.Xml.Serialization.XmlElementAttribute("dial_in", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("f_code", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("fax_number", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("fax_port", typeof(FAX_PORT_TYPE))]
		[System.Xml.Serialization.XmlElementAttribute("mail_address", typeof(string))]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
		public object Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ItemChoiceType ItemElementName {
			get {
				return this.itemElementNameField;
			}
			set {
				this.itemElementNameField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class FORWARD_INFORMATION_ENTRY
	{
		private FORWARD_NAME_INFORMATION_ENTRY name_informationField;

		private int search_priorityField;

		private bool search_priorityFieldSpecified;

		private SEARCH_TYPE search_typeField;

		private REQUIREMENT_TYPE requirement_typeField;

		private FORWARD_CONDITION_ENTRY conditionField;

		private FORWARD_DATE_ENTRY dateField;

		private FILE_FORMAT_TYPE file_formatField;

		private PDF_TYPE pdf_typeField;

		private bool pdf_typeFieldSpecified;

		private ENCRYPT_PDF_ENTRY encrypt_pdfField;

		private FILE_SEPARATION_TYPE file_separationField;

		private bool file_separationFieldSpecified;

		private string file_nameField;

		private ADDITIONAL_INFORMATION_TYPE additional_informationField;

		private ADDRESS_POSITION_TYPE address_positionField;

		private SUBJECT_ADDITIONAL_INFORMATION_TYPE subject_additional_informationField;

		private ON_OFF_TYPE secure_modeField;

		private ON_OFF_TYPE effective_modeField;

		private ON_OFF_TYPE send_modeField;

		private PRINT_SETTING_ENTRY print_settingField;

		private SAVE_FAX_BOX_SETTING_ENTRY save_fax_box_settingField;

		private int file_separation_per_pageField;

		private bool file_separation_per_pageFieldSpecified;

		public FORWARD_NAME_INFORMATION_ENTRY name_information {
			get {
				return this.name_informationField;
			}
			set {
				this.name_informationField = value;
			}
		}

		public int search_priority {
			get {
				return this.search_priorityField;
			}
			set {
				this.search_priorityField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool search_prioritySpecified {
			get {
				return this.search_priorityFieldSpecified;
			}
			set {
				this.search_priorityFieldSpecified = value;
			}
		}

		public SEARCH_TYPE search_type {
			get {
				return this.search_typeField;
			}
			set {
				this.search_typeField = value;
			}
		}

		public REQUIREMENT_TYPE requirement_type {
			get {
				return this.requirement_typeField;
			}
			set {
				this.requirement_typeField = value;
			}
		}

		public FORWARD_CONDITION_ENTRY condition {
			get {
				return this.conditionField;
			}
			set {
				this.conditionField = value;
			}
		}

		public FORWARD_DATE_ENTRY date {
			get {
				return this.dateField;
			}
			set {
				this.dateField = value;
			}
		}

		public FILE_FORMAT_TYPE file_format {
			get {
				return this.file_formatField;
			}
			set {
				this.file_formatField = value;
			}
		}

		public PDF_TYPE pdf_type {
			get {
				return this.pdf_typeField;
			}
			set {
				this.pdf_typeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool pdf_typeSpecified {
			get {
				return this.pdf_typeFieldSpecified;
			}
			set {
				this.pdf_typeFieldSpecified = value;
			}
		}

		public ENCRYPT_PDF_ENTRY encrypt_pdf {
			get {
				return this.encrypt_pdfField;
			}
			set {
				this.encrypt_pdfField = value;
			}
		}

		public FILE_SEPARATION_TYPE file_separation {
			get {
				return this.file_separationField;
			}
			set {
				this.file_separationField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool file_separationSpecified {
			get {
				return this.file_separationFieldSpecified;
			}
			set {
				this.file_separationFieldSpecified = value;
			}
		}

		public string file_name
		{
			get {
				return this.file_nameField;
			}
			set {
				this.file_nameField = value;
			}
		}

		public ADDITIONAL_INFORMATION_TYPE additional_information {
			get {
				return this.additional_informationField;
			}
			set {
				this.additional_informationField = value;
			}
		}

		public ADDRESS_POSITION_TYPE address_position {
			get {
				return this.address_positionField;
			}
			set {
				this.address_positionField = value;
			}
		}

		public SUBJECT_ADDITIONAL_INFORMATION_TYPE subject_additional_information {
			get {
				return this.subject_additional_informationField;
			}
			set {
				this.subject_additional_informationField = value;
			}
		}

		public ON_OFF_TYPE secure_mode {
			get {
				return this.secure_modeField;
			}
			set {
				this.secure_modeField = value;
			}
		}

		public ON_OFF_TYPE effective_mode {
			get {
				return this.effective_modeField;
			}
			set {
				this.effective_modeField = value;
			}
		}

		public ON_OFF_TYPE send_mode {
			get {
				return this.send_modeField;
			}
			set {
				this.send_modeField = value;
			}
		}

		public PRINT_SETTING_ENTRY print_setting {
			get {
				return this.print_settingField;
			}
			set {
				this.print_settingField = value;
			}
		}

		public SAVE_FAX_BOX_SETTING_ENTRY save_fax_box_setting {
			get {
				return this.save_fax_box_settingField;
			}
			set {
				this.save_fax_box_settingField = value;
			}
		}

		public int file_separation_per_page {
			get {
				return this.file_separation_per_pageField;
			}
			set {
				this.file_separation_per_pageField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool file_separation_per_pageSpecified {
			get {
				return this.file_separation_per_pageFieldSpecified;
			}
			set {
				this.file_separation_per_pageFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class DIRECT_SMTP_RECEIVE_SETTING_CAPABILITY_ENTRY
	{
		private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

		private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeoutField;

		public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
			get {
				return this.port_numberField;
			}
			set {
				this.port_numberField = value;
			}
		}

		public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeout {
			get {
				return this.timeoutField;
			}
			set {
				this.timeoutField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY
	{
		private int min_valueField;

		private int max_valueField;

		private int stepField;

		private READ_WRITE_TYPE read_writeField;

		public int min_value {
			get {
				return this.min_valueField;
			}
			set {
				this.min_valueField = value;
			}
		}

		public int max_value {
			get {
				return this.max_valueField;
			}
			set {
				this.max_valueField = value;
			}
		}

		public int step {
			get {
				return this.stepField;
			}
			set {
				this.stepField = value;
			}
		}

		public READ_WRITE_TYPE read_write {
			get {
				return this.read_writeField;
			}
			set {
				this.read_writeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class DIRECT_SMTP_SEND_SETTING_CAPABILITY_ENTRY
	{
		private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sender_addressField;

		private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

		private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeoutField;

		public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sender_address {
			get {
				return this.sender_addressField;
			}
			set {
				this.sender_addressField = value;
			}
		}

		public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
			get {
				return this.port_numberField;
			}
			set {
				this.port_numberField = value;
			}
		}

		public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeout {
			get {
				return this.timeoutField;
			}
			set {
				this.timeoutField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
	{
		private int min_lengthField;

		private int max_lengthField;

		private CHARACTER_INPUT_TYPE character_input_typeField;

		private READ_WRITE_TYPE read_writeField;

		public int min_length {
			get {
				return this.min_lengthField;
			}
			set {
				this.min_lengthField = value;
			}
		}

		public int max_length {
			get {
				return this.max_lengthField;
			}
			set {
				this.max_lengthField = value;
			}
		}

		public CHARACTER_INPUT_TYPE character_input_type {
			get {
				return this.character_input_typeField;
			}
			set {
				this.character_input_typeField = value;
			}
		}

		public READ_WRITE_TYPE read_write {
			get {
				return this.read_writeField;
			}
			set {
				this.read_writeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class RECEIVE_DOMAIN_RESTRICTION_CAPABILITY_ENTRY
	{
		private IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY restrictionField;

		private OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domainField;

		public IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY restriction {
			get {
				return this.restrictionField;
			}
			set {
				this.restrictionField = value;
			}
		}

		public OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domain {
			get {
				return this.domainField;
			}
			set {
				this.domainField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY
	{
		private IFAX_SMTP_POP3_RESTRICTION_TYPE[] ifax_smtp_pop3_restrictionField;

		private READ_WRITE_TYPE read_writeField;

		[System.Xml.Serialization.XmlElementAttribute("ifax_smtp_pop3_restriction")]
		public IFAX_SMTP_POP3_RESTRICTION_TYPE[] ifax_smtp_pop3_restriction {
			get {
				return this.ifax_smtp_pop3_restrictionField;
			}
			set {
				this.ifax_smtp_pop3_restrictionField = value;
			}
		}

		public READ_WRITE_TYPE read_write {
			get {
				return this.read_writeField;
			}
			set {
				this.read_writeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
	public class OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY
	{
		private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY variable_type_string_capabilityField;

		private int max_occurrenceField;

		public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY variable_type_string_capability {
			get {
				return this.variable_type_string_capabilityField;
			}
			set {
				this.variable_type_string_capabilityField = value;
			}
		}

		public int max_occurrence {
			get {
				return this.max_occurrenceField;
			}
			set {
				this.max_occurrenceField = value;
			}
		}
	}
}
