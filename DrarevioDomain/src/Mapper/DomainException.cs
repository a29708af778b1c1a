using System;

namespace Drarevio.Domain.Mapper
{
	/// <summary>
	/// Thrown by DomainMapper when a text cannot be read into, or data cannot be written as, JSON.
	/// </summary>
	public class DomainException : Exception
	{
		public DomainException(string message) : base(message)
		{
		}

		public DomainException(string message, Exception cause) : base(message, cause)
		{
		}
	}
}
