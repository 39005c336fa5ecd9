/*
 * Holds a cassette identifier and its paper-confirmation value, registers both for saving, and
 * compares instances field by field with blanks on either side treated as wildcards.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class InputPaperConfirmation : BaseDeviceControllerType
    {
        public InputPaperConfirmation()
        {
        }
        private string cassette;
        private string paperConfirmation;
        public string Cassette
        {
            set
            {
                cassette = value;
            }
            get
            {
                return cassette;
            }
        }

        public string Paperconfirmation
        {
            set
            {
                paperConfirmation = value;
            }
            get
            {
                return paperConfirmation;
            }
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj is InputPaperConfirmation)
            {
                InputPaperConfirmation dv = (InputPaperConfirmation)obj;
                // A field matches when it is null or empty on either object or when the strings
                // are equal with ordinal, case-sensitive comparison; the blank checks come first,
                // so Equals is never called on a null. Thus {"A", ""} equals {"A", "ON"}, while
                // {"A", "ON"} does not equal {"a", "ON"}.
                if ((string.IsNullOrEmpty(dv.Cassette) || string.IsNullOrEmpty(this.Cassette) || dv.Cassette.Equals(this.Cassette))
                    && (string.IsNullOrEmpty(dv.Paperconfirmation) || string.IsNullOrEmpty(this.Paperconfirmation) || dv.Paperconfirmation.Equals(this.Paperconfirmation)))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }
        protected override void Init()
        {
            savePropertiesNames.Add(NameOf(() => this.Cassette));
            savePropertiesNames.Add(NameOf(() => this.Paperconfirmation));
        }
    }
}
