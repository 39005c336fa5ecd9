using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
	public static class ExceptionsHelper
	{
		#region Fields

		/// <summary>
		/// Any SqlException whose Number is in this list counts as the database being unavailable.
		/// Adding a number here widens that check for every caller.
		/// </summary>
		private static List<int> connectionErrorIds = new List<int>() { -1, -2, 2, 229, 258, 4060, 18456, 17142, 10061 };

		#endregion Fields

		/// <summary>
		/// Checks if the exception is a Database exception with connection timeout and/or Login column exceptions. If so it will throw it.
		/// </summary>
		/// <exception cref="Exception"></exception>
		public static void ThrowIfDatabaseNotAvaileble(this Exception ex)
		{
			// Rethrows only connection-type SQL failures. Any other exception is left to the
			// caller to handle.
			if (IsDatabaseNotAvaileble(ex))
			{
				throw ex;
			}
		}

		/// <summary>
		/// Checks if the exception is a Database exception with connection timeout and/or Login column exceptions
		/// </summary>
		/// <returns>True if it is of the given type else False</returns>
		public static bool IsDatabaseNotAvaileble(Exception ex)
		{

			// A null or non-SQL exception falls through and returns false.
			if (ex is SqlException && connectionErrorIds.Contains(((SqlException)ex).Number))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Checks if the exception is a Network not reacheble exception
		/// </summary>
		/// <returns>True if it is of the given type else False</returns>
		public static bool IsNetworkUnreacheble(Exception ex)
		{
			// Looks for the Win32Exception on the exception itself or on its inner exceptions.
			var win32Ex = GetWin32Exception(ex);
			if (win32Ex == null) return false;

			// Only these two codes count. Any other socket error returns false.
			switch (win32Ex.NativeErrorCode)
			{
				case 10050: //WSAENETDOWN
				case 10051: //WSAENETUNREACH
					return true;
				default:
					return false;
			}

		}

		/// <summary>
		/// Walks InnerException recursively, checking at most five levels.
		/// </summary>
		private static Win32Exception GetWin32Exception(Exception exception, int counter = 0)
		{
			// The counter starts at 0 and rises by one per inner level, so the fifth inner
			// exception (counter 5) is never checked.
			if (counter == 5) { return null; }

			var win32Ex = exception as Win32Exception;
			if (win32Ex != null) return win32Ex;

			if (exception.InnerException != null)
				return GetWin32Exception(exception.InnerException, ++counter);

			return null;
		}
	}
}
