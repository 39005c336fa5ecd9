/*
 * Reads four device properties once, when the object is built, into a dictionary keyed by the
 * property number passed to the device controller, and exposes it through DefaultValuesFromDevice.
 * The constructor calls the four Get methods in turn. Each one casts the controller's reply to
 * RequestResult and stores its StringValue. With a null controller nothing is read and the
 * dictionary stays empty.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Operators;

namespace OBROVIK.AccessDevice.UserController
{
    // FLOW ID:0442 DSM09am006 user interface and device setting bug & 0469 DSM09am010 default screen wrong from device

    public class DefValueHelperClass
    {    
        private IDeviceController deviceController;
        private OperationPanelLanguageOp defaultLangauge = new OperationPanelLanguageOp();
        /// <summary>
        /// Keys are the property numbers 5035, 5087, 5151 and 5139, each added once by the
        /// constructor.
        /// </summary>
        private Dictionary<int, string> valuesTable = new Dictionary<int,string>();

        public DefValueHelperClass(IDeviceController _deviceController)
        {
            deviceController = _deviceController;
            GetDefaultLanguage();
            GetDefaultScreen();
            GetDefaultScreenForFavAppl();
            GetDefaultScreenForSendFax();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller's changes show up in this instance.
        /// </summary>
        public Dictionary<int, string> DefaultValuesFromDevice
        {
            get { return valuesTable; }
        }

        /// <summary>
        /// Calling any of these Get methods again after construction makes Dictionary.Add throw
        /// ArgumentException, because that key is already present.
        /// </summary>
        public void GetDefaultLanguage()
        {
            if (deviceController != null)
            {
                RequestResult result = (RequestResult)deviceController.GetProperty(5035);
                valuesTable.Add(5035, result.StringValue);
            }
        }

        public void GetDefaultScreen()
        {
            if (deviceController != null)
            {
                RequestResult result2 = (RequestResult)deviceController.GetProperty(5087);
                valuesTable.Add(5087, result2.StringValue);
            }
        }

        public void GetDefaultScreenForFavAppl()
        {
            if (deviceController != null)
            {
                RequestResult result3 = (RequestResult)deviceController.GetProperty(5151);
                valuesTable.Add(5151, result3.StringValue);
            }
        }

        public void GetDefaultScreenForSendFax()
        {
            if (deviceController != null)
            {
                RequestResult result4 = (RequestResult)deviceController.GetProperty(5139);
                valuesTable.Add(5139, result4.StringValue);
            }
        }
    }
}
