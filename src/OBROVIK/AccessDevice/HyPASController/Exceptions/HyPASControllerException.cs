/*
 * An exception whose message is used as a key, with an optional list of string parameters that
 * goes with it. The list stays null until the constructor supplies one or AddFormatParams runs, so
 * FormatParams can return null.
 */
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.HyPASController.Exceptions
{
    public class HyPASControllerException : System.Exception
    {
        private List<string> _formatParams;

        public HyPASControllerException()
        {
        }

        public HyPASControllerException(string message) : base(message)
        {
        }

        public HyPASControllerException(string message, List<string> formatParams) : this(message)
        {
            // The caller's own list is stored rather than a copy, so a later AddFormatParams call
            // appends to that same list.
            this._formatParams = formatParams;
        }

        public List<string> FormatParams
        {
            get { return this._formatParams; }
        }

        public void AddFormatParams(string param)
        {
            if (this._formatParams == null)
            {
                this._formatParams = new List<string>();
            }
            this._formatParams.Add(param);
        }
    }
}
