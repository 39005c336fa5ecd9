/*
 * Declares an exception type whose three constructors each pass their arguments straight to the
 * matching System.Exception constructor.
 */
using System;

namespace OBROVIK.Worker.DeviceSettings.Services.Mste.Exceptions
{
    public class MsteBadRequest : Exception
    {
        public MsteBadRequest() : base()
        {
        }

        public MsteBadRequest(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception available as InnerException.
        /// </summary>
        public MsteBadRequest(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
