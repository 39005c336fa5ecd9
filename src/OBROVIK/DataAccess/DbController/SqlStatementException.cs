/*
 * An exception that carries the SQL statement that failed, set once when it is built, plus an
 * optional settable source file name.
 */
using System;

namespace OBROVIK.DataAccess.DbController
{
    public class SqlStatementException : Exception
    {
        private string sqlStatement;
        public string SqlStatement { get => sqlStatement; }
        public string SourceFile { get; set; }

        public SqlStatementException(string message, string sqlStatement, Exception inner) : base(message, inner)
        {
            this.sqlStatement = sqlStatement;
        }
    }
}
