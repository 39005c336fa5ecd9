using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.DbController.Controller
{    
    /// <summary>
    /// Common contract for the SQL Server and Firebird controllers; disposing releases the single
    /// connection it owns.
    /// </summary>
    public interface IDbController : IDisposable
    {
        /// <summary>
        /// BeginTransaction
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// BeginTransaction
        /// </summary>
        /// <param name="level"></param>
        void BeginTransaction(IsolationLevel level);

        /// <summary>
        /// Commit
        /// </summary>
        void Commit();

        /// <summary>
        /// Rollback
        /// </summary>
        void Rollback();

        /// <summary>
        /// InTrasaction
        /// </summary>
        bool InTrasaction { get; }

        /// <summary>
        /// CustomTimeout
        /// </summary>
        int CustomTimeout { get; set; }

        /// <summary>
        /// Select
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="convertor"></param>
        /// <returns></returns>
        T Select<T>(string query, Func<IDataReader, T> convertor);

        /// <summary>
        /// Select(string query, IDbDataParameter[] parameters, Func{IDataReader, T} convertor)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <param name="convertor"></param>
        /// <returns></returns>
        T Select<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> convertor);
        
        /// <summary>
        /// SelectMultiple
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <param name="convertor"></param>
        /// <returns></returns>
        List<T> SelectMultiple<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> convertor);
        
        /// <summary>
        /// SelectMultiple
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="convertor"></param>
        /// <returns></returns>
        List<T> SelectMultiple<T>(string query, Func<IDataReader, T> convertor);

        /// <summary>
        /// ExecuteScalar(string query)
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        object ExecuteScalar(string query);
        
        /// <summary>
        /// ExecuteScalar(string query, IDbDataParameter[] parameters)
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        object ExecuteScalar(string query, params IDbDataParameter[] parameters);

        /// <summary>
        /// ExecuteNonQuery(string query)
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string query);
        
        /// <summary>
        /// ExecuteNonQuery(string query, IDbDataParameter[] parameters)
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string query, params IDbDataParameter[] parameters);

        /// <summary>
        /// CreateParameter
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateParameter(string name, object value);
        
        /// <summary>
        /// CreateBlobParameter(string name, string value)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateBlobParameter(string name, string value);
        
        /// <summary>
        /// CreateBlobParameter(string name, object value)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateBlobParameter(string name, object value);

        /// <summary>
        /// CreateParameters
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        IEnumerable<IDbDataParameter> CreateParameters<T>(string name, IEnumerable<T> values);

        /// <summary>
        /// GetConnection
        /// </summary>
        /// <returns></returns>
        IDbConnection GetConnection();

        /// <summary>
        /// CreateCommand
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IDbCommand CreateCommand(string query, params IDbDataParameter[] parameters);

        /// <summary>
        /// GetDatabaseVersion
        /// </summary>
        /// <returns></returns>
        string GetDatabaseVersion();

        /// <summary>
        /// GetDatabaseLocation
        /// </summary>
        /// <returns></returns>
        DatabaseLocation GetDatabaseLocation();

        /// <summary>
        /// GetDatabaseName
        /// </summary>
        /// <returns></returns>
        DatabaseName GetDatabaseName();
    }
}
