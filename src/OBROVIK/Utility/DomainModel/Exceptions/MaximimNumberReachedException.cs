/*
 * Serializable exception type whose three constructors pass an optional message and inner
 * exception straight to the Exception base.
 */
using System;


namespace OBROVIK.Utility.DomainModel.Exceptions
{
	[Serializable]
	public class MaximimNumberReachedException : Exception
	{
		public MaximimNumberReachedException()
		{
		}

		public MaximimNumberReachedException(string message) : base(message)
		{
		}

		public MaximimNumberReachedException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
