/*
 * Serializable exception type with the three standard constructors, each forwarding any message
 * and inner exception to Exception.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
	[Serializable]
	public class AlreadyExistException : Exception
	{
		public AlreadyExistException()
		{
		}

		public AlreadyExistException(string message) : base(message)
		{
		}

		public AlreadyExistException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
