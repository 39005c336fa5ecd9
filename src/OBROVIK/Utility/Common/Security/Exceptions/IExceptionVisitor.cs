using DnsClient;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;

namespace OBROVIK.Utility.Common.Security.Exceptions
{
    /// <summary>
    /// Provides methods to handle the concurrent types of exceptions typically thrown by connectors applications.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <remarks>
    /// As it is necessary to handle the inheritance of the exceptions when possible, for example,
    /// the DirectoryNotFoundException and the FileNotFoundException are a specialization of the IOException;
    /// the <see cref="ExceptionVisitorHandler{T,TResult}"/> can be used to perform the dispatch of the delegates based
    /// on the type of the exception and also in a convenient way when having to visit more than one exception.<br/>
    /// For example when using the <c>Visit(HttpRequestException exception, T context)</c> the visitation will be performed by calling the
    /// <c>VisitIOException()</c> passing the <c>WebException</c> instance: <code>...catch(WebException 
    /// exception){ requestInfo.Service.CommunicationContext.ExceptionHandler.Visit(exception, requestInfo);  }...</code>
    /// </remarks>
    /// <seealso cref="ExceptionVisitorHandler{T, TResult}"/>
    /// <see cref="ExceptionVisitorHandler{T, TResult}"/>
    public interface IExceptionVisitor<T>
    {
        /// <summary>
        /// Visits the specified aggregate exception.
        /// </summary>
        /// <param name="exception">The aggregate exception.</param>
        /// <param name="context">The context.</param>
        void VisitAggregateException(AggregateException exception, T context);

        /// <summary>
        /// Visits the specified file not found exception.
        /// </summary>
        /// <param name="exception">The file not found exception.</param>
        /// <param name="context">The context.</param>
        void VisitFileNotFoundException(FileNotFoundException exception, T context);

        /// <summary>
        /// Visits the specified directory not found exception.
        /// </summary>
        /// <param name="exception">The directory not found exception.</param>
        /// <param name="context">The context.</param>
        void VisitDirectoryNotFoundException(DirectoryNotFoundException exception, T context);

        /// <summary>
        /// Visits the specified path too long exception.
        /// </summary>
        /// <param name="exception">The path too long exception.</param>
        /// <param name="context">The context.</param>
        void VisitPathTooLongException(PathTooLongException exception, T context);

        /// <summary>
        /// Visits the specified IO exception.
        /// </summary>
        /// <param name="exception">The IO exception.</param>
        /// <param name="context">The context.</param>
        void VisitIOException(IOException exception, T context);

        /// <summary>
        /// Visits the specified HTTP request exception.
        /// </summary>
        /// <param name="exception">The HTTP request exception.</param>
        /// <param name="context">The context.</param>
        void VisitHttpRequestException(HttpRequestException exception, T context);

        /// <summary>
        /// Visits the specified web exception.
        /// </summary>
        /// <param name="exception">The web exception.</param>
        /// <param name="context">The context.</param>
        void VisitWebException(System.Net.WebException exception, T context);

        /// <summary>
        /// Visits the specified web socket exception.
        /// </summary>
        /// <param name="exception">The web socket exception.</param>
        /// <param name="context">The context.</param>
        void VisitWebSocketException(WebSocketException exception, T context);

        /// <summary>
        /// Visits the specified socket exception.
        /// </summary>
        /// <param name="exception">The socket exception.</param>
        /// <param name="context">The context.</param>
        void VisitSocketException(SocketException exception, T context);

        /// <summary>  
        /// Visitation for a DNS response exception.
        /// </summary>
        void VisitDnsResponseException(DnsResponseException exception, T context);

        /// <summary>
        /// Visits the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="context">The context.</param>
        void VisitException(Exception exception, T context);
    }
}
