using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDigitalNoteResponse : GenericResponseType
    {
        private RESULT_CODE_TYPE resultField;

        private string command_urlField;

        private DIGITAL_NOTE_ENTRY digital_noteField;

        /// <remarks/>
        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("command-url")]
        public string commandurl
        {
            get
            {
                return this.command_urlField;
            }
            set
            {
                this.command_urlField = value;
            }
        }

        /// <remarks/>
        public DIGITAL_NOTE_ENTRY digital_note
        {
            get
            {
                return this.digital_noteField;
            }
            set
            {
                this.digital_noteField = value;
            }
        }
    }
}
