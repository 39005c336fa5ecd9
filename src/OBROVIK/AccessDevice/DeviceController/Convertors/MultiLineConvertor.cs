using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// IPropertyConvertor class to use for multi-line text device items
    /// </summary> 
    internal class MultiLineConvertor : IPropertyConvertor
    {
        private static readonly ILogger logger = Logger.Create<MultiLineConvertor>();

        /// <summary>
        /// Initializes the <code>MultiLineConverter</code> with the given convertor data
        /// </summary>
        /// <param name="convertorData">the data given from the <code>.xml</code> file</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // no initialization is needed
        }

        /// <summary>
        /// VO Value -> UI Value
        /// </summary>
        /// <param name="value">VO value</param>
        /// <returns>corresponding UI value</returns>
        public Object Vo2Ui(Object value)
        {
            try
            {
                if (value is string)
                {
                    var result = new StringBuilder();
                    // Splits on LF, e.g. "a\nb" becomes "a", a platform newline, then "b". A
                    // trailing LF produces an empty last element, so the result ends with one
                    // newline.
                    var texts = ((string)value).Split('\n');
                    for (int i = 0; i < texts.Length; ++i)
                    {
                        if (i + 1 < texts.Length)
                        {   // It's AppendLine because string in General Group Management must insert 1 lines without NewLine codes.
                            result.AppendLine(texts[i]);
                        }
                        else
                        {
                            // This is to avoid multiple NewLine is added after "for loop".
                            result.Append(texts[i]);
                        }
                    }
                    return result.ToString();
                }

                // Any value that is not a string, including null, is returned unchanged.
                return value;
            }
            catch (Exception e)
            {
                logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }
        }

        /// <summary>
        /// UI Value -> VO Value
        /// </summary>
        /// <param name="value">UI value</param>
        /// <returns>corresponding VO value</returns>
        public Object Ui2Vo(Object value)
        {
            try
            {
                // Every CR is removed, so a Windows "\r\n" becomes "\n". A lone CR disappears and
                // does not become a line break.
                return (value is string) ? ((string)value).Replace("\r", "") : value;
            }
            catch (Exception e)
            {
                logger.LogError("Ui2Vo(): Exception caught:", e);
                return null;
            }
        }
    }
}
