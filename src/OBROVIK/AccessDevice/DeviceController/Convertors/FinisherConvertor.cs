/*
 * Reports whether a finisher is attached by scanning the device's output bin entries. Initialize
 * fills the lookup tables from "vo"/"ui" attribute pairs, and Vo2Ui answers "Yes" when some bin
 * type maps to "Yes". The property is read-only, so Ui2Vo only logs an error.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using OBROVIK.Utility.Common.Log;
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    class FinisherConvertor : IPropertyConvertor
    {
        #region Members
        /// <summary>
        /// Both tables are filled together from each node, one per direction.
        /// </summary>
        private readonly Dictionary<string, string> _ui2Vo = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _vo2Ui = new Dictionary<string, string>();
        private static readonly ILogger logger = Logger.Create<FinisherConvertor>();
        #endregion

        #region Public Methods
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    XmlNode node = convertorData[i];
                    if (node.Attributes != null)
                    {
                        // A missing "vo" or "ui" attribute throws here; the error is logged and
                        // only that node is skipped.
                        string vo = node.Attributes.GetNamedItem("vo").Value;
                        string ui = node.Attributes.GetNamedItem("ui").Value;

                        // Indexer assignment, so a later node with the same key overwrites an
                        // earlier one.
                        _ui2Vo[ui] = vo;
                        _vo2Ui[vo] = ui;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("Initialize(): Exception caught while initializing FinisherConvertor:", e);
                }
            }
        }

        public object Vo2Ui(object value)
        {
            string isFinisherAttached = null;
            // Any value that is not a bin entry array gives null rather than "No".
            var deviceRack = value as OUTPUT_BIN_INFORMATION_ENTRY[];
            if (deviceRack != null)
            {
                // An empty array stays "No".
                isFinisherAttached = "No";
                foreach (var e in deviceRack)
                {
                    // Only a bin type that maps to "Yes" changes the result from "No".
                    string ui;
                    if (_vo2Ui.TryGetValue(e.type.ToString(), out ui) && String.CompareOrdinal(ui, "Yes") == 0)
                    {
                        isFinisherAttached = ui;
                        break;
                    }
                }
            }
            return isFinisherAttached;
        }

        /// <summary>
        /// Always returns null after logging, whatever the input.
        /// </summary>
        public object Ui2Vo(object value)
        {
            logger.LogError("Ui2Vo(): Invalid operation. Attempt to conver read only property \"Is Finisher attached\" (20301)");
            return null;
        }
        #endregion
    }
}
