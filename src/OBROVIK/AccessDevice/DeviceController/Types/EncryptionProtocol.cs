/*
 * Holds five cipher settings as strings and lets the base class save and load them as plain XML
 * values. Equals compares them field by field but treats a null or empty value on either side as
 * matching anything.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class EncryptionProtocol : BaseDeviceControllerType
    {
        /// <summary>
        /// DES property
        /// </summary>
        private string _des;

        /// <summary>
        /// 3DES property
        /// </summary>
        private string _3des;

        /// <summary>
        /// AES property
        /// </summary>
        private string _aes;

        /// <summary>
        /// Arc_four property
        /// </summary>
        private string _arcFour;

        /// <summary>
        /// AES_GCM property
        /// </summary>
        private string _aesGcm;

        /// <summary>
        /// DES
        /// </summary>
        public string Des 
        { 
            get { return _des; }
            set { _des = value; } 
        }

        /// <summary>
        /// 3DES
        /// </summary>
        public string _3Des 
        { 
            get { return _3des; }
            set { _3des = value; } 
        }

        /// <summary>
        /// AES
        /// </summary>
        public string Aes 
        {
            get { return _aes; }
            set { _aes = value; } 
        }

        /// <summary>
        /// Arc_four
        /// </summary>
        public string Arc_four 
        {
            get { return _arcFour; }
            set { _arcFour = value; }
        }

        /// <summary>
        /// AES/GCM
        /// </summary>
        public string Aes_gcm 
        {
            get { return _aesGcm; }
            set { _aesGcm = value; } 
        }

        /// <summary>
        /// Method checks on equality of elements
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool tmp = false;

            // Any object that is not an EncryptionProtocol, including null, compares unequal.
            if (obj is EncryptionProtocol)
            {
                EncryptionProtocol decryptedProperties = (EncryptionProtocol)obj;

                // tmp starts true and each field can only clear it, so the result is true only if
                // every field passes.
                tmp = true;

                // A field passes when either side is null or empty or both hold the same text;
                // e.g. Des "" against "On" passes, while "On" against "Off" fails.
                tmp &= string.IsNullOrEmpty(decryptedProperties.Des) ||
                       string.IsNullOrEmpty(this.Des) ||
                       decryptedProperties.Des == this.Des;

                tmp &= string.IsNullOrEmpty(decryptedProperties._3Des) ||
                       string.IsNullOrEmpty(this._3Des) ||
                       decryptedProperties._3Des == this._3Des;

                tmp &= string.IsNullOrEmpty(decryptedProperties.Aes) ||
                       string.IsNullOrEmpty(this.Aes) ||
                       decryptedProperties.Aes == this.Aes;

                tmp &= string.IsNullOrEmpty(decryptedProperties.Arc_four) ||
                       string.IsNullOrEmpty(this.Arc_four) ||
                       decryptedProperties.Arc_four == this.Arc_four;

                tmp &= string.IsNullOrEmpty(decryptedProperties.Aes_gcm) ||
                       string.IsNullOrEmpty(this.Aes_gcm) ||
                       decryptedProperties.Aes_gcm == this.Aes_gcm;
            }

            return tmp;
        }

        /// <summary>
        /// The names must match the public property names exactly, including _3Des, because the
        /// base class finds properties by these strings and uses them as XML element names; all
        /// five go in the plain list, so none is protected.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("Des");
            savePropertiesNames.Add("_3Des");
            savePropertiesNames.Add("Aes");
            savePropertiesNames.Add("Arc_four");
            savePropertiesNames.Add("Aes_gcm");
        }       
    }
}
