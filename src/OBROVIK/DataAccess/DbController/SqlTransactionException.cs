/*
 * Exception that carries a message, the exception that caused it, and a settable SourceFile
 * string.
 */
using System;

namespace OBROVIK.DataAccess.DbController
{
    public class SqlTransactionException : Exception
    {
        /// <summary>
        /// The constructor does not set this, so it stays null unless assigned after construction.
        /// </summary>
        public string SourceFile { get; set; }
        public SqlTransactionException(string message, Exception inner)
            : base(message: message, innerException: inner)
        {
        }
    }
}
