namespace Norribex
{
	using System;
	/// <summary>
	/// Base type for this library's own exceptions, so one catch can separate them from system
	/// exceptions.
	/// </summary>
	public class NorribexException : Exception
	{
		public NorribexException() : base() {}
		public NorribexException(string message) : base(message) {}
		public NorribexException(string message, Exception inner_exception) : base(message, inner_exception) {}
	}
	/// <summary>
	/// Derives from NorribexException, so a catch of the base type also catches this.
	/// </summary>
	public class NotAllowedException : NorribexException
	{
	public NotAllowedException() : base() {}
	public NotAllowedException(string message) : base(message) {}
	public NotAllowedException(string message, Exception inner_exception) : base(message, inner_exception) {}
	}
}
