/*
 * Turns an exception and its inner exceptions into a matching tree of SecureExceptionBuilder
 * entries. For each node it keeps the stack trace and writes a message from the type name and
 * codes such as HResult or status, never the exception's own Message text. Where a method follows
 * inner exceptions, it takes a child builder from AddInnerException and passes the inner exception
 * back to this visitor through Accept. Each nesting level therefore adds one child entry.
 */
using System;
using System.IO;
using DnsClient;
using System.Net.WebSockets;

namespace OBROVIK.Utility.Common.Security.Exceptions.Visitors
{
    public class SecureExceptionVisitor : IExceptionVisitor<SecureExceptionBuilder>
    {
        #region Auto & Manual Resolve Exceptions
        /// <summary>
        /// Flatten merges nested aggregates. An aggregate that wraps another aggregate holding two
        /// faults yields two child entries rather than a nested level.
        /// </summary>
        public void VisitAggregateException(AggregateException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            // The message is fixed text, so no detail from the aggregate itself reaches the
            // output.
            context.Message.Append("One or more errors occurred.");

            foreach (var inner in exception.Flatten().InnerExceptions)
            {
                inner.Accept(this, context.AddInnerException());
            }
        }

        /// <summary>
        /// Only the type name is recorded. The path is left out, and the inner exception is not
        /// followed.
        /// </summary>
        public void VisitDirectoryNotFoundException(DirectoryNotFoundException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            context.Message.AppendFormat("{0} - The directory not found exception", exception.GetType().FullName);
        }

        /// <summary>
        /// Only the last path segment is kept, so a FileName of C:\data\report.txt is written as
        /// "report.txt". A null or empty FileName gives empty quotes.
        /// </summary>
        public void VisitFileNotFoundException(FileNotFoundException exception, SecureExceptionBuilder context)
        {
            var fileName = string.Empty;
            if (!string.IsNullOrEmpty(exception.FileName))
            {
                try
                {
                    fileName = Path.GetFileName(exception.FileName);
                }
                catch
                {
                    // Any failure while extracting the name is replaced by fixed text, so the raw
                    // FileName never reaches the message.
                    fileName = "format exception";
                }
            }

            context.StackTrace = exception.StackTrace;
            context.Message.AppendFormat("{0} - The file \"{1}\" not found", exception.GetType().FullName, fileName);
        }

        /// <summary>
        /// Only the type name is written; no path or inner exception is recorded.
        /// </summary>
        public void VisitPathTooLongException(PathTooLongException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            context.Message.AppendFormat("{0}", exception.GetType().FullName);
        }
        #endregion

        #region Input / Output Exceptions
        /// <summary>
        /// The HResult stands in for the message text. A nested inner exception chain adds one
        /// child builder per level.
        /// </summary>
        public void VisitIOException(IOException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            context.Message.AppendFormat("{0} - IO Exception, hresult = {1}", exception.GetType().FullName, exception.HResult);
            
            var innerException = exception.InnerException;
            // A null inner exception ends the recursion, so a leaf exception adds no child.
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }
        #endregion

        #region Http Exceptions
        public void VisitHttpRequestException(System.Net.Http.HttpRequestException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            context.Message.AppendFormat("{0} - Http request exception, hresult = {1}", exception.GetType().FullName, exception.HResult);

            var innerException = exception.InnerException;
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }
        #endregion
         
        #region Socket/Web Exceptions
        public void VisitWebException(System.Net.WebException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            // Status is the request status value, which is written beside the HResult.
            context.Message.AppendFormat("{0} - Web request status = {1}, hresult = {2}", exception.GetType().FullName, exception.Status, exception.HResult);
            
            var innerException = exception.InnerException;
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }

        public void VisitWebSocketException(System.Net.WebSockets.WebSocketException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            // The message shows the WebSocket error code, the general ErrorCode in parentheses and
            // the native error code.
            context.Message.AppendFormat("{0} - Web socket error code = {1} ({2}), native error = {3}", exception.GetType().FullName, exception.WebSocketErrorCode, exception.ErrorCode, exception.NativeErrorCode);

            var innerException = exception.InnerException;
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }

        public void VisitSocketException(System.Net.Sockets.SocketException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            // SocketErrorCode names the socket failure, and the HResult is added alongside it.
            context.Message.AppendFormat("{0} - socket error code = {1}, hresult = {2}", exception.GetType().FullName, exception.SocketErrorCode, exception.HResult);

            var innerException = exception.InnerException;
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }
        #endregion

        #region DNS exceptions
        public void VisitDnsResponseException(DnsResponseException exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            // Code is the DNS response code reported by DnsClient.
            context.Message.AppendFormat("{0} - status = {1}, hresult = {2}", exception.GetType().FullName, exception.Code, exception.HResult);
            var innerException = exception.InnerException;
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }
        #endregion
         
        #region Base Exception
        /// <summary>
        /// General case for an Exception: type name and HResult, then the inner exception chain.
        /// </summary>
        public void VisitException(Exception exception, SecureExceptionBuilder context)
        {
            context.StackTrace = exception.StackTrace;
            context.Message.AppendFormat("{0} - hresult = {1}", exception.GetType().FullName, exception.HResult);
            var innerException = exception.InnerException;
            if (innerException == null) return;
            innerException.Accept(this, context.AddInnerException());
        }
        #endregion
    }
}
