/*
 * Carries the HTTP status of a failed remote call in Error; the client throws it with the status
 * alone whenever a reply isn't 200 OK.
 */
using System;
using System.Net;

namespace OBROVIK.Utility.RemoteMaintenance.Exceptions
{
    public class RemoteServerException : Exception
    {
        public RemoteServerException(HttpStatusCode error)
        {
            Error = error;
        }

        public RemoteServerException(HttpStatusCode error, string message) : base(message)
        {
            Error = error;
        }

        /// <summary>
        /// The message is read from inner before the base constructor runs, so a null inner throws
        /// NullReferenceException.
        /// </summary>
        public RemoteServerException(HttpStatusCode error, Exception inner) : base(inner.Message, inner)
        {
            Error = error;
        }

        public RemoteServerException(HttpStatusCode error, string message, Exception inner) : base(message, inner)
        {
            Error = error;
        }

        public HttpStatusCode Error { get; }
    }
}
