/*
 * Routes an exception to the visitor method that matches its runtime type, passing the caller's
 * context through untouched so the visitor can record what it sees, for example into a
 * SecureExceptionBuilder. Only one Visit method is called per Accept; walking inner exceptions is
 * left to the visitor.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Net.WebSockets;

using DnsClient;

namespace OBROVIK.Utility.Common.Security.Exceptions
{
    /// <summary>
    /// Extension for accept visitor to exceptions.
    /// </summary>
    public static class ExceptionExtension
    {
        /// <summary>
        /// A null exception matches none of the type patterns, so the visitor is not called at all.
        /// </summary>
        public static void Accept<T>(this Exception exception, IExceptionVisitor<T> visitor, T context)
        {
            switch (exception)
            {
                // SecureException derives from AggregateException, so an already rebuilt exception
                // is dispatched here too.
                case AggregateException aggregateException:
                    visitor.VisitAggregateException(aggregateException, context);
                    break;
                // The three IO subclasses come before the IOException case because the first
                // matching case wins; placed after it they would never be reached.
                case System.IO.FileNotFoundException fileNotFoundException:
                    visitor.VisitFileNotFoundException(fileNotFoundException, context);
                    break;
                case System.IO.DirectoryNotFoundException directoryNotFoundException:
                    visitor.VisitDirectoryNotFoundException(directoryNotFoundException, context);
                    break;
                case System.IO.PathTooLongException pathTooLongException:
                    visitor.VisitPathTooLongException(pathTooLongException, context);
                    break;
                case System.IO.IOException ioException:
                    visitor.VisitIOException(ioException, context);
                    break;
                case HttpRequestException httpRequestException:
                    visitor.VisitHttpRequestException(httpRequestException, context);
                    break;
                case WebException webException:
                    visitor.VisitWebException(webException, context);
                    break;
                case WebSocketException webSocketException:
                    visitor.VisitWebSocketException(webSocketException, context);
                    break;
                case SocketException socketException:
                    visitor.VisitSocketException(socketException, context);
                    break;
                case DnsResponseException dnsResponseException:
                    visitor.VisitDnsResponseException(dnsResponseException, context);
                    break;
                // Catches every non-null exception that no earlier case matched, so any exception
                // reaches exactly one Visit method.
                case Exception ex:
                    visitor.VisitException(ex, context);
                    break;
            }
        }
    }
}
