/*
 * Holds two hash strings, registers both for saving in Init, and defines equality with the passed
 * object's empty strings as wildcards.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class Hash : BaseDeviceControllerType
    {
        private string sha1;
        private string sha2;

        public string Sha1
        {
            set
            {
                sha1 = value;
            }
            get
            {
                return sha1;
            }
        }

        public string Sha2
        {
            set
            {
                sha2 = value;
            }
            get
            {
                return sha2;
            }
        }
        /// <summary>
        /// Method overwrite Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj is Hash)
            {
                Hash ha = (Hash)obj;
                // Only an empty string on the passed object counts as a wildcard; a null there
                // must equal this object's value, and blanks on this side are not wildcards. An
                // argument {"", "b"} equals this {"a", "b"}, while an argument {"a", "b"} does not
                // equal this {"", "b"}.
                if ((ha.Sha1 == "" || ha.Sha1 == this.Sha1) && (ha.Sha2 == "" || ha.Sha2 == this.Sha2) )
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
            savePropertiesNames.Add(NameOf(() => this.Sha1));
            savePropertiesNames.Add(NameOf(() => this.Sha2));            
        }

    }
}
